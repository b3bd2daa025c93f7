using UnityEngine;

namespace mygui{
	/// <summary>
	/// The GUI manager a game puts in its scene: holds the settings and meshes the controls share,
	/// hands them the touches, plays their sounds and their press animation.
	/// </summary>
	public class MyGUI : MonoBehaviour {

		public enum GUIObjectType {Button, ImageButton, RadioButton, Label}
		public enum GUIEventType {TouchDown, TouchMoved, TouchUp}
		public enum GUIAnimationEventType {Event0, Event1, Event2, Event3}
		public enum GUIState {Off, On}
		public enum GUIImageType {SinglePatch, NinePatch, TwoPatch}

		/// <summary>
		/// The tag that marks a touchable control.
		/// </summary>
		public static string SELECT_LEVEL_0 = "SELECT_LEVEL_0";

		public int layer;
		public Camera guiCamera;
		public Material[] textureAtlas;
		public Font activeFont;
		public Material activeFontMaterial;
		public float characterFontSize;
		public PlaySoundDelegate playSoundDelegate;

		public Mesh quad;
		public Mesh ninePatch;
		public GameInput gameInput;

		private Focussable guiInFocus;

		void Awake() {
			quad = GridMesh(2);
			ninePatch = GridMesh(4);
			gameInput = new GameInput();
		}

		void Update() {
			gameInput.Update();
			for(int finger = 0; finger < GameInput.MAX_TOUCHES; finger++){
				if(gameInput.isTouchDown[finger]){
					DispatchTouch(GUIEventType.TouchDown, finger);
				}else if(gameInput.isTouchMoved[finger]){
					DispatchTouch(GUIEventType.TouchMoved, finger);
				}else if(gameInput.isTouchUp[finger]){
					DispatchTouch(GUIEventType.TouchUp, finger);
				}
			}
		}

		/// <summary>
		/// Hands the touch to the nearest collider on this GUI's layer that is tagged SELECT_LEVEL_0.
		/// A TouchDown first ends the focus of another control, and goes no further if that one blocks.
		/// </summary>
		void DispatchTouch(GUIEventType type, int finger) {
			RaycastHit hit;
			GameObject touched = null;
			if(Physics.Raycast(guiCamera.ScreenPointToRay(gameInput.touchPosition[finger]), out hit, Mathf.Infinity, 1 << layer) && hit.collider.gameObject.tag == SELECT_LEVEL_0){
				touched = hit.collider.gameObject;
			}
			// A Button3D's collider sits on its "Mesh" child.
			Transform parent = touched == null ? null : touched.transform.parent;
			Button3D button3D = parent == null ? null : parent.GetComponent<Button3D>();

			if(type == GUIEventType.TouchDown && guiInFocus != null && !guiInFocus.IsSameAs(button3D != null ? parent.gameObject : touched)){
				Focussable lost = guiInFocus;
				lost.LostFocus();
				if(lost.IsBlocking()){
					return;
				}
			}
			if(touched == null){
				return;
			}
			if(type == GUIEventType.TouchDown && button3D != null){
				guiInFocus = button3D;
				button3D.Select();
			}
			RasteredLever lever = touched.GetComponent<RasteredLever>();
			if(type == GUIEventType.TouchDown && lever != null){
				lever.Select(new GUIEvent(type, hit.point, touched, null, finger));
			}
			GUIObject guiObject = touched.GetComponent<GUIObject>();
			if(guiObject != null){
				guiObject.TouchEvent(new GUIEvent(type, hit.point, touched, guiObject, finger));
			}
		}

		public void PlaySound(int sound) {
			playSoundDelegate(sound);
		}

		public RadioButton RadioButton(int id) {
			foreach(RadioButton radioButton in FindObjectsOfType<RadioButton>()){
				if(radioButton.id == id){
					return radioButton;
				}
			}
			return null;
		}

		public void DeleteGUIInFocus() {
			guiInFocus = null;
		}

