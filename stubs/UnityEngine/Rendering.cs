// A stand-in for the Unity engine (not the engine): meshes, materials, renderers, text and the camera.
// Nothing is drawn; bounds are worked out from the meshes and text as Unity would place them.
using System.Linq;

namespace UnityEngine{
	public class Mesh : Object {
		Vector3[] vertices_;
		Vector2[] uv_;
		int[] triangles_;

		// The arrays are copied in and out, as in Unity.
		public Vector3[] vertices {
			get { return (Vector3[])vertices_?.Clone(); }
			set { vertices_ = (Vector3[])value?.Clone(); }
		}

		public Vector2[] uv {
			get { return (Vector2[])uv_?.Clone(); }
			set { uv_ = (Vector2[])value?.Clone(); }
		}

		public int[] triangles {
			get { return (int[])triangles_?.Clone(); }
			set { triangles_ = (int[])value?.Clone(); }
		}
	}

	public class MeshFilter : Component {
		Mesh mesh_;
		bool ownMesh;

		/// <summary>
		/// The filter's own copy on the first read after it is set, as in Unity.
		/// </summary>
		public Mesh mesh {
			get {
				if(!ownMesh && mesh_ != null){
					mesh_ = new Mesh{vertices = mesh_.vertices, uv = mesh_.uv, triangles = mesh_.triangles};
					ownMesh = true;
				}
				return mesh_;
			}
			set {
				mesh_ = value;
				ownMesh = false;
			}
		}
	}

	public class Material : Object {
		public Color color = new Color(1, 1, 1, 1);

		public Material(){
		}

		public Material(Material source){
			color = source.color;
		}
	}

	public class Font : Object {
	}

	public struct Bounds {
		public Vector3 min, max;

		public Vector3 size {
			get { return max - min; }
		}

		public Vector3 center {
			get { return (min + max) * 0.5f; }
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public bool castShadows, receiveShadows;
		Material material_;
		bool ownMaterial;

		/// <summary>
		/// The renderer's own copy on the first read after it is set, as in Unity, so that changing it
		/// changes no other renderer.
		/// </summary>
		public Material material {
			get {
				if(!ownMaterial && material_ != null){
					material_ = new Material(material_);
					ownMaterial = true;
				}
				return material_;
			}
			set {
				material_ = value;
				ownMaterial = false;
			}
		}

		protected virtual Mesh Mesh {
			get { return GetComponent<MeshFilter>()?.mesh; }
		}

		/// <summary>
		/// The world box of the mesh, or of the TextMesh's lines, on this object.
		/// </summary>
		public Bounds bounds {
			get {
				TextMesh text = GetComponent<TextMesh>();
				Vector3[] points = Mesh != null ? Mesh.vertices : text != null ? text.Corners() : new Vector3[1];
				Bounds b = new Bounds{min = transform.TransformPoint(points[0])};
				b.max = b.min;
				foreach(Vector3 p in points){
					b.min = Vector3.Min(b.min, transform.TransformPoint(p));
					b.max = Vector3.Max(b.max, transform.TransformPoint(p));
				}
				return b;
			}
		}
	}

	public class MeshRenderer : Renderer {
	}

	public class SkinnedMeshRenderer : Renderer {
		public Mesh sharedMesh;

		protected override Mesh Mesh {
			get { return sharedMesh; }
		}
	}

	public enum TextAlignment {Left, Center, Right}

	public enum TextAnchor {UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight}

	/// <summary>
	/// Each character is taken as characterSize wide and each line as characterSize high.
	/// </summary>
	public class TextMesh : Component {
		public string text = "";
		public Font font;
		public float characterSize = 1;
		public TextAlignment alignment;
		public TextAnchor anchor;
		public bool richText = true;

		internal Vector3[] Corners(){
			string[] lines = text.Split('\n');
			Vector3 half = new Vector3(lines.Max(l => l.Length) * characterSize, lines.Length * characterSize, 0) * 0.5f;
			// The anchor is the point of the box that lies on the object's position.
			int a = (int)anchor;
			Vector3 center = new Vector3((1 - a % 3) * half.x, (a / 3 - 1) * half.y, 0);
			return new Vector3[]{center - half, center + half};
		}
	}

	/// <summary>
	/// Orthographic, looking along +z; the host sets the screen size in pixels.
	/// </summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public int pixelWidth = 800, pixelHeight = 600;

		public float aspect {
			get { return (float)pixelWidth / pixelHeight; }
		}

		public Vector3 ScreenToWorldPoint(Vector3 p){
			float height = 2 * orthographicSize;
			return transform.position + new Vector3((p.x / pixelWidth - 0.5f) * height * aspect, (p.y / pixelHeight - 0.5f) * height, p.z);
		}

		public Ray ScreenPointToRay(Vector3 p){
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
		}
	}
}
