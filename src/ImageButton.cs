/*
 * Draws a textured, touchable image button. Awake adds the mesh filter, renderer and box collider
 * on the same object. Initialize must run before Start, because Start reads the patch type and
 * mesh that Initialize sets. Start records the scale and, for nine-patch or two-patch types,
 * stretches the mesh vertices to the rendered size. Touches go to a replaceable delegate, and Hide
 * and Show switch the renderer and collider together.
 */
using UnityEngine;
using System;


namespace mygui
{
	public class ImageButton : MonoBehaviour, GUIObject
	{
		private MeshFilter meshFilter;
		private Renderer myRenderer;
		private BoxCollider myCollider;
		private TouchDelegateInfo touchDelegateInfo;
		private MyGUI myGUI;
		private int sound;
		private MyGUI.GUIImageType type;
		
		public int id = -1;

		private Vector3 defaultSize;
		public Vector3 DefaultSize
		{
			get { return defaultSize; }
			set { defaultSize = value; }
		}

		public MyGUI.GUIObjectType Type
		{
			get { return MyGUI.GUIObjectType.ImageButton; }
		}

		void Awake()
		{
			meshFilter = gameObject.AddComponent<MeshFilter>();
			myRenderer = gameObject.AddComponent<MeshRenderer>();
			myRenderer.castShadows = false;
			myRenderer.receiveShadows = false;
			myCollider = gameObject.AddComponent<BoxCollider>();
			// The collider is one unit square in local space, so the transform's scale sets its
			// hit area; its depth is zero.
			myCollider.size = new Vector3(1,1,0);
			gameObject.tag = MyGUI.SELECT_LEVEL_0;
			// The instance ID replaces the -1 default, so id is valid only after Awake.
			id = gameObject.GetInstanceID();
		}

		void Start()
		{
			// If Initialize ran first, this captures the scale it applied.
			DefaultSize = transform.localScale;
			
			if(type == MyGUI.GUIImageType.NinePatch) 
			{ 
				// GetSize comes from the renderer bounds, so the vertices are scaled to the
				// on-screen size rather than to local units.
				Image.ScaleNinePatchVertices(meshFilter.mesh, GetSize().x, GetSize().y);
			}
			else if(type == MyGUI.GUIImageType.TwoPatch) 
			{
				Image.ScaleTwoPatchVertices(meshFilter.mesh, GetSize().x, GetSize().y);
			}
		}

		public void Initialize(MyGUI myGUI_, TouchDelegateInfo touchDelegateInfo_, int textureID, Vector4 uvMap, Vector3 scale, MyGUI.GUIImageType type_, int sound_, string name)
		{
			//get params
			myGUI = myGUI_;
			type = type_;
			touchDelegateInfo = touchDelegateInfo_;
			sound = sound_;
			gameObject.name = name;

			//init settings
			gameObject.layer = myGUI.layer;
			transform.localScale = scale;
			myRenderer.material = myGUI.textureAtlas[textureID];
			// Every type except SinglePatch gets the shared nine-patch mesh, including TwoPatch,
			// which Start later rescales differently.
			meshFilter.mesh = type == MyGUI.GUIImageType.SinglePatch ? myGUI.quad : myGUI.ninePatch;
			SetUVMapping(uvMap);
		}

		public void TouchEvent(GUIEvent e)
		{
			// Calls whichever delegate Initialize or SetDelegate stored last.
			touchDelegateInfo(e);
		}

		public void SetDelegate(TouchDelegateInfo touchDelegateInfo_)
		{
			touchDelegateInfo = touchDelegateInfo_;
		}

		public void PlaySound()
		{
			myGUI.PlaySound(sound);
		}

		public Vector3 GetSize()
		{
			// Depth is fixed at 1 whatever the bounds depth is.
			return new Vector3(myRenderer.bounds.size.x, myRenderer.bounds.size.y, 1);
		}

		public void SetUVMapping(Vector4 uvMap)
		{
			// The UV vector packs two corners: x,y is the first and z,w the second.
			MyGUI.SetUVMapping(meshFilter.mesh, new Vector2(uvMap.x, uvMap.y), new Vector2(uvMap.z, uvMap.w));
		}

		public void Hide()
		{
			myRenderer.enabled = false;
			// The collider is disabled along with the renderer, so a hidden button has no hit
			// area.
			myCollider.enabled = false;
		}

		public void Show()
		{
			myRenderer.enabled = true;
			myCollider.enabled = true;
		}

		public void SetAlpha(float a)
		{
			Color c = myRenderer.material.color;
			// Keeps the current RGB and replaces only the alpha.
			myRenderer.material.color = new Color(c.r, c.g, c.b, a);
		}
	}
}
