/*
 * Component with no behavior; its constructor and Main are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class TestScriptJS : MonoBehaviour
{
    public TestScriptJS()
    {
    }

    public virtual void Main()
    {
    }
}
