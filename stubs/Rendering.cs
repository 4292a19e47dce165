// Engine stand-in: camera, renderers, art assets, lights, terrain, particles, screen and device.
// There is no renderer: what would be drawn is the text of Engine.Show; assets are blank placeholders.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Stands in for Unity's camera, renderers, textures, lights, terrain, particles and device
    /// queries, with no drawing. A renderer counts as visible when its position lies in front of
    /// the main camera within its far distance; there is no frustum or bounds test. Screen reports
    /// a fixed 800 by 480 whatever the window.
    /// </summary>
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float far { get; set; } = 1000f;
        public float[] layerCullDistances { get; set; } = new float[32];

        /// <summary>
        /// The camera on the object tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                // Unlike Unity, which returns the first enabled camera tagged MainCamera, this
                // takes the first tagged object and does not check that its camera is enabled.
                GameObject go = GameObject.FindWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            float aspect = (float)Screen.width / Screen.height;
            Vector3 local = new Vector3((2f * position.x / Screen.width - 1f) * tan * aspect, (2f * position.y / Screen.height - 1f) * tan, 1f);
            return new Ray(transform.position, transform.rotation * local.normalized);
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public Material material { get; set; }
        public bool isVisible { get; private set; }

        /// <summary>
        /// Visible while in front of the main camera within its far distance; a change is sent as
        /// OnBecameVisible or OnBecameInvisible to the renderer's object.
        /// </summary>
        internal static void CheckVisibility()
        {
            Camera cam = Camera.main;
            foreach (Renderer r in Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.GetComponents<Renderer>()).ToArray())
            {
                bool visible = false;
                if (r.enabled && cam != null)
                {
                    Vector3 toward = r.transform.position - cam.transform.position;
                    visible = Vector3.Dot(toward, cam.transform.forward) > 0f && toward.magnitude <= cam.far;
                }
                if (visible == r.isVisible)
                    continue;
                r.isVisible = visible;
                r.SendMessage(visible ? "OnBecameVisible" : "OnBecameInvisible", null, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
    }

    public class Texture : Object
    {
    }

    public enum TextureFormat
    {
        RGB24,
        RGBA32
    }

    /// <summary>
    /// Pixels in memory; ReadPixels reads the blank screen (black), EncodeToPNG makes a real PNG.
    /// </summary>
    public class Texture2D : Texture
    {
        public int width { get; private set; }
        public int height { get; private set; }
        private readonly byte[] pixels;

        public Texture2D(int width, int height, TextureFormat format = TextureFormat.RGBA32, bool mipChain = true)
        {
            this.width = width;
            this.height = height;
            // Keeps three bytes per pixel whatever the format, so EncodeToPNG always writes an RGB
            // image. ReadPixels ignores its arguments and only clears to black, where Unity copies
            // from the active render target.
            pixels = new byte[width * height * 3];
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
            Array.Clear(pixels, 0, pixels.Length);
        }

        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            MemoryStream raw = new MemoryStream();
            using (ZLibStream zlib = new ZLibStream(raw, CompressionLevel.Optimal, true))
            {
                for (int y = height - 1; y >= 0; y--)
                {
                    zlib.WriteByte(0);
                    zlib.Write(pixels, y * width * 3, width * 3);
                }
            }
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            byte[] header = new byte[13];
            BigEndian(header, 0, (uint)width);
            BigEndian(header, 4, (uint)height);
            header[8] = 8;
            header[9] = 2;
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] length = new byte[4];
            BigEndian(length, 0, (uint)data.Length);
            png.Write(length);
            byte[] body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            png.Write(body);
            byte[] crc = new byte[4];
            BigEndian(crc, 0, Crc(body));
            png.Write(crc);
        }

        static uint Crc(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            return ~crc;
        }

        static void BigEndian(byte[] buffer, int at, uint value)
        {
            buffer[at] = (byte)(value >> 24);
            buffer[at + 1] = (byte)(value >> 16);
            buffer[at + 2] = (byte)(value >> 8);
            buffer[at + 3] = (byte)value;
        }
    }

    public class Sprite : Object
    {
    }

    public enum LightShadows
    {
        None,
        Hard,
        Soft
    }

    public class Light : Behaviour
    {
        public LightShadows shadows { get; set; } = LightShadows.Soft;
    }

    public class SplatPrototype
    {
        public Texture2D texture { get; set; }
    }

    public class TerrainData : Object
    {
        public SplatPrototype[] splatPrototypes { get; set; } = new SplatPrototype[0];
    }

    public class Terrain : Behaviour
    {
        public TerrainData terrainData { get; set; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public static class Screen
    {
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
    }

    public static class QualitySettings
    {
        private static int level = 1;

        public static int GetQualityLevel()
        {
            return level;
        }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true)
        {
            level = index;
        }
    }

    /// <summary>
    /// The machine's memory, unless the setting GAME_MEMORY_MB stands in for a smaller device.
    /// </summary>
    public static class SystemInfo
    {
        public static int systemMemorySize
        {
            get
            {
                string setting = Environment.GetEnvironmentVariable("GAME_MEMORY_MB");
                return string.IsNullOrEmpty(setting)
                    ? (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024))
                    : int.Parse(setting);
            }
        }

        public static int graphicsMemorySize { get { return 512; } }
        public static bool supportsShadows { get { return true; } }
    }
}
