using UnityEngine;

namespace mygui{
public class GUIAnimationEvent {

	public MyGUI.GUIAnimationEventType type; //Event type
	public GameObject gameObject; //The animated gameObject
	public float time; //Event time
	public int objectID; //The ID of the gameobject

	/// <summary>
	/// Time is taken at construction, which is when the animation event fires.
	/// </summary>
	public GUIAnimationEvent(MyGUI.GUIAnimationEventType type_, GameObject gameObject_) {
		type = type_;						
		time = Time.time;			
		gameObject = gameObject_;		
		objectID = gameObject.GetInstanceID();
	}
}

}
