/*
 * A lever handle that snaps along x to integer steps 0 to 14, each stepWidth apart from a
 * world-space zero point. Select captures the touching finger. While that finger is held, Update
 * maps its world x to a step and, whenever the step changes, moves the handle, passes the new step
 * to the delegate and plays a sound. A touch up releases the finger. Start places the handle at
 * pos using the values Initialize stored.
 */
using UnityEngine;

namespace mygui
{
    public class RasteredLever : Quad
    {
        public int id = -1;
        public int pos;

        private enum Mode
        {
            Off, Selected
        }

        private static int RASTER_MAX = 14;
        private static float RASTER_STEPS = 16.0f;
        public static float RASTER = 1.0f / RASTER_STEPS;

        private int finger;
        private Mode mode;
        private Vector3 zeroPosWorld;
        private MyGUI myGUI;
        private Mesh mesh;
        private float stepWidth;
        private TouchDelegateInt touchDelegate;

        private void Awake()
        {
            mode = Mode.Off;
            mesh = GetComponent<MeshFilter>().mesh;
            // Sets myRenderer here so the size and corner methods inherited from Quad have a
            // renderer to read.
            myRenderer = GetComponent<Renderer>();
        }

        public void Initialize(MyGUI myGUI_, TouchDelegateInt touchDelegate_, int textureID, Vector4 uvMap, Vector3 scale, int pos_, Vector3 zeroPosWorld_, float stepWidth_, Transform parent)
        {
            myGUI = myGUI_;
            touchDelegate = touchDelegate_;
            pos = pos_;
            stepWidth = stepWidth_;
            transform.localScale = scale;

            myRenderer.material = myGUI.textureAtlas[textureID];
            MyGUI.SetUVMapping(mesh, new Vector2(uvMap.x, uvMap.y), new Vector2(uvMap.z, uvMap.w));

            zeroPosWorld = zeroPosWorld_;
            transform.parent = parent;
        }

        private void Start()
        {
            SetPosition(pos);
        }

        private void Update()
        {
            if (mode == Mode.Selected)
            {
                if(myGUI.gameInput.isTouchMoved[finger])
                {
                    Vector3 v3 = myGUI.guiCamera.ScreenToWorldPoint(myGUI.gameInput.touchPosition[finger]);
                    // Floor then clamp. With zero x 0 and stepWidth 0.5, a finger at x 1.7 gives
                    // floor(3.4) = 3. A finger at -0.2 gives -1, which clamps to 0, and one at 9
                    // gives 18, which clamps to RASTER_MAX 14.
                    int pos_ = Mathf.Clamp(Mathf.FloorToInt((v3.x - zeroPosWorld.x) / stepWidth), 0, RASTER_MAX);
                    if (pos_ != pos)
                    {
                        SetPosition(pos_);
                        touchDelegate(pos_);
                        myGUI.PlaySound(42);
                    }
                }

                // The move check runs first, so a move reported in the same frame as the release
                // still takes effect.
                if (myGUI.gameInput.isTouchUp[finger])
                {
                    mode = Mode.Off;
                }
            }
        }

        public void Select(GUIEvent e)
        {
            // A finger is captured only while Off, so a second touch cannot take over the lever
            // while one finger holds it.
            if (mode == Mode.Off)
            {
                finger = e.fingerID;
                mode = Mode.Selected;
            }
        }

        private void SetPosition(int pos_)
        {
            pos = pos_;
            Vector3 v3 = zeroPosWorld;
            // Only x changes; y and z stay at the zero point's values, in world space.
            v3.x = zeroPosWorld.x + pos * stepWidth;
            transform.position = v3;
        }
    }
}
