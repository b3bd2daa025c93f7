using System.Collections.Generic;
using System.Linq;
using mygui;
using UnityEngine;
using Xunit;

public class ControlTests : Scene {

	/// <summary>
	/// The 3 is the button's sound, which ControlsHandTheirSoundToTheGame expects first.
	/// </summary>
	Button MakeButton(TouchDelegateInfo touchDelegate = null) {
		Button button = MakeQuad().AddComponent<Button>();
		button.Initialize(gui, touchDelegate, new Vector3(2, 1, 1), 3, "button");
		return button;
	}

	/// <summary>
	/// Makes three radio buttons with sound 7, ids 0 to 2, at x = 0, 2 and 4 on the line y = -3;
	/// the box's delegate appends the chosen index to values.
	/// </summary>
	RadioButton[] MakeRadioBox(List<int> values, out RadioBox radioBox) {
		RadioBox box = new RadioBox(gui, values.Add);
		RadioButton[] buttons = new RadioButton[3];
		for(int i = 0; i < 3; i++){
			buttons[i] = new GameObject().AddComponent<RadioButton>();
			buttons[i].Initialize(gui, box.TouchRadioButton, 0, new Vector4(0, 0, 0.5f, 0.5f), new Vector4(0.5f, 0, 1, 0.5f), new Vector3(1, 1, 1), MyGUI.GUIImageType.SinglePatch, 7, i.ToString());
			buttons[i].transform.position = new Vector3(2 * i, -3, 0);
			box.AddRadioButton(i, buttons[i].id);
		}
		radioBox = box;
		return buttons;
	}

	[Fact]
	public void HideShowAndFadeAControl() {
		Button button = MakeButton();
		ImageButton image = MakeImageButton(MyGUI.GUIImageType.SinglePatch, Vector3.one);
		ImageButton other = MakeImageButton(MyGUI.GUIImageType.SinglePatch, Vector3.one);
		RadioButton radio = MakeRadioBox(new List<int>(), out _)[0];
		Label label = new GameObject().AddComponent<Label>();
		label.Initialize(gui, "text", 1, TextAlignment.Left, TextAnchor.UpperLeft, "label", 10);
		Frames(1);

		// The radio's child named after it holds the image that the checks below treat as its On
		// image.
		Renderer radioOn = radio.transform.FindChild("0").renderer;
		Renderer[] renderers = {button.renderer, image.renderer, radio.renderer, label.renderer};
		Collider[] colliders = {button.collider, image.collider, radio.collider};
		button.Hide();
		image.Hide();
		radio.Hide();
		label.Hide();
		Assert.All(renderers, r => Assert.False(r.enabled));
		// The label is left out here because it has no collider.
		Assert.All(colliders, c => Assert.False(c.enabled));
		button.Show();
		image.Show();
		radio.Show();
		label.Show();
		Assert.All(renderers, r => Assert.True(r.enabled));
		Assert.All(colliders, c => Assert.True(c.enabled));
		// A radio button shows its On image again only while it is On.
		Assert.False(radioOn.enabled);
		radio.SetState(MyGUI.GUIState.On);
		radio.Hide();
		Assert.False(radioOn.enabled);
		radio.Show();
		Assert.True(radioOn.enabled);

		image.SetAlpha(0.5f);
		button.SetAlpha(0.25f);
		// SetAlpha changes only the alpha: red stays 1. Because each renderer takes its own copy
		// of its material, the other image button and the atlas material keep an alpha of 1.
		Assert.Equal(0.5f, image.renderer.material.color.a);
		Assert.Equal(1f, image.renderer.material.color.r);
		Assert.Equal(0.25f, button.renderer.material.color.a);
		Assert.Equal(1f, other.renderer.material.color.a);
		Assert.Equal(1f, gui.textureAtlas[1].color.a);
	}

