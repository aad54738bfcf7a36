// Stand-in for the Unity engine's UI, events, event system, scene manager and ads namespaces
// (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems, UnityEngine.SceneManagement,
// UnityEngine.Advertisements): only what the scripts and the example call.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in calls.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        /// <summary>From 0 to 1; a new value fires onValueChanged.</summary>
        public float value
        {
            get => current;
            set
            {
                value = Mathf.Clamp(value, 0f, 1f);
                if (value == current) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    using UnityEngine.Events;

    /// <summary>Carries the pointer-down and pointer-up events of a held button.</summary>
    public class EventTrigger : Behaviour
    {
        public UnityEvent pointerDown = new UnityEvent();
        public UnityEvent pointerUp = new UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene switches at the start of the next frame.</summary>
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);

        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.LoadAsync(sceneName);
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Empty placeholder: MainMenuUI names this namespace in a using line and calls nothing in it.</summary>
    class Placeholder { }
}
