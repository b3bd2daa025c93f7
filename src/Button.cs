/*
 * Makes its GameObject a touchable GUI button. Awake adds a box collider, tags the object and
 * records its instance ID; Initialize then supplies the owning MyGUI, touch callback, sound index,
 * name, layer and scale. Touches go straight to the callback, and Hide and Show switch rendering
 * and hit-testing together.
 */
using UnityEngine;

namespace mygui{
public delegate void TouchDelegateInfo(GUIEvent e);

public class Button : MonoBehaviour, GUIObject {	

	public TouchDelegateInfo touchDelegateInfo;

	private BoxCollider myCollider;
	private MyGUI myGUI;	
	private int sound;
	private Vector3 defaultSize;
		

	public Vector3 DefaultSize {
		get {
			return defaultSize;
		}
		set {
			this.defaultSize = value;
		}
	}

	public MyGUI.GUIObjectType Type{
		get {
			return MyGUI.GUIObjectType.Button;
		}
	}


	void Awake() {
		myCollider = gameObject.AddComponent<BoxCollider>();
		// Collider size is in local space, so a unit size follows whatever scale Initialize sets.
		myCollider.size = Vector3.one;
		gameObject.tag = MyGUI.SELECT_LEVEL_0;
		
		this.id = gameObject.GetInstanceID();
	}	

	void Start() {
		// If Initialize runs before Start, this captures the scale passed to it.
		DefaultSize = transform.localScale;
	}

	public void Initialize(MyGUI myGUI_, TouchDelegateInfo touchDelegateInfo_, Vector3 scale, int sound_, string name) {
		myGUI = myGUI_;
		touchDelegateInfo = touchDelegateInfo_;
		sound = sound_;
		gameObject.name = name; 
		
		gameObject.layer = myGUI.layer;

		transform.localScale = scale;
	}

	#region GUI OBJECT FUNCTIONS

	public void TouchEvent(GUIEvent e){
		touchDelegateInfo(e);
	}

	public void PlaySound(){
		myGUI.PlaySound(sound);
	}

	#endregion


	public int id = -1;

	void OnDisable() {			
	}

	public Vector3 GetSize() {
		return transform.lossyScale;
	}

	public void SetAlpha(float a ) {
		Color c = renderer.material.color;
		renderer.material.color = new Color(c.r,c.g,c.b,a);
	}

	public void Hide() {
		renderer.enabled = false;
		myCollider.enabled = false;
	}

	public void Show() {
		renderer.enabled = true;
		myCollider.enabled = true;
	}



}
}
