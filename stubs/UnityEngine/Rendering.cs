// Part of the stand-in for the Unity engine: cameras, lights, renderers, materials, shaders,
// fonts and particle systems as plain holders of their settings. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        internal int m_CullingMask = -1;
        internal float m_FieldOfView = 60f;

        // The first enabled camera of an active object tagged "MainCamera" or named "Main Camera".
        public static Camera main
        {
            get
            {
                foreach (Camera cam in Object.FindObjectsOfType<Camera>())
                {
                    // Unity's Camera.main looks at the MainCamera tag only, so the name test here
                    // is extra.
                    if (cam.m_Enabled && (cam.m_GameObject.m_Tag == "MainCamera" || cam.m_GameObject.m_Name == "Main Camera")) return cam;
                }
                return null;
            }
        }

        public int cullingMask
        {
            get { return m_CullingMask; }
            set { m_CullingMask = value; }
        }

        public float fieldOfView
        {
            get { return m_FieldOfView; }
            set { m_FieldOfView = value; }
        }

        // No projection here: points pass through unchanged.
        public Vector3 WorldToScreenPoint(Vector3 position) { return position; }

        /// <summary>
        /// Returns the point unchanged. Unity maps screen pixels and a z depth in front of the
        /// camera to a world point.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public sealed class Light : Behaviour
    {
        internal float m_Intensity = 1f;
        internal Color m_Color = Color.white;

        public float intensity
        {
            get { return m_Intensity; }
            set { m_Intensity = value; }
        }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();

        // A placeholder shader of that name (the same one for the same name).
        public static Shader Find(string name)
        {
            Shader shader;
            // Never returns null. Any name gets a placeholder, whereas Unity returns null for a
            // shader name it cannot find.
            if (!s_Shaders.TryGetValue(name, out shader))
            {
                shader = new Shader();
                shader.m_Name = name;
                s_Shaders[name] = shader;
            }
            return shader;
        }
    }

    public class Material : Object
    {
        internal Shader m_Shader;
        internal int m_RenderQueue = -1;
        internal Dictionary<string, float> m_Floats = new Dictionary<string, float>();
        internal Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        Material()
        {
        }

        public Material(Shader shader)
        {
            m_Shader = shader;
            m_Name = "";
        }

        public Material(Material source)
        {
            m_Shader = source.m_Shader;
            m_RenderQueue = source.m_RenderQueue;
            m_Floats = new Dictionary<string, float>(source.m_Floats);
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
            m_Name = source.m_Name;
        }

        public Shader shader
        {
            get { return m_Shader; }
            set { m_Shader = value; }
        }

        // -1 means the shader's own queue, 2000 (geometry) for these placeholder shaders.
        public int renderQueue
        {
            get { return m_RenderQueue < 0 ? 2000 : m_RenderQueue; }
            set { m_RenderQueue = value; }
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetFloat(string name, float value) { m_Floats[name] = value; }

        public void SetColor(string name, Color value) { m_Colors[name] = value; }

        internal Color GetColor(string name)
        {
            Color v;
            return m_Colors.TryGetValue(name, out v) ? v : Color.white;
        }
    }

    public class Renderer : Component
    {
        internal bool m_Enabled = true;
        internal Material m_SharedMaterial;
        [System.NonSerialized] internal Material m_OwnMaterial;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        public Material sharedMaterial
        {
            get { return m_SharedMaterial; }
            set
            {
                m_SharedMaterial = value;
                m_OwnMaterial = null;
            }
        }

        // Reading it gives the renderer its own copy of the shared material, as the engine does.
        public Material material
        {
            get
            {
                if (m_OwnMaterial == null)
                {
                    m_OwnMaterial = m_SharedMaterial != null ? new Material(m_SharedMaterial) : new Material(Shader.Find("Standard"));
                    m_OwnMaterial.m_Name = (m_SharedMaterial != null ? m_SharedMaterial.m_Name : "Default-Material") + " (Instance)";
                    m_SharedMaterial = m_OwnMaterial;
                }
                return m_OwnMaterial;
            }
            set
            {
                m_SharedMaterial = value;
                m_OwnMaterial = value;
            }
        }
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public sealed class Font : Object
    {
    }

    public sealed class ParticleSystem : Component
    {
        internal float m_StartSize = 1f;

        [System.Obsolete("startSize property is deprecated. Use main.startSize instead.")]
        public float startSize
        {
            get { return m_StartSize; }
            set { m_StartSize = value; }
        }

        /// <summary>
        /// Both methods have empty bodies. In Unity, Play starts the system emitting and Clear
        /// removes its live particles.
        /// </summary>
        public void Play() { }

        public void Clear() { }
    }
}
