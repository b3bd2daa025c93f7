/*
 * Runs the example program end to end with the console redirected. Each input line is a touch
 * command of the form "down finger x y" or "move finger x y" in pixels. The test checks what the
 * controls print and that an unreadable line goes to the error stream.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ExampleTests {

	[Fact]
	public void ExampleReadsTouchesAndPrintsWhatTheControlsReport() {
		MonoBehaviour.NewScene();
		StringWriter output = new StringWriter(), errors = new StringWriter();
		Console.SetIn(new StringReader("down 0 220 420\nhello\ndown 1 400 300\ndown 2 220 120\nmove 2 300 120\n"));
		Console.SetOut(output);
		Console.SetError(errors);
		example.Program.Main();
		Assert.Equal("play: TouchDown finger 0\nsound 2\nlever: step 3\nsound 42\nradio box: 1\n", output.ToString());
		Assert.Equal("cannot read: hello\n", errors.ToString());
	}
}
