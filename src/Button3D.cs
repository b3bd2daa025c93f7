/*
 * Makes a 3D button from a mesh prefab: Initialize clones the prefab under this object and sizes
 * the child named "Mesh" to fit it, and Select plays a sound and then calls the stored delegate.
 * Awake must find "Mesh" and Initialize must run before Select, Hide, Show or GetSize.
 */
using UnityEngine;

namespace mygui
{
	public class Button3D : MonoBehaviour, Focussable
	{
		Transform mesh;
		Transform mesh3D;
		Renderer myRenderer;
		SkinnedMeshRenderer mySkinnedMeshRenderer;
		MyGUI myGUI;
		public TouchDelegate touchDelegate;

		public int id = -1;

		
		void Awake ()
		{		
			mesh = transform.FindChild("Mesh");
			id = gameObject.GetInstanceID();
		}
		
		public void Initialize (MyGUI mG, TouchDelegate tD , Vector3 scale, GameObject meshPrefab)
		{			
			myGUI = mG;
			touchDelegate = tD;
			transform.localScale = scale;

			mesh3D = ((GameObject)Instantiate(meshPrefab)).transform;
			mesh3D.parent = transform;
			mesh3D.localPosition = Vector3.zero;
			mesh3D.localScale = Vector3.one;

			mySkinnedMeshRenderer = mesh3D.GetComponentInChildren<SkinnedMeshRenderer>();
			// Bounds are in world space, so they are mapped back into this object's local space,
			// after its scale was set above, then padded by 10%; for example, a scale of 2 and a
			// 4-unit-wide mesh gives a local width of 2.2.
			mesh.localScale = transform.InverseTransformVector(mySkinnedMeshRenderer.bounds.size)*1.1f;
			myRenderer = GetComponentInChildren<Renderer>();
		}
		
		public void Select ()
		{
			myGUI.PlaySound(42);
			touchDelegate();
		}
		
		public Vector3 GetSize ()
		{
			// Depth is fixed at 1, whatever the renderer's real depth.
			return new Vector3(myRenderer.bounds.size.x, myRenderer.bounds.size.y, 1);
		}			
		
		public bool IsBlocking ()
		{
			return true;
		}
		
		public bool IsSameAs (GameObject gO)
		{
			return gO == gameObject;
		}
		
		public void LostFocus ()
		{
			myGUI.DeleteGUIInFocus();
		}
		
		public void Hide ()
		{
			myRenderer.enabled = false;
			mySkinnedMeshRenderer.enabled = false;
			mesh.collider.enabled = false;
		}
		
		public void Show ()
		{
			myRenderer.enabled = true;
			mySkinnedMeshRenderer.enabled = true;
			mesh.collider.enabled = true;
		}
	}
}
