// A plain stand-in for Unity's lights, cameras, materials and textures (UnityEngine), written from this
// project's calls. Nothing is rendered: the values are kept, and what a renderer would do is logged.
using System;
using System.Collections.Generic;
using System.IO;
using StbImageWriteSharp;

namespace UnityEngine
{
    public class Light : Behaviour
    {
        public float intensity = 1f;
        public Color color = Color.white;
        public float spotAngle = 30f;
        public float innerSpotAngle;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        public Rect pixelRect => new Rect(0f, 0f, pixelWidth, pixelHeight);

        // A perspective camera filling the window: fieldOfView is the vertical angle.
        public Ray ScreenPointToRay(Vector3 position)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            float x = (position.x / pixelWidth * 2f - 1f) * tan * pixelWidth / pixelHeight;
            float y = (position.y / pixelHeight * 2f - 1f) * tan;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1f));
        }
    }

    // Each renderer takes its own copy of its material the first time the material is asked for.
    public class Renderer : Component
    {
        public Material sharedMaterial;
        bool hasOwnMaterial;

        public Material material
        {
            get
            {
                if (!hasOwnMaterial)
                {
                    sharedMaterial = new Material(sharedMaterial);
                    hasOwnMaterial = true;
                }
                return sharedMaterial;
            }
            set
            {
                sharedMaterial = value;
                hasOwnMaterial = false;
            }
        }

        internal override void ResetCopy()
        {
            hasOwnMaterial = false;
        }
    }

    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name + " (Instance)";
            colors = new Dictionary<string, Color>(source.colors);
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public Color color
        {
            get => GetColor("_BaseColor");
            set => SetColor("_BaseColor", value);
        }

        public Color GetColor(string propertyName) => colors.GetValueOrDefault(propertyName);

        public void SetColor(string propertyName, Color value)
        {
            colors[propertyName] = value;
        }

        public Texture GetTexture(string propertyName) => textures.GetValueOrDefault(propertyName);

        public void SetTexture(string propertyName, Texture value)
        {
            textures[propertyName] = value;
        }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public enum TextureFormat
    {
        RGB24,
        RGBA32
    }

    // Pixels are kept bottom row first, as in Unity.
    public class Texture2D : Texture
    {
        Color[] pixels;
        TextureFormat format;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
            pixels = new Color[width * height];
        }

        public Color GetPixel(int x, int y) => pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)];

        public void SetPixel(int x, int y, Color color)
        {
            pixels[y * width + x] = color;
        }

        // There is no rendered frame to read: the pixels stay as they are.
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            Debug.Log("ReadPixels: no rendered frame to read");
        }

        /// <summary>
        /// Does nothing here; in Unity it uploads the set pixels to the GPU.
        /// </summary>
        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            int channels = format == TextureFormat.RGB24 ? 3 : 4;
            var data = new byte[width * height * channels];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Color pixel = pixels[(height - 1 - y) * width + x];
                    float[] values = { pixel.r, pixel.g, pixel.b, pixel.a };
                    for (int c = 0; c < channels; c++)
                    {
                        data[(y * width + x) * channels + c] = (byte)Math.Round(Mathf.Clamp01(values[c]) * 255f);
                    }
                }
            }
            using var stream = new MemoryStream();
            new ImageWriter().WritePng(data, width, height, channels == 3 ? ColorComponents.RedGreenBlue : ColorComponents.RedGreenBlueAlpha, stream);
            return stream.ToArray();
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;

        /// <summary>
        /// The rect and pivot are ignored here; Unity cuts the sprite from that rectangle of the
        /// texture and sets its pivot there.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, name = texture.name };
    }
}
