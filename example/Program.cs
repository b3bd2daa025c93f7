/*
 * Runs the controls by hand, with no engine: it builds one scene with a title label, a play
 * button, three radio buttons and a lever, then turns each line of standard input into frames. A
 * line "down", "move" or "up" with a finger and screen pixels x and y runs one frame with that one
 * touch, and "wait" with seconds runs frames with no touch. Any other line is reported on standard
 * error and skipped. The controls' delegates and the GUI's sound delegate print what happens, so
 * the output is a log of the events a game would get.
 */
using System;
using System.Globalization;
using mygui;
using UnityEngine;

namespace example{
	/// <summary>
	/// Plays the engine's part: builds one scene with the Unity stand-in, reads touches from standard
	/// input, runs the frames and prints what the controls report.
	/// </summary>
	public static class Program {

		/// <summary>
		/// One frame is a sixtieth of a second, and Wait counts its time in these steps.
		/// </summary>
		static float FRAME = 1 / 60f;
		static string[] TOUCH_WORDS = {"down", "move", "up"};
		static TouchPhase[] TOUCH_PHASES = {TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended};

		public static void Main() {
			// 800 by 600 pixels, 60 pixels a world unit, the world's origin in the screen's centre.
			Camera camera = new GameObject("camera").AddComponent<Camera>();
			camera.transform.position = new Vector3(0, 0, -10);

			// MyGUI's Awake runs inside AddComponent and builds gui.quad, so the lever can take
			// that mesh further down only because the GUI is made first.
			MyGUI gui = new GameObject("gui").AddComponent<MyGUI>();
			gui.layer = 8;
			gui.guiCamera = camera;
			// The art is a blank placeholder.
			gui.textureAtlas = new Material[]{new Material()};
			gui.activeFont = new Font();
			gui.activeFontMaterial = new Material();
			gui.characterFontSize = 0.5f;
			gui.playSoundDelegate = sound => Console.WriteLine("sound " + sound);

			ImageButton play = new GameObject().AddComponent<ImageButton>();
			play.Initialize(gui, e => Console.WriteLine(e.gameObject.name + ": " + e.type + " finger " + e.fingerID), 0, new Vector4(0, 0, 1, 1), new Vector3(3, 1, 1), MyGUI.GUIImageType.NinePatch, 1, "play");
			play.transform.position = new Vector3(-3, 2, 0);

			Label title = new GameObject().AddComponent<Label>();
			title.Initialize(gui, "Touch a control", 1, TextAlignment.Center, TextAnchor.MiddleCenter, "title", 20);
			title.transform.position = new Vector3(0, 4, 0);

			RadioBox radioBox = new RadioBox(gui, index => Console.WriteLine("radio box: " + index));
			for(int i = 0; i < 3; i++){
				RadioButton radioButton = new GameObject().AddComponent<RadioButton>();
				radioButton.Initialize(gui, radioBox.TouchRadioButton, 0, new Vector4(0, 0, 0.5f, 1), new Vector4(0.5f, 0, 1, 1), Vector3.one, MyGUI.GUIImageType.SinglePatch, 2, i.ToString());
				radioButton.transform.position = new Vector3(2 * i - 2, 0, 0);
				radioBox.AddRadioButton(i, radioButton.id);
			}

			GameObject lever = new GameObject("lever");
			// DispatchTouch only looks at colliders tagged SELECT_LEVEL_0 on gui.layer, so the
			// lever's collider, tag and layer are all set here by hand.
			lever.AddComponent<MeshFilter>().mesh = gui.quad;
			lever.AddComponent<MeshRenderer>();
			lever.AddComponent<BoxCollider>();
			lever.tag = MyGUI.SELECT_LEVEL_0;
			lever.layer = gui.layer;
			lever.AddComponent<RasteredLever>().Initialize(gui, step => Console.WriteLine("lever: step " + step), 0, new Vector4(0, 0, 1, 1), new Vector3(0.4f, 1, 1), 0, new Vector3(-3, -3, 0), 0.4f, null);

			string line;
			while((line = Console.ReadLine()) != null){
				string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				// TOUCH_WORDS and TOUCH_PHASES line up by index; a line that is not four words, or
				// whose first word is none of these, gives -1.
				int touch = words.Length == 4 ? Array.IndexOf(TOUCH_WORDS, words[0]) : -1;
				float x, y, seconds;
				int finger;
				// A negative finger is refused here, and a finger of 10 or more is read but then
				// ignored by GameInput, which keeps only ten slots.
				if(touch >= 0 && int.TryParse(words[1], out finger) && finger >= 0 && ReadFloat(words[2], out x) && ReadFloat(words[3], out y)){
					// As a worked case, "down 0 220 420" gives the world point (-3, 2), the centre
					// of the play button: (220 / 800 - 0.5) × 10 × 4 / 3 = -3 and (420 / 600 -
					// 0.5) × 10 = 2.
					MonoBehaviour.RunFrame(FRAME, new Touch{fingerId = finger, position = new Vector2(x, y), phase = TOUCH_PHASES[touch]});
				}else if(words.Length == 2 && words[0] == "wait" && ReadFloat(words[1], out seconds)){
					Wait(seconds);
				}else{
					Console.Error.WriteLine("cannot read: " + line);
				}
			}
			// The extra second lets a press animation started by the last lines, which lasts 0.2
			// seconds in MyGUI, end and call its delegate before the program stops.
			Wait(1);
		}

		static bool ReadFloat(string word, out float f) {
			// The invariant culture makes "0.5" read the same whatever the machine's language
			// settings.
			return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out f);
		}

		static void Wait(float seconds) {
			// This runs about seconds × 60 frames, rounded up; zero or a negative number runs
			// none.
			for(float time = 0; time < seconds; time += FRAME){
				MonoBehaviour.RunFrame(FRAME);
			}
		}
	}
}
