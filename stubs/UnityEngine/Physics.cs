// A stand-in for the Unity engine (not the engine): colliders and the ray cast that finds them.
namespace UnityEngine{
	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one;
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin_, Vector3 direction_){
			origin = origin_;
			direction = direction_;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics {
		/// <summary>
		/// The nearest enabled box collider on a layer in the mask. Rays run along +z, as the stand-in's
		/// camera casts them.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask){
			hitInfo = new RaycastHit{distance = maxDistance};
			foreach(BoxCollider box in Object.FindObjectsOfType<BoxCollider>()){
				Vector3 half = Vector3.Scale(box.size, box.transform.lossyScale) * 0.5f;
				Vector3 min = Vector3.Min(box.transform.position - half, box.transform.position + half);
				Vector3 max = Vector3.Max(box.transform.position - half, box.transform.position + half);
				float distance = System.Math.Max(0, min.z - ray.origin.z);
				if(box.enabled && (layerMask & 1 << box.gameObject.layer) != 0 && ray.origin.x >= min.x && ray.origin.x <= max.x
					&& ray.origin.y >= min.y && ray.origin.y <= max.y && max.z >= ray.origin.z && distance < hitInfo.distance){
					hitInfo = new RaycastHit{collider = box, point = ray.origin + ray.direction * distance, distance = distance};
				}
			}
			return hitInfo.collider != null;
		}
	}
}
