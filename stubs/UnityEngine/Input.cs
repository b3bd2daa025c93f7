// A stand-in for the Unity engine (not the engine): the touches of this frame, set by the host.
namespace UnityEngine{
	public enum TouchPhase {Began, Moved, Ended, Canceled}

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
	}
}
