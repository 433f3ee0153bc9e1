// Stands in for the Unity engine, which can't be had here: its UI, events and pointer events.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    /// <summary>What is typed shows in its textComponent.</summary>
    public class InputField : Behaviour
    {
        string value = "";
        public Text textComponent;
        public TouchScreenKeyboardType keyboardType;

        public string text
        {
            get => value;
            set => textComponent.text = this.value = value;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        /// <summary>What a listener throws is printed, and the others still run.</summary>
        public void Invoke()
        {
            foreach (var call in calls.ToArray())
                try
                {
                    call();
                }
                catch (Exception e)
                {
                    PlayerLoop.Log(e);
                }
        }

        /// <summary>The calls of a copied object: those on the original's own parts go to the copy's.</summary>
        internal UnityEvent CopyFor(Dictionary<Object, Object> copies)
        {
            var copy = new UnityEvent();
            foreach (var call in calls)
                copy.AddListener(call.Target is Object target && copies.TryGetValue(target, out var own)
                    ? (UnityAction)call.Method.CreateDelegate(typeof(UnityAction), own)
                    : call);
            return copy;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public int pointerId;
        public Camera pressEventCamera;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }
}
