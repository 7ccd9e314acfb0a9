// Stand-in for Unity's rendering (Renderer, Material, Texture, Camera, Terrain): nothing is drawn;
// the host sets what is visible.
using System;

namespace UnityEngine
{
    /// <summary>A blank placeholder with a name.</summary>
    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>Set by the host.</summary>
        public bool isVisible = true;
        public Material material = new Material();
    }

    public class Camera : Behaviour
    {
        public static Camera main;
        public float fieldOfView = 60f;

        /// <summary>(0,0) bottom left to (1,1) top right; z is the depth in front of the camera.</summary>
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var v = transform.rotation.Inverse * (p - transform.position);
            float h = MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * v.z;
            float w = h * Screen.width / Screen.height;
            return new Vector3(0.5f + 0.5f * v.x / w, 0.5f + 0.5f * v.y / h, v.z);
        }
    }

    /// <summary>Heights on a square grid centred on the object, bilinear between the points.</summary>
    public class Terrain : Component
    {
        public static Terrain activeTerrain;
        public float[,] heights = new float[1, 1];
        public float size = 1f;

        public float SampleHeight(Vector3 p)
        {
            int n = heights.GetLength(0) - 1;
            if (n == 0) return heights[0, 0];
            float gx = Math.Clamp((p.x - transform.position.x) / size + n / 2f, 0, n);
            float gz = Math.Clamp((p.z - transform.position.z) / size + n / 2f, 0, n);
            int i = Math.Min((int)gx, n - 1), j = Math.Min((int)gz, n - 1);
            float fx = gx - i, fz = gz - j;
            return heights[i, j] * (1 - fx) * (1 - fz) + heights[i + 1, j] * fx * (1 - fz)
                 + heights[i, j + 1] * (1 - fx) * fz + heights[i + 1, j + 1] * fx * fz;
        }
    }
}
