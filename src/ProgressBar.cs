/*
 * Builds a bar from a back and a fore transform parented under this object, and fills it by
 * stretching the fore along x. SetBar and the renderer methods use the transforms that Initialize
 * stores, so Initialize must run first.
 */
using UnityEngine;

namespace mygui
{
    public class ProgressBar : MonoBehaviour 
    {
        public int id = -1;
        private Transform back;
        private Transform fore;

        private void Awake()
        {
            id = gameObject.GetInstanceID();
        }

        public void Initialize(MyGUI mG, Vector3 size, Transform back_, Transform fore_)
        {
            back = back_;
            fore = fore_;

            // Positions are set in world space before parenting, and setting Transform.parent
            // keeps those world positions. The back sits one unit lower on z than the fore.
            back.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 1);
            back.parent = transform;

            fore.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            fore.parent = transform;

            transform.localScale = size;
        }

        public void SetScale(float scale)
        {
            transform.localScale = new Vector3(scale, scale, scale);
        }

        public Vector3 GetSize()
        {
            return new Vector3(transform.lossyScale.x, transform.lossyScale.y, 1);
        }

        public void SetBar(float amount)
        {
            fore.localScale = new Vector3(amount, 1, 1);
            // The fore is centred so that its left edge stays on the back's left edge. With a back
            // local x scale of 1 and an amount of 0.4, the centre is -0.5 + 0.2 = -0.3, so the
            // fore spans -0.5 to -0.1.
            fore.localPosition = new Vector3(-back.localScale.x / 2 + amount / 2, 0, 0);
        }

        public void DisableRenderer()
        {
            back.renderer.enabled = false;
            fore.renderer.enabled = false;
        }

        public void EnableRenderer()
        {
            back.renderer.enabled = true;
            fore.renderer.enabled = true;
        }
    }
}
