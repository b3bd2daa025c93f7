/*
 * Shows non-interactive text through a TextMesh. Awake adds the renderer and a TextMesh with rich
 * text off. Initialize takes the font, material and character size from the shared MyGUI, wraps
 * the text by character count, and applies a uniform scale. Touch and sound calls do nothing, and
 * Hide and Show toggle only the renderer, since there is no collider.
 */
using UnityEngine;

namespace mygui
{
	public class Label : MonoBehaviour, GUIObject
	{
		private Renderer myRenderer;
		private MyGUI myGUI;
		public TextMesh myText;

		public int id = -1;

		private Vector3 defaultSize;
		public Vector3 DefaultSize
		{
			get { return defaultSize; }
			set { defaultSize = value; }
		}

		public MyGUI.GUIObjectType Type
		{
			get { return MyGUI.GUIObjectType.Label; }
		}

		void Awake()
		{
			myRenderer = gameObject.AddComponent<MeshRenderer>();
			myRenderer.castShadows = false;
			myRenderer.receiveShadows = false;
			myText = gameObject.AddComponent<TextMesh>();
			// With rich text off, any markup in the string appears literally.
			myText.richText = false;
			id = gameObject.GetInstanceID();
		}

		public Vector3 GetSize()
		{
			// Returns the full bounds, including depth.
			return myRenderer.bounds.size;
		}

		public void TouchEvent(GUIEvent e)
		{
		}
		
		public void PlaySound()
		{
		}

		void Start()
		{
			DefaultSize = transform.localScale;
		}

		public void Initialize(MyGUI myGUI_, string text, float size, TextAlignment textAlignment, TextAnchor textAnchor, string name, int textWidthInChars)
		{
			myGUI = myGUI_;
			gameObject.name = name;
			gameObject.layer = myGUI.layer;
			myRenderer.material = myGUI.activeFontMaterial;
			myText.font = myGUI.activeFont;
			myText.characterSize = myGUI.characterFontSize;
			// Wrapping happens once here, so changing myText.text directly skips it.
			myText.text = MyGUI.LineBreakString(text, textWidthInChars);
			myText.alignment = textAlignment;
			myText.anchor = textAnchor;
			// For example, size 0.5 gives scale (0.5, 0.5, 1); depth stays 1.
			transform.localScale = new Vector3(size, size, 1);
		}

		public void Show()
		{
			myRenderer.enabled = true;
		}

		public void Hide()
		{
			myRenderer.enabled = false;
		}
	}
}
