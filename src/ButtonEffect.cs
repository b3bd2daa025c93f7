/*
 * Plays a two-phase ripple at a point and then calls a delegate. StartEffect resets both
 * backgrounds to a tiny scale and sets Animate1. Update then grows and spins the outer one until
 * its world scale passes half of endSize. Animate2 then also grows the inner one three times
 * faster, spinning the other way, and fades both. Past endSize it hides them and calls the
 * delegate. Initialize must run before StartEffect.
 */
using UnityEngine;

namespace mygui
{
	public class ButtonEffect : MonoBehaviour
	{
		static float START_SCALE = 0.01f;
		static float TRANSITION_SPEED = 300;
		TouchDelegate touchDelegateAfterPhase1;
		Transform backgroundOuter, backgroundInner;
		public enum Mode {Off, Animate1, Animate2}
		public Mode mode;

		public int id = -1;
		Color startColor;
		Vector3 startScale;
		float endSize;
		
		void Awake ()
		{			
			id = gameObject.GetInstanceID();
		}
		
		public void Initialize (MyGUI mG ,Vector3 scale, Transform backgroundOuter_, Transform backgroundInner_)
		{			
			backgroundOuter = backgroundOuter_;
			backgroundInner = backgroundInner_;
			backgroundOuter.parent = transform;
			backgroundInner.parent = transform;
			transform.localScale = scale;
			// endSize is later compared with the outer background's world scale, which already
			// includes this object's scale.
			endSize = scale.x;
			startColor = backgroundOuter.renderer.material.color;
			backgroundOuter.renderer.enabled = false;
			backgroundInner.renderer.enabled = false;
			mode = Mode.Off;
		}
		
		void Update ()
		{
			if (mode == Mode.Animate1) {
				// Local scale grows by START_SCALE times 300, which is 3 units per second.
				backgroundOuter.localScale += startScale * TRANSITION_SPEED * Time.deltaTime;
				backgroundOuter.Rotate(Vector3.forward, 1);
				if (backgroundOuter.lossyScale.x > endSize/2) {
					mode = Mode.Animate2;
					backgroundInner.renderer.enabled = true;
				}
			}
			// This is not an else branch, so the frame that switches to Animate2 also runs one
			// step of it.
			if (mode == Mode.Animate2) {
				backgroundOuter.localScale += startScale * TRANSITION_SPEED * Time.deltaTime;
				backgroundInner.localScale += startScale * TRANSITION_SPEED * Time.deltaTime * 3;
				backgroundOuter.Rotate(Vector3.forward, 1);
				backgroundInner.Rotate(Vector3.forward, -1);
				Color c = backgroundOuter.renderer.material.color;
				// With endSize 1, alpha is 1 at world scale 0.5 and falls to 0 at 1.
				c = new Color(c.r,c.g,c.b, endSize - (backgroundOuter.lossyScale.x - endSize / 2) * 2);
				backgroundOuter.renderer.material.color = c;
				backgroundInner.renderer.material.color = c;
				if (backgroundOuter.lossyScale.x > endSize) {
					// Mode goes to Off before the callback, so the callback runs once per
					// StartEffect.
					mode = Mode.Off;
					backgroundInner.renderer.enabled = false;
					backgroundOuter.renderer.enabled = false;
					touchDelegateAfterPhase1();
				}
			}
		}
		
		public void StartEffect (Vector3 pos, TouchDelegate touchDelegateAfterPhase1_)
		{
			touchDelegateAfterPhase1 = touchDelegateAfterPhase1_;
			transform.position = pos;
			mode = Mode.Animate1;
			startScale = new Vector3(START_SCALE, START_SCALE, 1);
			backgroundOuter.localScale = startScale;
			backgroundOuter.renderer.enabled = true;
			backgroundInner.renderer.enabled = false;
			backgroundInner.localScale = startScale;
			backgroundOuter.renderer.material.color = startColor;
			backgroundInner.renderer.material.color = startColor;
		}
		
		public Vector3 GetSize ()
		{
			return transform.lossyScale;
		}
	}
}
