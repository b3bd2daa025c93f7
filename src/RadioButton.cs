/*
 * A toggle image built from two meshes: an Off mesh on this GameObject and an On mesh on a child
 * placed one unit lower on z, which is enabled only in the On state. Awake creates the renderers,
 * the child and the collider. Initialize then assigns material, meshes and UV rectangles and
 * starts the button Off. Start resizes nine-patch and two-patch meshes to the rendered size.
 * Touches go to the stored delegate with the event's GameObject swapped for the child.
 */
using System;
using UnityEngine;

namespace mygui
{
    public class RadioButton : MonoBehaviour, GUIObject
    {
        public int id = -1;
        public MyGUI.GUIState state;

        private MeshFilter meshFilterOn;
        private MeshFilter meshFilterOff;
        private Renderer myRendererOn;
        private Renderer myRendererOff;
        private BoxCollider myCollider;
        private TouchDelegateInfo touchDelegateInfo;
        private MyGUI myGUI;
        private int sound;
        private MyGUI.GUIImageType type;
        private Vector3 defaultSize;
        private Vector4 uvMapOn;
        private Vector4 uvMapOff;
        /// <summary>
        /// The child holding the On mesh. Initialize gives it the same name and layer as this
        /// object.
        /// </summary>
        private GameObject objectOn;

        public Vector3 DefaultSize
        {
            get
            {
                return defaultSize;
            }
            set 
            {
                defaultSize = value;
            }
        }

        public MyGUI.GUIObjectType Type
        {
            get
            {
                return MyGUI.GUIObjectType.RadioButton;
            }
        }


        private void Awake()
        {
            meshFilterOff = gameObject.AddComponent<MeshFilter>();
            myRendererOff = gameObject.AddComponent<MeshRenderer>();
            myRendererOff.castShadows = false;
            myRendererOff.receiveShadows = false;

            objectOn = new GameObject();
            objectOn.transform.parent = transform;
            objectOn.transform.localPosition = new Vector3(0, 0, -1);
            meshFilterOn = objectOn.AddComponent<MeshFilter>();
            myRendererOn = objectOn.AddComponent<MeshRenderer>();
            myRendererOn.castShadows = false;
            myRendererOn.receiveShadows = false;

            myCollider = gameObject.AddComponent<BoxCollider>();
            // The unit x and y extent is multiplied by the scale Initialize sets. Zero depth keeps
            // the box flat on the quad.
            myCollider.size = new Vector3(1, 1, 0);

            gameObject.tag = MyGUI.SELECT_LEVEL_0;
            id = gameObject.GetInstanceID();
        }

        private void Start()
        {
            // Because this runs at Start, any DefaultSize assigned before the first frame is
            // replaced by one.
            DefaultSize = Vector3.one;

            if (type == MyGUI.GUIImageType.NinePatch)
            {
                // GetSize reads the Off renderer's world bounds, so the meshes are stretched to
                // the size the transform scale gives them. This relies on Initialize having set
                // the meshes and scale before Start.
                Image.ScaleNinePatchVertices(meshFilterOff.mesh, GetSize().x, GetSize().y);
                Image.ScaleNinePatchVertices(meshFilterOn.mesh, GetSize().x, GetSize().y);
            }
            else if (type == MyGUI.GUIImageType.TwoPatch)
            {
                Image.ScaleTwoPatchVertices(meshFilterOff.mesh, GetSize().x, GetSize().y);
                Image.ScaleTwoPatchVertices(meshFilterOn.mesh, GetSize().x, GetSize().y);
            }
        }

        public void Initialize(MyGUI myGUI_, TouchDelegateInfo touchDelegateInfo_, int textureID, Vector4 uvMapOn_, Vector4 uvMapOff_, Vector3 scale, MyGUI.GUIImageType type_, int sound_, string name)
        {
            myGUI = myGUI_;
            type = type_;
            touchDelegateInfo = touchDelegateInfo_;
            sound = sound_;

            gameObject.name = name;
            objectOn.name = name;
            gameObject.layer = myGUI.layer;
            objectOn.layer = myGUI.layer;
            transform.localScale = scale;

            // Both states share one atlas material and differ only in their UV rectangles.
            myRendererOff.material = myGUI.textureAtlas[textureID];
            myRendererOn.material = myGUI.textureAtlas[textureID];

            // Every type other than SinglePatch, TwoPatch included, gets the nine-patch mesh.
            meshFilterOff.mesh = type == MyGUI.GUIImageType.SinglePatch ? myGUI.quad : myGUI.ninePatch;
            meshFilterOn.mesh = type == MyGUI.GUIImageType.SinglePatch ? myGUI.quad : myGUI.ninePatch;

            uvMapOn = uvMapOn_;
            uvMapOff = uvMapOff_;

            // UVs are written after the meshes are assigned, because SetUVMapping edits whatever
            // mesh each filter holds at that moment.
            SetUVMapping(uvMapOff, MyGUI.GUIState.Off);
            SetUVMapping(uvMapOn, MyGUI.GUIState.On);

            // A new button starts Off, with only the Off image drawn.
            SetState(MyGUI.GUIState.Off);
        }

        public void TouchEvent(GUIEvent e)
        {
            // A handler reading e.gameObject gets the child, which carries the same name
            // Initialize gave this object.
            e.gameObject = objectOn;
            touchDelegateInfo.Invoke(e);
        }

        public void PlaySound()
        {
            myGUI.PlaySound(sound);
        }

        public Vector3 GetSize()
        {
            // Size comes from the Off renderer's world bounds, with z fixed at 1.
            return new Vector3(myRendererOff.bounds.size.x, myRendererOff.bounds.size.y, 1);
        }

        public void SetUVMapping(Vector4 uvMap, MyGUI.GUIState s)
        {
            if (s == MyGUI.GUIState.Off)
            {
                // uvMap packs two corners: x and y form the first Vector2, z and w the second.
                MyGUI.SetUVMapping(meshFilterOff.mesh, new Vector2(uvMap.x, uvMap.y), new Vector2(uvMap.z, uvMap.w));
            }
            else
            {
                MyGUI.SetUVMapping(meshFilterOn.mesh, new Vector2(uvMap.x, uvMap.y), new Vector2(uvMap.z, uvMap.w));
            }
        }

        public void Hide()
        {
            myRendererOn.enabled = false;
            myRendererOff.enabled = false;
            // Disabling the collider as well keeps a hidden button from receiving touches.
            myCollider.enabled = false;
        }

        public void Show()
        {
            // The On image comes back only for a button that is On.
            myRendererOn.enabled = state == MyGUI.GUIState.On;
            myRendererOff.enabled = true;
            myCollider.enabled = true;
        }

        public void SetState(MyGUI.GUIState s)
        {
            // Only the On renderer is toggled; the Off renderer and the collider keep their
            // current state.
            state = s;
            if (s == MyGUI.GUIState.Off)
            {
                myRendererOn.enabled = false;
            }
            else
            {
                myRendererOn.enabled = true;
            }
        }
    }
}
