/*
 * Scrolls content vertically with the on-screen joystick, but only when vertical input outweighs
 * horizontal. While an "AnswerPanel" object exists it moves the item; otherwise it moves the empty
 * holder, unless a loss or win panel is showing.
 */
using UnityEngine;
using CnControls;

namespace Assets.Scripts
{
    static class ScrollingItems
    {
        public static void AddScrolling(GameObject empty, GameObject item)
        {
            // Comparing squares compares the sizes of the two inputs whatever their sign. For
            // example, vertical -0.6 and horizontal 0.5 give 0.36 > 0.25, so the content scrolls
            // down.
            if (CnInputManager.GetAxis("Vertical") * CnInputManager.GetAxis("Vertical") >
               CnInputManager.GetAxis("Horizontal") * CnInputManager.GetAxis("Horizontal")) //если попиксельное нажатие по вертикали больше по горизонтали
            {

                float vertical = CnInputManager.GetAxis("Vertical");
                if (GameObject.Find("AnswerPanel") != null) //при показе правильных ответов
                {
                    item.transform.position = new Vector2(Screen.width / 2, item.transform.position.y + vertical);
                }
                
                if (GameObject.Find("AnswerPanel") == null && GameObject.Find("LossPanel") == null && GameObject.Find("Win") == null) 
                {
                    empty.transform.position = new Vector2(Screen.width / 2, empty.transform.position.y + vertical);
                }
            }
        }
    }
}
