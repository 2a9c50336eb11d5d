// Stand-in for Unity's built-in components and assets the game uses: Animator (records states and
// parameters; clips don't run), audio (records what played), renderers, materials, textures,
// sprites, cameras and particles (no rendering).
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        public readonly List<string> Played = new List<string>();
        internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public bool applyRootMotion { get; set; }
        public string CurrentState { get { return Played.Count > 0 ? Played[Played.Count - 1] : null; } }
        public void Play(string state) { Played.Add(state); }
        /// <summary>
        /// This stub ignores the layer and normalized time. Unity uses them to pick the layer and
        /// the point in the state to start from.
        /// </summary>
        public void Play(string state, int layer) { Play(state); }
        public void Play(string state, int layer, float normalizedTime) { Play(state); }
        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out var v) && v is bool b && b; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out var v) && v is float f ? f : 0f; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public readonly List<AudioClip> Played = new List<AudioClip>();
        public AudioClip clip { get; set; }
        public void Play() { Played.Add(clip); }
        public void PlayOneShot(AudioClip c) { Played.Add(c); }
        public void PlayOneShot(AudioClip c, float volumeScale) { Played.Add(c); }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Texture : Object { }
    public class Texture2D : Texture
    {
        public int width { get; set; }
        public int height { get; set; }
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    // Here a Sprite is also a Texture, so that a placeholder answers either cast of Resources.Load.
    public class Sprite : Texture2D
    {
        public Texture2D texture { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, name = texture == null ? "" : texture.name };
        }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot); }
    }


    public class Material : Object
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public void SetTexture(string property, Texture t) { textures[property] = t; }
        public Texture GetTexture(string property) { return textures.TryGetValue(property, out var t) ? t : null; }
        /// <summary>
        /// This stub ignores the property name, so any SetColor changes color. In Unity, color
        /// reads only the main color property, _Color.
        /// </summary>
        public void SetColor(string property, Color c) { color = c; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        Material[] mats = { new Material() };
        public Material material { get { return mats[0]; } set { mats[0] = value; } }
        public Material[] materials { get { return mats; } set { mats = value; } }
        public int sortingLayerID { get; set; }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }
    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// This stub answers with the first active object tagged MainCamera, and gives null if that
        /// object has no Camera. Unity returns the first enabled camera with that tag.
        /// </summary>
        public static Camera main { get { var go = GameObject.FindGameObjectWithTag("MainCamera"); return go ? go.GetComponent<Camera>() : null; } }
        public float orthographicSize { get; set; } = 5f;
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
    }
}
