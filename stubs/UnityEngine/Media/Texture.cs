// Stand-in for UnityEngine textures, sprites, materials and ScreenCapture (Unity is not available here):
// real RGBA32 pixels in memory, PNG encode/decode through the BigGustave package; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using BigGustave;

namespace UnityEngine
{
    public enum TextureFormat { RGBA32 = 4 }

    public abstract class Texture : Object
    {
        public abstract int width { get; }
        public abstract int height { get; }
    }

    // Pixels are stored row by row starting at the bottom row, the order Get/SetPixels32 use.
    public class Texture2D : Texture
    {
        int w, h;
        internal Color32[] pixels;

        public override int width => w;
        public override int height => h;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            if (width <= 0 || height <= 0) throw new ArgumentException($"Texture2D: invalid size {width}x{height}");
            Replace(width, height, new Color32[width * height]);
        }

        internal void Replace(int width, int height, Color32[] px) { w = width; h = height; pixels = px; }

        public Color32[] GetPixels32() => (Color32[])pixels.Clone();

        public void SetPixels32(Color32[] colors)
        {
            if (colors == null || colors.Length < w * h)
                throw new ArgumentException("SetPixels32 called with invalid number of pixels in the array");
            Array.Copy(colors, pixels, w * h);
        }

        // Coordinates outside the texture repeat (Unity's default wrap mode).
        int Index(int x, int y) => ((y % h) + h) % h * w + ((x % w) + w) % w;
        public Color GetPixel(int x, int y) => pixels[Index(x, y)];
        public void SetPixel(int x, int y, Color color) => pixels[Index(x, y)] = color;

        // Uploading to the GPU: there is none, the pixels above are the texture.
        public void Apply() { }
    }

    public static class ImageConversion
    {
        public static byte[] EncodeToPNG(this Texture2D tex) => EncodePng(tex.pixels, tex.width, tex.height);

        // PNG only (the project saves and loads its drawings as PNG). False, texture unchanged, if data is not a PNG.
        public static bool LoadImage(this Texture2D tex, byte[] data)
        {
            try
            {
                Png png = Png.Open(data);
                int w = png.Width, h = png.Height;
                var px = new Color32[w * h];
                for (int y = 0; y < h; y++)
                    for (int x = 0; x < w; x++)
                    {
                        Pixel p = png.GetPixel(x, h - 1 - y); // PNG rows run top to bottom
                        px[y * w + x] = new Color32(p.R, p.G, p.B, p.A);
                    }
                tex.Replace(w, h, px);
                return true;
            }
            catch (Exception) { return false; }
        }

        internal static byte[] EncodePng(Color32[] px, int w, int h)
        {
            var bytes = new byte[w * h * 4];
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    Color32 c = px[(h - 1 - y) * w + x];
                    int i = (y * w + x) * 4;
                    bytes[i] = c.r; bytes[i + 1] = c.g; bytes[i + 2] = c.b; bytes[i + 3] = c.a;
                }
            // Despite its name, FromBgra32Pixels takes the bytes in R,G,B,A order (checked by decoding).
            return PngBuilder.FromBgra32Pixels(bytes, w, h, true).Save();
        }
    }

    public sealed class Sprite : Object
    {
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; } // in pixels from the rect's bottom-left corner

        // pivot is given normalized (0..1 of the rect), as in Unity.
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
        {
            if (texture == null) throw new ArgumentNullException(nameof(texture));
            return new Sprite
            {
                rect = rect,
                pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
            };
        }
    }

    // Only held and assigned by the project (e.g. a LineRenderer's pen colour); the host creates them with new Material().
    public class Material : Object { }

    public static class ScreenCapture
    {
        static readonly List<string> pending = new List<string>();
        static bool hooked;

        // Like Unity, the file is written later, during the next frame, not during this call.
        // The renderer is a stand-in, so the picture is an opaque black screen of Screen.width x Screen.height.
        public static void CaptureScreenshot(string filename)
        {
            if (!hooked)
            {
                hooked = true;
                Engine.FrameHooks += WritePending;
                Engine.ResetHooks += pending.Clear;
            }
            pending.Add(filename);
        }

        static void WritePending()
        {
            if (pending.Count == 0) return;
            int w = Screen.width, h = Screen.height;
            var px = new Color32[w * h];
            Array.Fill(px, new Color32(0, 0, 0, 255));
            byte[] png = ImageConversion.EncodePng(px, w, h);
            foreach (string path in pending.ToArray())
            {
                try { File.WriteAllBytes(path, png); }
                catch (Exception e) { Debug.LogError("ScreenCapture: could not write " + path + ": " + e.Message); }
            }
            pending.Clear();
        }
    }
}