	[Fact]
	public void ImageControlsShowTheirAtlasRectangle() {
		ImageButton single = MakeImageButton(MyGUI.GUIImageType.SinglePatch, new Vector3(4, 2, 1));
		ImageButton nine = MakeImageButton(MyGUI.GUIImageType.NinePatch, new Vector3(4, 2, 1));
		ImageButton two = MakeImageButton(MyGUI.GUIImageType.TwoPatch, new Vector3(4, 2, 1));
		RadioButton radio = new GameObject().AddComponent<RadioButton>();
		radio.Initialize(gui, null, 0, new Vector4(0, 0, 1, 1), new Vector4(0, 0, 1, 1), new Vector3(4, 2, 1), MyGUI.GUIImageType.NinePatch, 7, "0");
		Frames(1);

		Assert.Equal(gui.textureAtlas[1].color, single.renderer.material.color);
		Mesh quad = single.GetComponent<MeshFilter>().mesh;
		// The four UVs are the rectangle from (0, 0.5) to (0.5, 1), given as lower left, lower
		// right, upper left, then upper right, the order in which MyGUI's grid lists the vertices.
		Assert.Equal(new[]{new Vector2(0, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0, 1), new Vector2(0.5f, 1)}, quad.uv);
		Near(new Vector3(4, 2, 1), single.GetSize());

		// The nine-patch's border stays Image.BORDER wide in the world; the two-patch's ends keep
		// their proportions and its rows stay.
		Vector3[] nineVertices = nine.GetComponent<MeshFilter>().mesh.vertices;
		Assert.Equal(16, nineVertices.Length);
		// For a width of 4, the inner column is at 0.5 - 0.1 / 4 = 0.475, so the first cell is
		// 0.025 wide in the mesh and 0.1 in the world. For a height of 2, the inner row is at
		// 0.45, so the first cell is 0.05 × 2 = 0.1.
		Assert.Equal(Image.BORDER, (nineVertices[1].x - nineVertices[0].x) * 4, 4);
		Assert.Equal(Image.BORDER, (nineVertices[4].y - nineVertices[0].y) * 2, 4);
		Assert.Equal(0.5f, nineVertices[15].x);
		Vector3[] twoVertices = two.GetComponent<MeshFilter>().mesh.vertices;
		// The two-patch scales its border by the height: the inner column is at 0.5 - 0.1 × 2 / 4
		// = 0.45, so the first cell is 0.05 × 4 = 0.2 in the world. Its rows stay at 0.4, which is
		// BORDER from the edge.
		Assert.Equal(Image.BORDER * 2, (twoVertices[1].x - twoVertices[0].x) * 4, 4);
		Assert.Equal(Image.BORDER, twoVertices[4].y - twoVertices[0].y, 4);
		// A nine-patch radio button of the same size gets the same vertices as the nine-patch
		// image button.
		Assert.Equal(nineVertices, radio.GetComponent<MeshFilter>().mesh.vertices);

		// Mapping again follows the grid, not the moved vertices.
		nine.SetUVMapping(new Vector4(0, 0, 1, 1));
		Vector2[] uv = nine.GetComponent<MeshFilter>().mesh.uv;
		// The UVs come from the grid's lines: uv[1].x = -0.4 + 0.5 = 0.1, and uv[10], in column 2
		// and row 2, has y = 0.4 + 0.5 = 0.9, even though the vertices were moved to ±0.475.
		Assert.Equal(Image.BORDER, uv[1].x, 4);
		Assert.Equal(1 - Image.BORDER, uv[10].y, 4);
		Assert.Equal(new Vector2(1, 1), uv[15]);
	}

	[Fact]
	public void ControlsHandTheirSoundToTheGame() {
		MakeButton().PlaySound();
		MakeImageButton(MyGUI.GUIImageType.SinglePatch, Vector3.one).PlaySound();
		MakeRadioBox(new List<int>(), out _)[0].PlaySound();
		new GameObject().AddComponent<Label>().PlaySound();
		// The label, never initialized, adds no sound.
		Assert.Equal(new[]{3, 5, 7}, sounds);
	}

	[Fact]
	public void RadioGroupKeepsOneButtonOn() {
		List<int> values = new List<int>();
		RadioButton[] buttons = MakeRadioBox(values, out RadioBox box);
		Frames(1);

		// The touch lands on the middle button. Its sound and the state change come at once, but
		// the box's value comes only once the press animation has ended.
		TouchAt(TouchPhase.Began, 0, 2, -3);
		Assert.Equal(new[]{7}, sounds);
		Assert.Equal(new[]{MyGUI.GUIState.Off, MyGUI.GUIState.On, MyGUI.GUIState.Off}, buttons.Select(b => b.state));
		Transform pressed = buttons[1].transform.FindChild("1");
		Frames(5);
		// Halfway through the animation, the child named "1" is the part that has shrunk.
		Assert.True(pressed.localScale.x < 1);
		Assert.Empty(values);
		Frames(10);
		Assert.Equal(new[]{1}, values);
		Near(Vector3.one, pressed.localScale);

		box.SetRadioButton(2);
		Assert.Equal(new[]{MyGUI.GUIState.Off, MyGUI.GUIState.Off, MyGUI.GUIState.On}, buttons.Select(b => b.state));
	}

