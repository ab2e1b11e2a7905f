// Stand-in for the Unity engine's built-in components (not the engine's code): Animator,
// ParticleSystem, Renderer, SpriteRenderer, Material, Camera, Canvas, AI.NavMeshAgent, Physics
// with colliders, TextAnchor. Nothing is drawn; each keeps the state its callers read back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor { }

    public struct AnimatorStateInfo
    {
        internal AnimatorStateInfo(float fLength, float fNormalizedTime)
        {
            length = fLength;
            normalizedTime = fNormalizedTime;
        }

        public float length { get; }
        public float normalizedTime { get; }
        public bool loop { get { return false; } }
    }

    public struct AnimatorClipInfo
    {
        public AnimationClip clip { get; internal set; }
    }

    // Each state plays one clip named after it ("Default" for the default state); each lasts one
    // second and does not loop. Time advances with the frames while the object is active; a
    // cross-fade leaves the old state current until the fade is over. As in the engine, an animator
    // that comes back after being inactive starts over from its default state, unless a state was
    // asked for in the meantime.
    public class Animator : Behaviour
    {
        const float STATE_LENGTH = 1.0f;

        string m_strState;
        float m_fTime;
        string m_strNext;
        float m_fNextTime;
        float m_fFadeTime;
        bool m_bStopped;
        bool m_bAsked;
        float m_fLastFrame = float.NegativeInfinity;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        // Without a time, a state that is already current goes on and another starts from 0.
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            if (normalizedTime == float.NegativeInfinity)
            {
                normalizedTime = stateName == m_strState && m_strNext == null ? m_fTime / STATE_LENGTH : 0.0f;
            }
            m_strState = stateName;
            m_fTime = normalizedTime * STATE_LENGTH;
            m_strNext = null;
            m_bStopped = false;
            m_bAsked = true;
        }

        public void CrossFade(string stateName, float normalizedTransitionDuration)
        {
            m_strNext = stateName;
            m_fNextTime = 0.0f;
            m_fFadeTime = normalizedTransitionDuration * STATE_LENGTH;
            m_bStopped = false;
            m_bAsked = true;
        }

        public void Stop() { m_bStopped = true; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(STATE_LENGTH, m_fTime / STATE_LENGTH);
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return new[] { new AnimatorClipInfo { clip = new AnimationClip { name = m_strState ?? "Default" } } };
        }

        void Update()
        {
            if (Time.time - m_fLastFrame > Time.deltaTime * 1.5f && !m_bAsked)
            {
                m_strState = null;
                m_fTime = 0.0f;
                m_strNext = null;
                m_bStopped = false;
            }
            m_fLastFrame = Time.time;
            m_bAsked = false;
            if (m_bStopped)
            {
                return;
            }

            m_fTime += Time.deltaTime;
            if (m_strNext != null)
            {
                m_fNextTime += Time.deltaTime;
                if (m_fNextTime >= m_fFadeTime)
                {
                    m_strState = m_strNext;
                    m_fTime = m_fNextTime;
                    m_strNext = null;
                }
            }
        }
    }

    // Plays on awake and loops by default, as in the engine; a system that does not loop stops by
    // itself after its duration (the engine's default of five seconds).
    public class ParticleSystem : Component
    {
        const float DURATION = 5.0f;

        bool m_bLoop = true;
        bool m_bPlaying = true;
        float m_fTime;

        public struct MainModule
        {
            readonly ParticleSystem m_system;
            internal MainModule(ParticleSystem system) { m_system = system; }
            public bool loop { get { return m_system.m_bLoop; } set { m_system.m_bLoop = value; } }
        }

        public MainModule main { get { return new MainModule(this); } }
        public bool isPlaying { get { return m_bPlaying; } }

        public void Play()
        {
            if (!m_bPlaying)
            {
                m_bPlaying = true;
                m_fTime = 0.0f;
            }
        }

        public void Stop() { m_bPlaying = false; }

        void Update()
        {
            if (!m_bPlaying || m_bLoop)
            {
                return;
            }
            m_fTime += Time.deltaTime;
            m_bPlaying = m_fTime < DURATION;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> m_dOffsets = new Dictionary<string, Vector2>();

        public Vector2 mainTextureOffset
        {
            get { Vector2 v; m_dOffsets.TryGetValue("_MainTex", out v); return v; }
            set { SetTextureOffset("_MainTex", value); }
        }

        public void SetTextureOffset(string name, Vector2 value) { m_dOffsets[name] = value; }
    }

    public class Renderer : Component
    {
        Material m_material;

        // The first read gives the renderer a material of its own.
        public Material material { get { return m_material ?? (m_material = new Material()); } set { m_material = value; } }
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public bool flipX { get; set; }
        public bool flipY { get; set; }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
    }

    // A pinhole camera looking down its local +z: perspective by fieldOfView or orthographic by
    // orthographicSize, over a screen of pixelWidth x pixelHeight (settable in the stand-in).
    public class Camera : Behaviour
    {
        const float NEAR_CLIP = 0.3f;
        static readonly List<Camera> s_lCameras = new List<Camera>();

        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5.0f;
        public float fieldOfView { get; set; } = 60.0f;
        public int pixelWidth { get; set; } = 1280;
        public int pixelHeight { get; set; } = 720;

        // The first live, enabled camera tagged MainCamera, or else the first live, enabled one.
        public static Camera main
        {
            get
            {
                s_lCameras.RemoveAll(c => c == null);
                Camera first = null;
                foreach (Camera c in s_lCameras)
                {
                    if (!c.enabled || !c.gameObject.activeInHierarchy) continue;
                    if (c.gameObject.tag == "MainCamera") return c;
                    if (first == null) first = c;
                }
                return first;
            }
        }

        void Awake() { s_lCameras.Add(this); }

        // Half the view's height at depth z in front of the camera.
        float HalfHeight(float z) { return orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); }
        float Aspect() { return (float)pixelWidth / pixelHeight; }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = HalfHeight(v.z);
            return new Vector3((v.x / (h * Aspect()) + 1) * 0.5f * pixelWidth, (v.y / h + 1) * 0.5f * pixelHeight, v.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = HalfHeight(position.z);
            Vector3 v = new Vector3((position.x / pixelWidth * 2 - 1) * h * Aspect(), (position.y / pixelHeight * 2 - 1) * h, position.z);
            return transform.rotation * v + transform.position;
        }

        // Starts on the near clip plane.
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 vNear = ScreenToWorldPoint(new Vector3(position.x, position.y, NEAR_CLIP));
            Vector3 vFar = ScreenToWorldPoint(new Vector3(position.x, position.y, NEAR_CLIP + 1));
            return new Ray(vNear, (vFar - vNear).normalized);
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public abstract class Collider : Component
    {
        internal static readonly List<Collider> s_lColliders = new List<Collider>();

        void Awake() { s_lColliders.Add(this); }

        // Distance along the ray to where it enters the collider, or -1 when it misses.
        internal abstract float Hit(Ray ray);
    }

    public static class Physics
    {
        // The nearest live collider on an active object that the ray meets.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float fBest = float.MaxValue;
            Collider.s_lColliders.RemoveAll(c => c == null);
            foreach (Collider c in Collider.s_lColliders)
            {
                if (!c.gameObject.activeInHierarchy) continue;
                float t = c.Hit(ray);
                if (t < 0.0f || t >= fBest) continue;
                fBest = t;
                hitInfo = new RaycastHit { collider = c };
            }
            return hitInfo.collider != null;
        }
    }
}

namespace UnityEngine.AI
{
    // There is no navigation mesh here: the agent walks straight to its destination at the
    // engine's default speed of 3.5 units a second.
    public class NavMeshAgent : Behaviour
    {
        const float SPEED = 3.5f;

        bool m_bMoving;
        Vector3 m_vDestination;

        public bool SetDestination(Vector3 target)
        {
            m_vDestination = target;
            m_bMoving = true;
            return true;
        }

        void Update()
        {
            if (m_bMoving)
            {
                transform.position = Vector3.MoveTowards(transform.position, m_vDestination, SPEED * Time.deltaTime);
            }
        }
    }
}
