// Stand-in for the Unity engine (UnityEngine): the small value types, input, time, logging and the
// components the scripts use. There is no renderer, no sound and no device here.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity
        {
            // This stub's Quaternion has no components, so identity is only the default value;
            // Unity's identity is the rotation (0, 0, 0, 1).
            get { return new Quaternion(); }
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public Rect(Vector2 position, Vector2 size) : this(position.x, position.y, size.x, size.y)
        {
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b) : this(r, g, b, 1f)
        {
        }

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Mathf
    {
        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Min(float a, float b)
        {
            return Math.Min(a, b);
        }

        public static float Clamp(float value, float min, float max)
        {
            return Math.Min(Math.Max(value, min), max);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        // The upper bound is left out.
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        // Both bounds are included.
        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        /// <summary>
        /// A plain writable field here that stays 0 until something assigns it, unlike Unity's
        /// read-only property filled by the engine each frame.
        /// </summary>
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine(exception);
        }
    }

    public enum SystemLanguage
    {
        Chinese,
        ChineseSimplified,
        ChineseTraditional,
        English,
        Japanese,
        Unknown
    }

    public static class Application
    {
        // No browser or store here: the address is printed.
        public static void OpenURL(string url)
        {
            Console.WriteLine("[open url] " + url);
        }

        // Read from the machine's culture.
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo culture = CultureInfo.CurrentUICulture;
                if (culture.TwoLetterISOLanguageName == "zh")
                    return culture.Name.Contains("Hant") || culture.Name.EndsWith("TW") || culture.Name.EndsWith("HK") || culture.Name.EndsWith("MO") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                if (culture.TwoLetterISOLanguageName == "ja")
                    return SystemLanguage.Japanese;
                if (culture.TwoLetterISOLanguageName == "en")
                    return SystemLanguage.English;
                return SystemLanguage.Unknown;
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 in this stub, while Unity reports the real screen or window size.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public enum KeyCode
    {
        Mouse0
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended
    }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
    }

    // There is no touch screen here: the host presses, moves and lets go of the mouse.
    public static class Input
    {
        public static Vector3 mousePosition;
        static bool pressed;
        static bool released;

        public static int touchCount
        {
            // Always 0 in this stub, unlike Unity, which counts the fingers on a touch screen.
            get { return 0; }
        }

        public static Touch GetTouch(int index)
        {
            return new Touch();
        }

        public static bool GetMouseButtonDown(int button)
        {
            // The button number is ignored, as the key is in GetKeyDown and GetKeyUp, and each
            // reports the one pressed or released flag; Unity tracks every button and key
            // separately.
            return pressed;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed;
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return released;
        }

        // The stand-in's own: what the host's mouse does in the coming frame.
        public static void Press(Vector3 position)
        {
            mousePosition = position;
            pressed = true;
        }

        public static void Release()
        {
            released = true;
        }

        internal static void EndFrame()
        {
            pressed = false;
            released = false;
        }
    }

    public class Texture
    {
        public int width = 1;
        public int height = 1;
    }

    public class Texture2D : Texture
    {
    }

    public class Sprite
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite();
        }
    }

    public static class Resources
    {
        // The art is missing: every path gives a blank placeholder.
        public static Texture2D Load(string path)
        {
            return new Texture2D();
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    // Nothing is drawn here.
    public class CanvasRenderer : Component
    {
        public void SetTexture(Texture texture)
        {
        }
    }

    public class AudioClip
    {
    }

    public class AudioSource : Behaviour
    {
        public bool mute;

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public struct AnimatorStateInfo
    {
    }

    public class StateMachineBehaviour
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public class Animator : Behaviour
    {
        // The stand-in's own: the behaviour on the state that a trigger plays, as the animator
        // controller would hold it. Its OnStateExit runs once the one-shot has played (next frame).
        public Dictionary<string, StateMachineBehaviour> states = new Dictionary<string, StateMachineBehaviour>();
        public Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetTrigger(string name)
        {
            StateMachineBehaviour behaviour;
            if (states.TryGetValue(name, out behaviour))
                EngineLoop.AtNextFrame(() => behaviour.OnStateExit(this, new AnimatorStateInfo(), 0));
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }
    }
}