	[Fact]
	public void LabelShowsBrokenText() {
		Label label = new GameObject().AddComponent<Label>();
		// With a width of 9, adding " three" to "one two" would make 13 characters and adding "
		// four" to "three" would make 10, so both words start new lines.
		label.Initialize(gui, "one two three four", 2, TextAlignment.Center, TextAnchor.LowerRight, "label", 9);
		Assert.Equal("one two\nthree\nfour", label.myText.text);
		Assert.Same(gui.activeFont, label.myText.font);
		Assert.Equal(gui.activeFontMaterial.color, label.renderer.material.color);
		Assert.Equal(TextAlignment.Center, label.myText.alignment);
		Assert.Equal(TextAnchor.LowerRight, label.myText.anchor);
		// Seven characters by three lines of 0.5, at size 2, ending at the anchor.
		Near(new Vector3(7, 3, 0), label.GetSize());
		// With LowerRight, the box's centre is at (-half.x, +half.y), so the box ends at the
		// label's position on x and its bottom is at y = 0.
		Near(new Vector3(0, 3, 0), label.renderer.bounds.max);

		// The size follows the text mesh's current text: "one" is 3 characters by 1 line.
		label.myText.text = "one";
		Near(new Vector3(3, 1, 0), label.GetSize());
	}

	[Fact]
	public void TouchesReachTheTouchedControl() {
		List<GUIEvent> events = new List<GUIEvent>();
		ImageButton image = MakeImageButton(MyGUI.GUIImageType.SinglePatch, new Vector3(2, 1, 1), events.Add);
		Button button = MakeButton(events.Add);
		button.transform.position = new Vector3(4, 0, 0);
		TouchAt(TouchPhase.Began, 2, 0.5f, 0.25f);
		TouchAt(TouchPhase.Moved, 2, 0.75f, 0.25f);
		TouchAt(TouchPhase.Ended, 2, 0.75f, 0.25f);
		// This touch lands on the button moved to x = 4, with finger 0.
		TouchAt(TouchPhase.Began, 0, 4, 0);
		Assert.Equal(new[]{MyGUI.GUIEventType.TouchDown, MyGUI.GUIEventType.TouchMoved, MyGUI.GUIEventType.TouchUp, MyGUI.GUIEventType.TouchDown}, events.Select(e => e.type));
		Assert.Equal(new[]{2, 2, 2, 0}, events.Select(e => e.fingerID));
		Near(new Vector3(0.75f, 0.25f, 0), events[1].pos);
		Assert.Same(image.gameObject, events[0].gameObject);
		Assert.Same(image, events[0].guiObject);
		Assert.Same(button, events[3].guiObject);
	}

	[Fact]
	public void OnlyTheNearestTaggedColliderOnTheLayerIsTouched() {
		List<GUIEvent> events = new List<GUIEvent>();
		// These three are missed for three reasons: the first is hidden so its collider is off,
		// the second is on layer 9 outside the mask, and the third is untagged.
		MakeImageButton(MyGUI.GUIImageType.SinglePatch, Vector3.one, events.Add).Hide();
		MakeImageButton(MyGUI.GUIImageType.SinglePatch, Vector3.one, events.Add).gameObject.layer = 9;
		MakeImageButton(MyGUI.GUIImageType.SinglePatch, Vector3.one, events.Add).gameObject.tag = "Untagged";
		TouchAt(TouchPhase.Began, 0, 0, 0);
		Assert.Empty(events);

		ImageButton far = MakeImageButton(MyGUI.GUIImageType.SinglePatch, Vector3.one, events.Add);
		ImageButton near = MakeImageButton(MyGUI.GUIImageType.SinglePatch, Vector3.one, events.Add);
		// Both buttons cover the ray, and the one with the smaller z lies nearer along +z, so it
		// wins.
		near.transform.position = new Vector3(0, 0, -1);
		TouchAt(TouchPhase.Began, 0, 0, 0);
		Assert.Same(near, events.Single().guiObject);
	}

