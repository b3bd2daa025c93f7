using System.Collections.Generic;
using mygui;
using UnityEngine;
using Xunit;

// The stand-in's scene and time are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new scene for each test: a camera of 800x600 pixels where one world unit is 60 pixels and the
/// world origin is the screen's centre, and a MyGUI on layer 8 whose sounds are kept.
/// </summary>
public class Scene {
	protected MyGUI gui;
	protected List<int> sounds = new List<int>();

	public Scene() {
		MonoBehaviour.NewScene();
		Camera camera = new GameObject("camera").AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		gui = new GameObject("gui").AddComponent<MyGUI>();
		gui.layer = 8;
		gui.guiCamera = camera;
		gui.textureAtlas = new Material[]{new Material(), new Material{color = new Color(1, 0, 0, 1)}};
		gui.activeFont = new Font();
		gui.activeFontMaterial = new Material{color = new Color(0, 0, 1, 1)};
		gui.characterFontSize = 0.5f;
		gui.playSoundDelegate = sounds.Add;
	}

	protected static void Frames(int count) {
		for(int i = 0; i < count; i++){
			MonoBehaviour.RunFrame(1 / 60f);
		}
	}

	/// <summary>
	/// One frame in which the finger touches the screen over the given world point.
	/// </summary>
	protected static void TouchAt(TouchPhase phase, int finger, float x, float y) {
		MonoBehaviour.RunFrame(1 / 60f, new Touch{fingerId = finger, phase = phase, position = new Vector2(400 + 60 * x, 300 + 60 * y)});
	}

	protected ImageButton MakeImageButton(MyGUI.GUIImageType type, Vector3 scale, TouchDelegateInfo touchDelegate = null) {
		ImageButton button = new GameObject().AddComponent<ImageButton>();
		button.Initialize(gui, touchDelegate, 1, new Vector4(0, 0.5f, 0.5f, 1), scale, type, 5, "image");
		return button;
	}

	protected GameObject MakeQuad() {
		GameObject quad = new GameObject("quad");
		quad.AddComponent<MeshFilter>().mesh = gui.quad;
		quad.AddComponent<MeshRenderer>().material = gui.textureAtlas[0];
		return quad;
	}

	protected static void Near(Vector3 expected, Vector3 actual) {
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}
}
