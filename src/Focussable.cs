/*
 * Contract for elements that lose focus, may block, and match a GameObject.
 */
using UnityEngine;

namespace mygui{
	public interface Focussable {
	
		void LostFocus();
		bool IsBlocking();
		bool IsSameAs(GameObject gO);
	}

}
