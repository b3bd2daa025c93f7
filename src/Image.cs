using UnityEngine;

namespace mygui{
	/// <summary>
	/// Fits the nine-patch mesh that MyGUI builds (a 4x4 grid of vertices, row by row from the lower
	/// left) to a control's world size, so that its border keeps its look. Outer lines and UVs stay.
	/// </summary>
	public class Image {

		/// <summary>
		/// Width of the border as a share of the unit mesh and of the atlas rectangle.
		/// </summary>
		public static float BORDER = 0.1f;

		/// <summary>
		/// The border keeps BORDER in world units whatever the width and height.
		/// </summary>
		public static void ScaleNinePatchVertices(Mesh mesh, float width, float height){
			MoveInnerLines(mesh, 0.5f - BORDER / width, 0.5f - BORDER / height);
		}

		/// <summary>
		/// Only the inner columns move, so the two ends keep their proportions as the control grows
		/// wider; the rows stay where MyGUI put them.
		/// </summary>
		public static void ScaleTwoPatchVertices(Mesh mesh, float width, float height){
			MoveInnerLines(mesh, 0.5f - BORDER * height / width, 0.5f - BORDER);
		}

		static void MoveInnerLines(Mesh mesh, float innerX, float innerY){
			float[] columns = {-0.5f, -innerX, innerX, 0.5f};
			float[] rows = {-0.5f, -innerY, innerY, 0.5f};
			Vector3[] vertices = mesh.vertices;
			for(int i = 0; i < vertices.Length; i++){
				vertices[i] = new Vector3(columns[i % 4], rows[i / 4], vertices[i].z);
			}
			mesh.vertices = vertices;
		}
	}
}
