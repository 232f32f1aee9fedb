// Stand-in for the UnityScript runtime library (UnityScript.Lang) that the converted scripts call:
// the list-backed Array and the parse built-ins. No registry serves it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityScript.Lang {
	public class Array : IEnumerable {
		readonly List<object> items;

		public Array() { items = new List<object>(); }
		public Array(int capacity) { items = new List<object>(new object[capacity]); }
		Array(IEnumerable values) { items = values.Cast<object>().ToList(); }

		public static implicit operator Array(System.Array values) { return new Array(values); }

		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
		public int length { get { return items.Count; } }
		public int push(object value) { items.Add(value); return items.Count; }
		public void Sort() { items.Sort(); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }

		// A copy as a .NET array of the given element type; empty slots take that type's default.
		public System.Array ToBuiltin(Type type) {
			System.Array result = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++) {
				if (items[i] != null) result.SetValue(Convert.ChangeType(items[i], type), i);
			}
			return result;
		}
	}

	public static class UnityBuiltins {
		public static int parseInt(string value) { return int.Parse(value, CultureInfo.InvariantCulture); }
		public static float parseFloat(string value) { return float.Parse(value, CultureInfo.InvariantCulture); }
	}
}