		/// <summary>
		/// Shrinks the touched object a little and brings it back to the control's DefaultSize, then
		/// calls Event0 of its GUIAnimation, to which animationDelegate is added.
		/// </summary>
		public static void PlayButtonInOutAnimation(GUIEvent e, AnimationDelegate animationDelegate) {
			GUIAnimation animation = e.gameObject.GetComponent<GUIAnimation>();
			if(animation == null){
				animation = e.gameObject.AddComponent<GUIAnimation>();
			}
			animation.AddEvent(GUIAnimationEventType.Event0, animationDelegate);

			ButtonInOutAnimation inOut = e.gameObject.GetComponent<ButtonInOutAnimation>();
			if(inOut == null){
				inOut = e.gameObject.AddComponent<ButtonInOutAnimation>();
			}
			inOut.Play(e.guiObject.DefaultSize);
		}

		/// <summary>
		/// Maps the mesh onto the atlas rectangle from a (lower left) to b (upper right), each vertex by
		/// its place in the grid, so a nine-patch whose vertices were moved maps without distortion.
		/// </summary>
		public static void SetUVMapping(Mesh mesh, Vector2 a, Vector2 b) {
			int n = mesh.vertices.Length == 4 ? 2 : 4;
			float[] lines = GridLines(n);
			Vector2[] uv = new Vector2[n * n];
			for(int i = 0; i < uv.Length; i++){
				uv[i] = new Vector2(a.x + (b.x - a.x) * (lines[i % n] + 0.5f), a.y + (b.y - a.y) * (lines[i / n] + 0.5f));
			}
			mesh.uv = uv;
		}

		/// <summary>
		/// Breaks the text at spaces into lines of at most widthInChars characters; a longer word
		/// stands alone on its line, and a line break in the text stays.
		/// </summary>
		public static string LineBreakString(string text, int widthInChars) {
			string[] paragraphs = text.Split('\n');
			for(int p = 0; p < paragraphs.Length; p++){
				string lines = "";
				string line = "";
				foreach(string word in paragraphs[p].Split(' ')){
					if(line.Length > 0 && line.Length + 1 + word.Length > widthInChars){
						lines += line + "\n";
						line = word;
					}else{
						line = line.Length > 0 ? line + " " + word : word;
					}
				}
				paragraphs[p] = lines + line;
			}
			return string.Join("\n", paragraphs);
		}

		/// <summary>
		/// Where the lines of the unit grid lie: the quad's two, or the nine-patch's four with the
		/// inner ones Image.BORDER in.
		/// </summary>
		static float[] GridLines(int n) {
			return n == 2 ? new float[]{-0.5f, 0.5f} : new float[]{-0.5f, -0.5f + Image.BORDER, 0.5f - Image.BORDER, 0.5f};
		}

		static Mesh GridMesh(int n) {
			float[] lines = GridLines(n);
			Vector3[] vertices = new Vector3[n * n];
			for(int i = 0; i < vertices.Length; i++){
				vertices[i] = new Vector3(lines[i % n], lines[i / n], 0);
			}
			int[] triangles = new int[(n - 1) * (n - 1) * 6];
			for(int cell = 0; cell < (n - 1) * (n - 1); cell++){
				int v = cell / (n - 1) * n + cell % (n - 1);
				new int[]{v, v + n, v + 1, v + n, v + n + 1, v + 1}.CopyTo(triangles, cell * 6);
			}
			Mesh mesh = new Mesh();
			mesh.vertices = vertices;
			mesh.triangles = triangles;
			SetUVMapping(mesh, new Vector2(0, 0), new Vector2(1, 1));
			return mesh;
		}
	}

	/// <summary>
	/// The press animation that MyGUI.PlayButtonInOutAnimation plays, frame by frame.
	/// </summary>
	public class ButtonInOutAnimation : MonoBehaviour {
		static float DURATION = 0.2f;
		static float SHRINK = 0.1f;
		bool playing;
		float time;
		Vector3 defaultSize;

		public void Play(Vector3 defaultSize_) {
			defaultSize = defaultSize_;
			time = 0;
			playing = true;
		}

		void Update() {
			if(playing){
				time += Time.deltaTime;
				if(time < DURATION){
					// Smallest at half time, back to the default size at the end.
					transform.localScale = defaultSize * (1 - SHRINK * (1 - Mathf.Abs(2 * time / DURATION - 1)));
				}else{
					playing = false;
					transform.localScale = defaultSize;
					GetComponent<GUIAnimation>().Event0();
				}
			}
		}
	}
}
