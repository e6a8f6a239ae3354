// Stand-in for the Unity engine (not Unity itself): animation, effects, sound, materials and text, as plain state.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1;

        /// <summary>
        /// Play does nothing in this stub, whereas Unity's Play starts the named animator state.
        /// </summary>
        public void Play(string stateName) { }
        public void StopPlayback() { }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;

        /// <summary>
        /// Does nothing in this stub, whereas Unity's Play starts the particle system emitting.
        /// </summary>
        public void Play(bool withChildren = true) { }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        // An enabled source logs the clip it starts.
        public void Play()
        {
            if (enabled) Engine.Log("Play " + (clip == null ? "" : clip.name));
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Vector2 mainTextureOffset;

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out float value) ? value : 0; }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public static class RenderSettings
    {
        public static Material skybox = new Material();
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    // Editor drawing: nothing is drawn here.
    public static class Gizmos
    {
        public static void DrawCube(Vector3 center, Vector3 size) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }
}
