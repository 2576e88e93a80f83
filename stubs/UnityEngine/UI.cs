// A stand-in for the Unity engine's UI and event system, written for this project from what src/
// calls.
using System;
using System.Linq;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    /// <summary>
    /// onClick is the click target that the editor would set; the host calls it.
    /// </summary>
    public class Button : Behaviour
    {
        public bool interactable = true;
        public Action onClick;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        /// <summary>
        /// Set by the host while a UI button is being clicked.
        /// </summary>
        public bool pointerOverUI;

        public static EventSystem current => Engine.components.OfType<EventSystem>().FirstOrDefault();

        public bool IsPointerOverGameObject() => pointerOverUI;
    }
}
