/*
 * Runs a two-phase grow animation on background transforms parented to this object.
 * StartTransition shows the phase-one background at a tiny scale. Update grows it each frame until
 * its world x scale passes the diagonal of this object's world scale, then hides it, shows the
 * phase-two background, resets the phase-one scale and calls the first delegate. Phase two grows
 * the hidden phase-one transform again to the same threshold, then hides the phase-two background
 * and calls the second delegate.
 */
using UnityEngine;

namespace mygui
{
    public class Transition : MonoBehaviour
    {
        public int id = -1;

        public enum Mode
        {
            Off,
            Phase1,
            Phase2
        }

        private static float START_SCALE = 0.01f;
        private static float TRANSITION_SPEED = 250;

        private TouchDelegate touchDelegateAfterPhase1;
        private TouchDelegate touchDelegateAfterPhase2;

        private Transform backgroundPhase1;
        private Transform backgroundPhase2;
        private MyGUI myGUI;

        public Mode mode;

        private Vector3 startScale;
        private float endSize;

        private void Awake()
        {
            id = gameObject.GetInstanceID();
        }

        public void Initialize(MyGUI mG, Vector3 scale, TouchDelegate tD1, TouchDelegate tD2, Transform backgroundPhase1_, Transform backgroundPhase2_)
        {
            myGUI = mG;
            touchDelegateAfterPhase1 = tD1;
            touchDelegateAfterPhase2 = tD2;

            backgroundPhase1 = backgroundPhase1_;
            backgroundPhase2 = backgroundPhase2_;
            backgroundPhase1.parent = transform;
            backgroundPhase2.parent = transform;

            transform.localScale = scale;
            backgroundPhase1.renderer.enabled = false;
            backgroundPhase2.renderer.enabled = false;

            mode = Mode.Off;
            // This is the diagonal of this object's world x and y scale: a scale of 3 by 4 gives
            // 5.
            endSize = Mathf.Sqrt(Mathf.Pow(transform.lossyScale.x, 2) + Mathf.Pow(transform.lossyScale.y, 2));
        }

        private void Update()
        {
            if (mode == Mode.Phase1)
            {
                // Growth is linear. Each second adds 0.01 × 250 = 2.5 to local x, and 2.5 times
                // the camera aspect to local y.
                backgroundPhase1.localScale += startScale * TRANSITION_SPEED * Time.deltaTime;

                if (backgroundPhase1.lossyScale.x > endSize)
                {
                    mode = Mode.Phase2;

                    backgroundPhase1.renderer.enabled = false;
                    backgroundPhase2.renderer.enabled = true;

                    backgroundPhase1.localScale = startScale;

                    touchDelegateAfterPhase1();
                }
            }

            // This is not an else branch, so in the frame that switches to Phase2 this block also
            // runs and adds one step to the freshly reset scale.
            if (mode == Mode.Phase2)
            {
                backgroundPhase1.localScale += startScale * TRANSITION_SPEED * Time.deltaTime;

                if (backgroundPhase1.lossyScale.x > endSize)
                {
                    mode = Mode.Off;

                    backgroundPhase2.renderer.enabled = false;

                    touchDelegateAfterPhase2();
                }
            }
        }

        public void StartTransition()
        {
            mode = Mode.Phase1;

            // The y start is multiplied by the camera aspect, so y grows faster than x by that
            // ratio throughout.
            startScale = new Vector3(START_SCALE, START_SCALE * myGUI.guiCamera.aspect, 1);

            backgroundPhase1.localScale = startScale;
            backgroundPhase1.renderer.enabled = true;
        }

        public Vector3 GetSize()
        {
            return transform.lossyScale;
        }
    }
}
