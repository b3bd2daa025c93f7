// A stand-in for the Unity engine (not the engine): colliders.
namespace UnityEngine{
	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
	}
}
