/*
 * Declares the callback delegate types and the GUIObject interface, which exposes an object's GUI
 * type, a settable default size, touch handling and sound playback.
 */
using UnityEngine;

namespace mygui{
public delegate void TouchDelegate();
public delegate void TouchDelegateInt(int i);
public delegate void TextInputDelegate(string t);
public delegate void PlaySoundDelegate(int i);
public delegate void GameDelegate();
public delegate void DropdownDelegate(int id);
public delegate void CheckboxDelegate(MyGUI.GUIState selectState);


public interface GUIObject{

	MyGUI.GUIObjectType Type{
		get;
	}
	
	Vector3 DefaultSize {
		get;
		set;
	}
	
	void TouchEvent(GUIEvent e);
	void PlaySound();	
}

}
