/*
 * Groups radio buttons so that selecting one through SetRadioButton turns the previous one Off and
 * the new one On. A touch-down plays the button's sound and selects the button whose GameObject
 * name parses as its index. The selected index is then passed to the value delegate once the press
 * animation raises its event.
 */
using System.Collections.Generic;
using UnityEngine;

namespace mygui
{
    public class RadioBox
    {
        private MyGUI myGUI;
        private int selectedID;
        private TouchDelegateInt valueDelegate;
        /// <summary>
        /// Maps the index used in button names to the ID given to MyGUI.RadioButton. Selecting an
        /// index that was never added throws KeyNotFoundException.
        /// </summary>
        private Dictionary<int, int> radioButtons = new Dictionary<int, int>();

        public RadioBox(MyGUI myGUI_, TouchDelegateInt valueDelegate_)
        {
            myGUI = myGUI_;
            valueDelegate = valueDelegate_;
            selectedID = -1;
        }

        public void TouchRadioButton(GUIEvent e)
        {
            if (e.type == MyGUI.GUIEventType.TouchDown)
            {
                e.guiObject.PlaySound();
                // int.Parse throws FormatException when the touched object's name is not an
                // integer.
                SetRadioButton(int.Parse(e.gameObject.name));

                MyGUI.PlayButtonInOutAnimation(e, ToAnimationEvent);
            }
        }

        public void SetRadioButton(int selectedID_)
        {
            if (selectedID_ != selectedID)
            {
                // -1 means nothing is selected yet, so the first selection has no button to turn
                // Off.
                if (selectedID != -1)
                    myGUI.RadioButton(radioButtons[selectedID]).SetState(MyGUI.GUIState.Off);

                selectedID = selectedID_;

                myGUI.RadioButton(radioButtons[selectedID]).SetState(MyGUI.GUIState.On);
            }
        }


        private void ToAnimationEvent(GUIAnimationEvent e)
        {
            valueDelegate(selectedID);
        }

        public void AddRadioButton(int index, int radioButtonID)
        {
            radioButtons.Add(index, radioButtonID);
        }
    }
}
