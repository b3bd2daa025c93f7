/*
 * Checks the pausing clock, the wrapping index and line breaking, with frame times given in
 * seconds to RunFrame.
 */
using mygui;
using UnityEngine;
using Xunit;

public class RuleTests : Scene {

	[Fact]
	public void ClockLeavesOutPausedTime() {
		Clock clock = new Clock();
		clock.Start();
		MonoBehaviour.RunFrame(2);
		clock.Stop();
		MonoBehaviour.RunFrame(3);
		clock.Continue();
		MonoBehaviour.RunFrame(5);
		// The 2 and 5 running seconds add up to 7, and the 3 paused seconds are left out.
		Assert.Equal(7, clock.GetTimeRunning(), 3);
		clock.Reset();
		Assert.Equal(0, clock.GetTimeRunning());
		Assert.Equal(Clock.ClockMode.stopped, clock.mode);
	}

	[Fact]
	public void ClockStoppedTwiceSkipsOneContinue() {
		Clock clock = new Clock();
		clock.Start();
		MonoBehaviour.RunFrame(1);
		clock.Stop();
		clock.Stop();
		MonoBehaviour.RunFrame(1);
		// Two Stop calls need two Continue calls, so the first Continue leaves the clock stopped.
		clock.Continue();
		Assert.Equal(Clock.ClockMode.stopped, clock.mode);
		MonoBehaviour.RunFrame(1);
		clock.Continue();
		MonoBehaviour.RunFrame(1);
		// The total is 1 second before the stops plus 1 second after the second Continue.
		Assert.Equal(2, clock.GetTimeRunning(), 3);
	}

	[Fact]
	public void MerryGoRoundIndexWraps() {
		MerryGoRoundIndex index = new MerryGoRoundIndex(0, 2, 2);
		// With these arguments the index sits at 2 in 0 to 2, so previous is 1 and next wraps to
		// 0.
		Assert.Equal((1, 0), (index.previous, index.next));
		Assert.Equal(0, index.Forward());
		Assert.Equal((2, 1), (index.previous, index.next));
		Assert.Equal(2, index.Backward());
		Assert.Equal(1, index.Backward());
	}

	[Theory]
	[InlineData("aa bb cc", 5, "aa bb\ncc")]
	[InlineData("abc de", 6, "abc de")]
	[InlineData("a verylongword b", 4, "a\nverylongword\nb")]
	[InlineData("ab\ncd ef", 10, "ab\ncd ef")]
	public void LineBreakStringBreaksAtSpaces(string text, int width, string expected) {
		Assert.Equal(expected, MyGUI.LineBreakString(text, width));
	}
}