	[Fact]
	public void Button3DTakesTheFocusUntilTheNextTouch() {
		GameObject root = new GameObject("button3D");
		Transform mesh = MakeQuad().transform;
		mesh.gameObject.name = "Mesh";
		mesh.gameObject.tag = MyGUI.SELECT_LEVEL_0;
		mesh.gameObject.layer = gui.layer;
		mesh.parent = root.transform;
		mesh.gameObject.AddComponent<BoxCollider>();
		Button3D button = root.AddComponent<Button3D>();
		GameObject model = new GameObject("model");
		model.AddComponent<SkinnedMeshRenderer>().sharedMesh = new Mesh{vertices = new[]{new Vector3(-1, -1, -1), new Vector3(1, 1, 1)}};
		List<int> soundsAtSelect = new List<int>();
		// Placed away from the origin first: the Mesh child's size does not depend on where it is.
		root.transform.position = new Vector3(-4, 2, 0);
		// The delegate copies the sounds recorded at the moment it runs, so [42] shows that the
		// sound was already played when it was called.
		button.Initialize(gui, () => soundsAtSelect.AddRange(sounds), Vector3.one, model);
		Near(new Vector3(2.2f, 2.2f, 2.2f), mesh.localScale);

		List<GUIEvent> events = new List<GUIEvent>();
		MakeImageButton(MyGUI.GUIImageType.SinglePatch, Vector3.one, events.Add);
		TouchAt(TouchPhase.Began, 0, -4, 2);
		Assert.Equal(new[]{42}, soundsAtSelect);
		// The first touch elsewhere only ends the Button3D's focus, and because it blocks,
		// MyGUI.DispatchTouch stops there. The second touch reaches the image button.
		TouchAt(TouchPhase.Began, 0, 0, 0);
		Assert.Empty(events);
		TouchAt(TouchPhase.Began, 0, 0, 0);
		Assert.Single(events);

		SkinnedMeshRenderer skin = root.GetComponentInChildren<SkinnedMeshRenderer>();
		// The model's renderer is copied into the button, not moved.
		Assert.NotSame(model.GetComponent<SkinnedMeshRenderer>(), skin);
		button.Hide();
		Assert.False(mesh.renderer.enabled || skin.enabled || mesh.collider.enabled);
		// With its collider off, the hidden button cannot be selected again.
		TouchAt(TouchPhase.Began, 0, -4, 2);
		Assert.Single(soundsAtSelect);
		button.Show();
		Assert.True(mesh.renderer.enabled && skin.enabled && mesh.collider.enabled);
	}

	[Fact]
	public void LeverFollowsItsFingerInWholeSteps() {
		GameObject gameObject = MakeQuad();
		gameObject.AddComponent<BoxCollider>();
		gameObject.tag = MyGUI.SELECT_LEVEL_0;
		gameObject.layer = gui.layer;
		RasteredLever lever = gameObject.AddComponent<RasteredLever>();
		List<int> steps = new List<int>();
		lever.Initialize(gui, steps.Add, 0, new Vector4(0, 0, 1, 1), new Vector3(0.5f, 1, 1), 0, new Vector3(-3, -2, 0), 0.4f, null);
		// The lever starts at (-3, -2) with steps of 0.4; the touch at (5, 4) misses it.
		TouchAt(TouchPhase.Began, 0, 5, 4);
		TouchAt(TouchPhase.Ended, 0, 5, 4);
		TouchAt(TouchPhase.Began, 1, -3, -2);
		// Moving 1.1 from the start gives floor(1.1 / 0.4) = 2 steps, so x = -3 + 0.8 = -2.2. At
		// -1.85 it is still step 2, so no step is reported.
		TouchAt(TouchPhase.Moved, 1, -1.9f, -2);
		Assert.Equal(-2.2f, lever.transform.position.x, 4);
		TouchAt(TouchPhase.Moved, 1, -1.85f, -2);
		// Far to the right, the lever stops at step 14, and far to the left at step 0.
		TouchAt(TouchPhase.Moved, 1, 10, -2);
		TouchAt(TouchPhase.Moved, 1, -5, -2);
		TouchAt(TouchPhase.Ended, 1, -5, -2);
		// After its touch ended, finger 1 moves the lever no more.
		TouchAt(TouchPhase.Moved, 1, 0, -2);
		Assert.Equal(new[]{2, 14, 0}, steps);
		Assert.Equal(new[]{42, 42, 42}, sounds);
		Assert.Equal(0, lever.pos);
	}
}
