// Stand-in for the Unity engine's UI, events, pointer events, Input System and TextMesh Pro: only
// the members the scripts call.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;

        /// <summary>
        /// A material that was never set reads null in this stub, unlike Unity's Image, which then
        /// returns its default material.
        /// </summary>
        public Material material;

        public float fillAmount = 1f;
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            this.listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in this.listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        private int pressedFrame = -1;

        public event Action<CallbackContext> performed;

        public bool WasPressedThisFrame()
        {
            return this.pressedFrame == Time.frameCount;
        }

        /// <summary>
        /// In place of a device: presses the action in the current frame and calls its performed
        /// listeners.
        /// </summary>
        public void Press()
        {
            this.pressedFrame = Time.frameCount;
            this.performed?.Invoke(new CallbackContext(this));
        }

        public struct CallbackContext
        {
            public CallbackContext(InputAction action)
            {
                this.action = action;
            }

            public InputAction action { get; }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text;
    }
}
