using UnityEngine;

namespace mygui{
	public class GUIEvent {

		public MyGUI.GUIEventType type; 		//Event type
		public Vector3 pos; 			//Touch position (in World coordinates)
		public float time; 			//Touch time
		public int fingerID; 			//Touch order ID (of multitouches)
		
		public GameObject gameObject; 	//The gameObject that was touched
		public GUIObject guiObject; 	//The gui object of the gameObject
		public int objectID; 			//The ID of the gameobject
		
		/// <summary>
		/// Leaves position, objects and time at their defaults.
		/// </summary>
		public GUIEvent(MyGUI.GUIEventType type_){
			type = type_;
		}
		
		
		/// <summary>
		/// Stamps the event with Time.time; gameObject_ must be non-null because its instance ID is
		/// read.
		/// </summary>
		public GUIEvent(MyGUI.GUIEventType type_, Vector3 pos_, GameObject gameObject_, GUIObject guiObject_, int fingerID_) {
			type = type_;  			
			pos = pos_;
			fingerID = fingerID_;		
			time = Time.time;			
			gameObject = gameObject_;
			guiObject = guiObject_;		
			objectID = gameObject.GetInstanceID();
		}
	}

}
