using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
    /// <summary>
    /// Touch area: a drag sets the axes to its offset from the pressed point over MovementRange,
    /// clamped to -1..1, and letting go sets them back to 0.
    /// </summary>
    public class SimpleJoystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
    {
        public float MovementRange = 50f;
        public ControlMovementDirection JoystickMoveAxis = ControlMovementDirection.Both;

        protected VirtualAxis HorizintalAxis = new VirtualAxis("Horizontal");
        protected VirtualAxis VerticalAxis = new VirtualAxis("Vertical");
        private Vector2 _pressPoint;

        private void OnEnable()
        {
            CnInputManager.RegisterVirtualAxis(HorizintalAxis);
            CnInputManager.RegisterVirtualAxis(VerticalAxis);
        }

        private void OnDisable()
        {
            CnInputManager.UnregisterVirtualAxis(HorizintalAxis);
            CnInputManager.UnregisterVirtualAxis(VerticalAxis);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            _pressPoint = eventData.position;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            var offset = (eventData.position - _pressPoint) / MovementRange;
            if ((JoystickMoveAxis & ControlMovementDirection.Horizontal) != 0)
            {
                HorizintalAxis.Value = Mathf.Clamp(offset.x, -1f, 1f);
            }
            if ((JoystickMoveAxis & ControlMovementDirection.Vertical) != 0)
            {
                VerticalAxis.Value = Mathf.Clamp(offset.y, -1f, 1f);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            HorizintalAxis.Value = 0f;
            VerticalAxis.Value = 0f;
        }
    }
}
