/*
 * Event0 through Event3 each invoke the delegate in their slot with a new GUIAnimationEvent for
 * this GameObject. AddEvent picks the slot from the event type's integer value. Calling an Event
 * method whose slot was never filled throws.
 */
using UnityEngine;

namespace mygui{
public delegate void AnimationDelegate(GUIAnimationEvent e);

	public class GUIAnimation : MonoBehaviour {
		
		public static string EVENT0 = "Event0"; 
		public static string EVENT1 = "Event1";
		public static string EVENT2 = "Event2";
		public static string EVENT3 = "Event3";
		
		AnimationDelegate[] animationDelegates;	
		
		void Awake() {	
			// There are four slots, one per Event method. AddEvent overwrites rather than
			// combines, so each slot keeps only the last delegate registered.
			animationDelegates = new AnimationDelegate[4];
		}
		
		public void AddEvent(MyGUI.GUIAnimationEventType type, AnimationDelegate animationDelegate_){			
			animationDelegates[(int)type] = animationDelegate_;			
		}
		
		public void Event0(){
			animationDelegates[0](new GUIAnimationEvent(MyGUI.GUIAnimationEventType.Event0, gameObject));
		}
		
		public void Event1(){
			animationDelegates[1](new GUIAnimationEvent(MyGUI.GUIAnimationEventType.Event1, gameObject));
		}
		
		public void Event2(){
			animationDelegates[2](new GUIAnimationEvent(MyGUI.GUIAnimationEventType.Event2, gameObject));
		}
		
		public void Event3(){
			animationDelegates[3](new GUIAnimationEvent(MyGUI.GUIAnimationEventType.Event3, gameObject));		
		}
		
		
	}
}
