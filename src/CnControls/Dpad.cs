/*
 * Routes pointer presses on a d-pad to its axes: a press goes to each axis whose rectangle
 * contains the screen point, and a release is offered to every axis with the pointer id.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace CnControls
{
    public class Dpad : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public DpadAxis[] DpadAxis;

        public Camera CurrentEventCamera { get; set; }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Keeps the last known camera when the event carries none, for both the rectangle test
            // and the axis press.
            CurrentEventCamera = (eventData.pressEventCamera ?? CurrentEventCamera);
            foreach (var dpadAxis in DpadAxis)
            {
                if (RectTransformUtility.RectangleContainsScreenPoint(
                    dpadAxis.RectTransform,
                    eventData.position,
                    CurrentEventCamera))
                {
                    dpadAxis.Press(eventData.position, CurrentEventCamera, eventData.pointerId);
                }
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            foreach (var dpadAxis in DpadAxis)
            {
                dpadAxis.TryRelease(eventData.pointerId);
            }
        }

    }
}
