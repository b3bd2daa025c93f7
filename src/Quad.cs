/*
 * Reports a rendered quad's world-space size and corner points from the bounds of the renderer it
 * fetches in Awake.
 */
using UnityEngine;

namespace mygui
{
    public class Quad : MonoBehaviour
    {
        public Renderer myRenderer;

        private void Awake()
        {
            myRenderer = GetComponent<Renderer>();
        }

        public Vector3 GetSize()
        {
            // Depth is reported as 1 whatever the bounds' z extent.
            return new Vector3(myRenderer.bounds.size.x, myRenderer.bounds.size.y, 1);
        }

        public Vector3 GetBottomLeft()
        {
            return new Vector3(myRenderer.bounds.min.x, myRenderer.bounds.min.y, myRenderer.bounds.min.z);
        }

        public Vector3 GetTopRight()
        {
            // The top corners take bounds.min.z instead of max.z, so every corner returned lies on
            // one z plane.
            return new Vector3(myRenderer.bounds.max.x, myRenderer.bounds.max.y, myRenderer.bounds.min.z);
        }

        public Vector3 GetTopLeft()
        {
            return new Vector3(myRenderer.bounds.min.x, myRenderer.bounds.max.y, myRenderer.bounds.min.z);
        }

        public Vector3 GetCenter()
        {
            return myRenderer.bounds.center;
        }
    }
}
