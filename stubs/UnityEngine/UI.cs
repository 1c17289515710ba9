// Stand-in for the Unity engine's UI, scene and event modules (UnityEngine.UI,
// UnityEngine.SceneManagement, UnityEngine.EventSystems): what a label, picture, slider and button
// hold, and scene loads through the stand-in's player loop. Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    // The value is kept between minValue and maxValue; each change of it calls onValueChanged.
    public class Slider : Behaviour
    {
        public class SliderEvent
        {
            List<Action<float>> listeners = new List<Action<float>>();

            public void AddListener(Action<float> call)
            {
                listeners.Add(call);
            }

            public void Invoke(float value)
            {
                foreach (Action<float> call in listeners)
                    call(value);
            }
        }

        public SliderEvent onValueChanged = new SliderEvent();
        float min;
        float max = 1f;
        float current;

        public float minValue
        {
            get { return min; }
            set { min = value; this.value = current; }
        }

        public float maxValue
        {
            get { return max; }
            set { max = value; this.value = current; }
        }

        public float value
        {
            get { return current; }
            set
            {
                float before = current;
                current = Math.Min(Math.Max(value, min), max);
                if (current != before)
                    onValueChanged.Invoke(current);
            }
        }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent
        {
            List<Action> listeners = new List<Action>();

            public void AddListener(Action call)
            {
                listeners.Add(call);
            }
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    // A scene load replaces the objects of the scene before at the end of the frame; what a scene
    // holds is built by what the host registered under its name.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            EngineLoop.RequestScene(sceneName);
        }

        public static void LoadSceneAsync(string sceneName)
        {
            EngineLoop.RequestScene(sceneName);
        }
    }
}

namespace UnityEngine.EventSystems
{
    // No UI is drawn here, so no pointer is ever over it.
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();

        public bool IsPointerOverGameObject()
        {
            return false;
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            return false;
        }
    }
}
