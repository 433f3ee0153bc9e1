/*
 * Reshapes the joystick's drag output by passing each axis's magnitude through a curve and
 * restoring its sign.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
    public class SensitiveJoystick : SimpleJoystick
    {

        public AnimationCurve SensitivityCurve = new AnimationCurve(new Keyframe(0f, 0f, 1f, 1f), new Keyframe(1f, 1f, 1f, 1f));

        public override void OnDrag(PointerEventData eventData)
        {
            base.OnDrag(eventData);
            var horizontalSign = Mathf.Sign(HorizintalAxis.Value);
            var verticalSign = Mathf.Sign(VerticalAxis.Value);
            // If the curve maps 0.5 to 0.25, a value of -0.5 becomes -0.25; the default curve is
            // the identity on 0 to 1.
            HorizintalAxis.Value = horizontalSign * SensitivityCurve.Evaluate(horizontalSign * HorizintalAxis.Value);
            VerticalAxis.Value = verticalSign * SensitivityCurve.Evaluate(verticalSign * VerticalAxis.Value);
        }

    }
}
