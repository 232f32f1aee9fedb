/*
 * Covers small helpers outside any scene: the tools conversions and frame counter, zero-padding in
 * the UI script, and the alert box, which reports its button through the object passed to
 * updateState.
 */
using UnityEngine;
using Xunit;

public class HelperTests : GameTest {
	[Fact]
	public void ToolsConvertArraysAndTimesAndCountFrames() {
		tools t = new tools();
		// A comma-separated string becomes a list of numbers, and an empty string gives an empty
		// list.
		UnityScript.Lang.Array numbers = t.stringToArray("3,1,2");
		Assert.Equal(new[] { 3, 1, 2 }, numbers.ToBuiltin(typeof(int)));
		Assert.Equal(0, t.stringToArray("").length);
		Assert.Equal(new[] { 1.5f, 2f }, t.stringToFloatArray("1.5,2").ToBuiltin(typeof(float)));
		Assert.Equal("3,1,2", t.arrayToString(numbers));
		// 75.5 seconds is 1 minute, 15 seconds and 50 hundredths, so it reads 1:15:50. 5.25 reads
		// 0:05:25.
		Assert.Equal("1:15:50", t.formatTime(75.5f));
		Assert.Equal("0:05:25", t.formatTime(5.25f));
		t.startFpsCheck();
		for (int i = 0; i < 14; i++) t.getFps();
		Time.time = 0.01f;
		// After fifteen calls and a clock moved to 0.01, the counter reports 60, and the next
		// reading is due at 0.25.
		Assert.Equal(60, t.getFps());
		Assert.Equal(0.25f, t.nextUpdate);
	}

	[Fact]
	public void ZeroedPadsToTheWidthAndNeverCuts() {
		uiScript ui = new GameObject("UI").AddComponent<uiScript>();
		Assert.Equal("0007", ui.zeroed(7, 4));
		Assert.Equal("12345", ui.zeroed(12345, 4));
		Assert.Equal("000", ui.zeroed(0, 3));
	}

	[Theory]
	[InlineData(300, 340, "Alertbox OK: 4")]
	[InlineData(640, 620, "Alertbox close: 4")]
	public void TheAlertBoxCallsOkOrCloseByWhereItIsTapped(float x, float y, string said) {
		GameObject receiver = new GameObject("menu");
		receiver.AddComponent<menuScript>();
		alerts alert = new alerts();
		alert.showAlert("Hello", 4);
		Assert.Equal("Hello", GameObject.Find("alertMessage").GetComponent<GUIText>().text);
		// A press at this point, away from both buttons, must leave the box open.
		EngineHost.Press(384, 900);
		alert.updateState(receiver);
		Assert.True(alert.alertboxOpen);
		EngineHost.Press(x, y);
		alert.updateState(receiver);
		Assert.False(alert.alertboxOpen);
		// The number given to showAlert comes back in the log line of the button that was pressed.
		Assert.Contains(said, Log);
		Run(0.1f);
		// The box object is gone one frame after it closes.
		Assert.Null(GameObject.Find("alertbox"));
	}
}
