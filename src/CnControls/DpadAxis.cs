using UnityEngine;

namespace CnControls
{
    /// <summary>
    /// One pressable region of a Dpad: a press sets its axis to AxisMultiplier until the pointer
    /// that pressed it is released.
    /// </summary>
    public class DpadAxis : MonoBehaviour
    {
        public string AxisName;
        public float AxisMultiplier;

        private VirtualAxis _virtualAxis;
        private int? _pointerId;

        public RectTransform RectTransform
        {
            get { return GetComponent<RectTransform>(); }
        }

        private void OnEnable()
        {
            _virtualAxis = new VirtualAxis(AxisName);
            CnInputManager.RegisterVirtualAxis(_virtualAxis);
        }

        private void OnDisable()
        {
            CnInputManager.UnregisterVirtualAxis(_virtualAxis);
        }

        public void Press(Vector2 screenPoint, Camera eventCamera, int pointerId)
        {
            _virtualAxis.Value = AxisMultiplier;
            _pointerId = pointerId;
        }

        public void TryRelease(int pointerId)
        {
            if (_pointerId == pointerId)
            {
                _virtualAxis.Value = 0f;
                _pointerId = null;
            }
        }
    }
}
