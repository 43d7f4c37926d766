// Stand-in for the Unity engine: time, logging, the camera, sound, particles, colliders, assets and
// the attributes the scripts use.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Set by Engine.Step.
    /// </summary>
    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }

        public static int frameCount { get; internal set; }
    }

    /// <summary>
    /// Writes to the console; errors and warnings go to the error stream and never throw.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// A perspective camera with a fixed field of view and pixel size.
    /// </summary>
    public class Camera : Component
    {
        public float fieldOfView = 60f;

        public int pixelWidth = 1920;

        public int pixelHeight = 1080;

        /// <summary>
        /// The camera of the first active object tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                return GameObject.scene.Where(o => o.activeInHierarchy && o.CompareTag("MainCamera"))
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
            }
        }

        /// <summary>
        /// Pixels from the bottom-left corner; z is the depth in front of the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Quaternion r = this.transform.rotation;
            Vector3 local = new Quaternion(-r.x, -r.y, -r.z, r.w) * (position - this.transform.position);
            float focal = this.pixelHeight / 2f / (float)Math.Tan(this.fieldOfView * Math.PI / 360.0);
            return new Vector3(this.pixelWidth / 2f + local.x / local.z * focal, this.pixelHeight / 2f + local.y / local.z * focal, local.z);
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays nothing aloud: Play marks the clip as playing.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;

        public float pitch = 1f;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            this.isPlaying = this.clip != null;
        }
    }

    public class ParticleSystem : Component
    {
        public EmissionModule emission
        {
            get { return new EmissionModule(); }
        }

        public struct EmissionModule
        {
        }
    }

    public class Collider : Component
    {
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
