using UnityEngine;

namespace mygui{
	/// <summary>
	/// Reads Unity's touches once a frame into one slot per finger id: whether the touch began, moved
	/// or ended this frame, and where it is on the screen.
	/// </summary>
	public class GameInput {

		public static int MAX_TOUCHES = 10;

		public bool[] isTouchDown = new bool[MAX_TOUCHES];
		public bool[] isTouchMoved = new bool[MAX_TOUCHES];
		public bool[] isTouchUp = new bool[MAX_TOUCHES];
		public Vector2[] touchPosition = new Vector2[MAX_TOUCHES];

		public void Update() {
			for(int finger = 0; finger < MAX_TOUCHES; finger++){
				isTouchDown[finger] = false;
				isTouchMoved[finger] = false;
				isTouchUp[finger] = false;
			}
			foreach(Touch touch in Input.touches){
				// Fingers past the last slot are not followed.
				if(touch.fingerId < MAX_TOUCHES){
					touchPosition[touch.fingerId] = touch.position;
					isTouchDown[touch.fingerId] = touch.phase == TouchPhase.Began;
					isTouchMoved[touch.fingerId] = touch.phase == TouchPhase.Moved;
					isTouchUp[touch.fingerId] = touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled;
				}
			}
		}
	}
}
