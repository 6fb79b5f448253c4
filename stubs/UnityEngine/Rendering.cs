// Stand-in for the Unity engine: cameras, renderers, materials, shaders, meshes and textures. Nothing is drawn;
// they hold the values the scripts set.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        [SerializeField] float fov = 60f;

        public float fieldOfView { get { return fov; } set { fov = value; } }

        /// <summary>A ray from the camera's position along its forward (z) axis.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position, new Vector3(0f, 0f, 1f));
        }
    }

    public class Renderer : Component
    {
        [SerializeField] Material shared;

        /// <summary>This renderer's own material, made on first use.</summary>
        public Material material
        {
            get
            {
                if (ReferenceEquals(shared, null)) shared = new Material();
                return shared;
            }
        }

        /// <summary>The material set so far, or null.</summary>
        public Material sharedMaterial { get { return shared; } }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
        internal Material() { }

        public int renderQueue { get; set; }
        public Shader shader { get; set; }
    }

    public class Shader : Object
    {
        Shader() { }

        /// <summary>A shader object carrying the name asked for.</summary>
        public static Shader Find(string name)
        {
            return new Shader { name = name };
        }
    }

    public sealed class Mesh : Object
    {
        public Mesh() { }

        public Vector3[] vertices { get; set; }
        public Vector2[] uv { get; set; }
        public int[] triangles { get; set; }
    }

    public sealed class MeshFilter : Component
    {
        [SerializeField] Mesh meshValue;

        public Mesh mesh { get { return meshValue; } set { meshValue = value; } }
    }

    public class Texture : Object
    {
    }
}
