/*
 * Checks the animated GUI pieces: a button's touch effect, a screen transition, a progress bar, a
 * quad's box and animation events. Each test builds the component with AddComponent and calls
 * Initialize, then steps 1/60-second frames with Frames. It asserts on transforms, renderer state,
 * material colour and callbacks.
 */
using System.Collections.Generic;
using mygui;
using UnityEngine;
using Xunit;

public class EffectTests : Scene {

	[Fact]
	public void TouchEffectGrowsSpinsFadesAndCallsBackOnce() {
		Transform outer = MakeQuad().transform, inner = MakeQuad().transform;
		ButtonEffect effect = new GameObject().AddComponent<ButtonEffect>();
		effect.Initialize(gui, Vector3.one, outer, inner);
		int calls = 0;
		effect.StartEffect(new Vector3(1, 2, 0), () => calls++);
		// After six frames the outer quad has grown from the 0.01 start to 0.31 and turned 6
		// degrees, while the inner quad stays hidden.
		Frames(6);
		Assert.Equal(0.31f, outer.localScale.x, 3);
		Assert.Equal(6, outer.localEulerAngles.z);
		Assert.False(inner.renderer.enabled);

		// Restarting mid-animation sets the outer scale back to 0.01 at once, before any frame
		// runs.
		effect.StartEffect(new Vector3(1, 2, 0), () => calls++);
		Assert.Equal(0.01f, outer.localScale.x, 3);
		Frames(12);
		Assert.Equal(ButtonEffect.Mode.Animate2, effect.mode);
		Assert.True(inner.renderer.enabled && inner.localEulerAngles.z < 0);
		// After twelve frames the effect is in Animate2, and the inner quad is shown and turning
		// the other way.
		Assert.True(inner.localScale.x > outer.localScale.x - 0.5f);
		Frames(60);
		// Two StartEffect calls were made, but the callback runs only once in total.
		Assert.Equal(1, calls);
		Assert.False(outer.renderer.enabled || inner.renderer.enabled);
		// Both quads end hidden, faded below alpha 0.1 and sharing one colour.
		Assert.True(outer.renderer.material.color.a < 0.1f);
		Assert.Equal(outer.renderer.material.color, inner.renderer.material.color);
	}

	[Fact]
	public void TransitionCoversTheScreenThenShowsPhase2AsLong() {
		Transform phase1 = MakeQuad().transform, phase2 = MakeQuad().transform;
		List<string> calls = new List<string>();
		int frame = 0;
		Transition transition = new GameObject().AddComponent<Transition>();
		// Each callback records the loop's frame number, which equals the frame being run because
		// frame is set before Frames(1).
		transition.Initialize(gui, new Vector3(4, 3, 1), () => calls.Add("1 at " + frame), () => calls.Add("2 at " + frame), phase1, phase2);
		transition.StartTransition();
		for(frame = 1; frame <= 100; frame++){
			if(frame == 20){
				Assert.True(phase1.renderer.enabled && !phase2.renderer.enabled);
				// Phase 1 keeps the camera's 800/600 aspect, so its y scale is 4/3 of its x scale.
				Assert.Equal(phase1.localScale.x * gui.guiCamera.aspect, phase1.localScale.y, 4);
			}
			Frames(1);
		}
		// (5 / 4 - 0.01) / 2.5 seconds is 29.76 frames: the diagonal of 4 by 3 is covered on the 30th,
		// which also grows phase 2's first step.
		Assert.Equal(new[]{"1 at 30", "2 at 59"}, calls);
		Assert.False(phase1.renderer.enabled || phase2.renderer.enabled);
	}

	[Fact]
	public void ProgressBarFillsFromTheLeftEdge() {
		Transform back = MakeQuad().transform, fore = MakeQuad().transform;
		ProgressBar bar = new GameObject().AddComponent<ProgressBar>();
		bar.transform.position = new Vector3(1, 1, 0);
		bar.Initialize(gui, new Vector3(4, 1, 1), back, fore);
		bar.SetBar(0.4f);
		// The foreground shares the background's left edge and spans 40% of its width, so it fills
		// from the left.
		Assert.Equal(back.renderer.bounds.min.x, fore.renderer.bounds.min.x, 4);
		Assert.Equal(0.4f * back.renderer.bounds.size.x, fore.renderer.bounds.size.x, 4);

		bar.SetScale(2);
		// SetScale(2) on a 4 by 1 bar makes GetSize report 2 by 2 by 1.
		Near(new Vector3(2, 2, 1), bar.GetSize());
		bar.DisableRenderer();
		Assert.False(back.renderer.enabled || fore.renderer.enabled);
		bar.EnableRenderer();
		Assert.True(back.renderer.enabled && fore.renderer.enabled);
	}

	[Fact]
	public void QuadReadsItsWorldBox() {
		GameObject gameObject = MakeQuad();
		gameObject.transform.position = new Vector3(2, 3, 0);
		gameObject.transform.localScale = new Vector3(4, 2, 1);
		Quad quad = gameObject.AddComponent<Quad>();
		Near(new Vector3(4, 2, 1), quad.GetSize());
		// The box spans 2 ± 4/2 in x and 3 ± 2/2 in y, which gives corners at (0, 2) and (4, 4).
		Near(new Vector3(0, 2, 0), quad.GetBottomLeft());
		Near(new Vector3(4, 4, 0), quad.GetTopRight());
		Near(new Vector3(0, 4, 0), quad.GetTopLeft());
		Near(new Vector3(2, 3, 0), quad.GetCenter());
	}

	[Fact]
	public void AnimationEventsCallTheirSlots() {
		GUIAnimation animation = new GameObject("animated").AddComponent<GUIAnimation>();
		List<GUIAnimationEvent> events = new List<GUIAnimationEvent>();
		for(int slot = 0; slot < 4; slot++){
			// Casting slots 0 to 3 gives Event0 to Event3, which is the order the later assert
			// expects.
			animation.AddEvent((MyGUI.GUIAnimationEventType)slot, events.Add);
		}
		animation.Event0();
		animation.Event1();
		animation.Event2();
		animation.Event3();
		Assert.Equal(new[]{MyGUI.GUIAnimationEventType.Event0, MyGUI.GUIAnimationEventType.Event1, MyGUI.GUIAnimationEventType.Event2, MyGUI.GUIAnimationEventType.Event3}, events.ConvertAll(e => e.type));
		// Each event carries the animated object's own GameObject.
		Assert.All(events, e => Assert.Same(animation.gameObject, e.gameObject));
	}
}
