// Stand-in for UnityEngine's built-in components: Camera, colliders, renderers, particles, Animator and Animation, with their state kept and nothing drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    /// <summary>An orthographic mapping between world and screen: the camera's position is the screen's centre, orthographicSize world units span half the height.</summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// Unlike Unity, which gives null when no enabled camera is tagged MainCamera, this falls
        /// back to the first enabled camera.
        /// </summary>
        public static Camera main => allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? allCameras.FirstOrDefault();
        public static Camera current => main;
        public static Camera[] allCameras => Object.FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray();
        public float fieldOfView { get; set; } = 60;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; }
        /// <summary>
        /// Cameras start orthographic here, while a new Unity camera is perspective.
        /// </summary>
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 1;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000;
        public float aspect => (float)Screen.width / Screen.height;
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        float UnitsPerPixel => orthographicSize * 2 / Screen.height;
        /// <summary>
        /// The mapping is orthographic whatever orthographic says, and rect is ignored; Unity
        /// projects in perspective when the flag is off.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var local = transform.InverseTransformPoint(p);
            return new Vector3(local.x / UnitsPerPixel + Screen.width / 2f, local.y / UnitsPerPixel + Screen.height / 2f, local.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s) =>
            transform.TransformPoint(new Vector3((s.x - Screen.width / 2f) * UnitsPerPixel, (s.y - Screen.height / 2f) * UnitsPerPixel, s.z));
        public Vector3 WorldToViewportPoint(Vector3 p) { var s = WorldToScreenPoint(p); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
        public Vector3 ViewportToWorldPoint(Vector3 v) => ScreenToWorldPoint(new Vector3(v.x * Screen.width, v.y * Screen.height, v.z));
        public Ray ScreenPointToRay(Vector3 s) => new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), transform.forward);
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        /// <summary>
        /// Unity gives each collider's real extent; here a collider without an override,
        /// SphereCollider included, has empty bounds at its position.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }
    public class BoxCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] Vector3 m_Size = Vector3.one;
        public Vector3 center { get => m_Center; set => m_Center = value; }
        public Vector3 size { get => m_Size; set => m_Size = value; }
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale));
    }
    public class SphereCollider : Collider { public float radius { get; set; } = 0.5f; }
    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { public Vector2 size { get; set; } = Vector2.one; public Vector2 offset { get; set; } }
    public class Rigidbody : Component { public bool isKinematic { get; set; } public bool useGravity { get; set; } }

    public class Renderer : Component
    {
        Material[] mats = { new Material() };
        public bool enabled { get; set; } = true;
        public bool isVisible => enabled && gameObject.activeInHierarchy;
        /// <summary>
        /// Unity's material getter makes a copy for this renderer; here material and sharedMaterial
        /// return the same shared object.
        /// </summary>
        public Material material { get => mats[0]; set => mats = new[] { value }; }
        public Material sharedMaterial { get => mats[0]; set => mats = new[] { value }; }
        public Material[] materials { get => mats; set => mats = value; }
        public Material[] sharedMaterials { get => mats; set => mats = value; }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        public int positionCount { get => points.Length; set => Array.Resize(ref points, value); }
        public void SetVertexCount(int count) => positionCount = count;
        public void SetPosition(int index, Vector3 p) => points[index] = p;
        public Vector3 GetPosition(int index) => points[index];
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        public float startWidth { get; set; } = 1;
        public float endWidth { get; set; } = 1;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public bool useWorldSpace { get; set; } = true;
    }

    /// <summary>Particles are not simulated: the system keeps its settings and whether it plays.</summary>
    public class ParticleSystem : Component
    {
        public float startSize { get; set; } = 1;
        public float startSpeed { get; set; } = 5;
        public float startLifetime { get; set; } = 5;
        public Color startColor { get; set; } = Color.white;
        public float duration { get; set; } = 5;
        public bool loop { get; set; } = true;
        public float playbackSpeed { get; set; } = 1;
        public bool isPlaying { get; private set; }
        public bool isStopped => !isPlaying;
        public void Play() => Play(true);
        public void Play(bool withChildren) { isPlaying = true; if (withChildren) foreach (var p in Children()) p.isPlaying = true; }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren) { isPlaying = false; if (withChildren) foreach (var p in Children()) p.isPlaying = false; }
        /// <summary>
        /// Pausing only clears isPlaying, so isStopped turns true, whereas Unity reports a paused
        /// system as not stopped.
        /// </summary>
        public void Pause() { isPlaying = false; }
        public void Clear() { }
        public void Simulate(float t) { }
        IEnumerable<ParticleSystem> Children() => GetComponentsInChildren<ParticleSystem>(true).Where(p => p != this);
    }

    public struct AnimatorStateInfo
    {
        internal string stateName;
        internal float length;
        public float normalizedTime { get; internal set; }
        public bool IsName(string name) => stateName == name;
        public float length_ => length;
    }

    /// <summary>No animation data: a played state runs for one second of game time, and parameters are kept.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        string state = "";
        float startedAt;
        public float speed { get; set; } = 1;
        public bool applyRootMotion { get; set; }
        public void Play(string stateName) => Play(stateName, -1, 0);
        public void Play(string stateName, int layer) => Play(stateName, layer, 0);
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; startedAt = Time.time - normalizedTime; }
        /// <summary>
        /// The switch is immediate, with no blend over duration.
        /// </summary>
        public void CrossFade(string stateName, float duration) => Play(stateName);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) =>
            new AnimatorStateInfo { stateName = state, length = 1, normalizedTime = (Time.time - startedAt) * speed };
        public void SetInteger(string name, int v) => parameters[name] = v;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) ? (int)v : 0;
        public void SetFloat(string name, float v) => parameters[name] = v;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) ? (float)v : 0;
        public void SetBool(string name, bool v) => parameters[name] = v;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        /// <summary>
        /// A trigger stays set until ResetTrigger; Unity clears it when a transition consumes it.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters.Remove(name);
    }

    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public class AnimationClip : Object { public float length { get; set; } = 1; public WrapMode wrapMode { get; set; } }
    public class AnimationState { public string name; public float speed = 1; public float time; public float length = 1; public WrapMode wrapMode; public AnimationClip clip; }

    public class Animation : Behaviour, System.Collections.IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;
        float startedAt;
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState { name = name };
        /// <summary>
        /// Playback ends after length / speed whatever the wrap mode, while Unity keeps a looping
        /// clip playing.
        /// </summary>
        public bool isPlaying => playing != null && Time.time - startedAt < this[playing].length / Math.Max(this[playing].speed, 1e-3f);
        public bool IsPlaying(string name) => playing == name && isPlaying;
        public bool Play() => Play(clip != null ? clip.name : "");
        public bool Play(string name) { playing = name; startedAt = Time.time; return true; }
        public bool Play(PlayMode mode) => Play();
        public void CrossFade(string name) => Play(name);
        public void Stop() { playing = null; }
        public void Stop(string name) { if (playing == name) playing = null; }
        public void Sample() { }
        public void AddClip(AnimationClip c, string name) { this[name].clip = c; this[name].length = c.length; }
        public System.Collections.IEnumerator GetEnumerator() => states.Values.GetEnumerator();
    }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name { get; internal set; } public bool isLoaded { get; internal set; } }

    /// <summary>Scenes are not part of the stand-in: loading and unloading keep only the name.</summary>
    public static class SceneManager
    {
        static string active = "";
        public static Scene GetActiveScene() => new Scene { name = active, isLoaded = true };
        public static void LoadScene(string name) { active = name; }
        public static bool UnloadScene(string name) { if (active == name) active = ""; return true; }
    }
}
