// Stand-in for VacuumShaders' Texture Resize Pro plugin: a real bilinear resize of the pixels into
// a new texture of the given size.
using UnityEngine;

namespace VacuumShaders.TextureExtensions
{
    public static class TextureResizePro
    {
        public static void ResizePro(Texture2D srcTexture, int width, int height, out Texture2D dstTexture, bool mipmap = true)
        {
            dstTexture = new Texture2D(width, height, TextureFormat.RGBA32, mipmap);
            var src = srcTexture.GetPixels();
            int sw = srcTexture.width, sh = srcTexture.height;
            var dst = new Color[width * height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    float fx = Mathf.Clamp((x + 0.5f) * sw / width - 0.5f, 0, sw - 1);
                    float fy = Mathf.Clamp((y + 0.5f) * sh / height - 0.5f, 0, sh - 1);
                    int x0 = (int)fx, y0 = (int)fy, x1 = System.Math.Min(x0 + 1, sw - 1), y1 = System.Math.Min(y0 + 1, sh - 1);
                    float tx = fx - x0, ty = fy - y0;
                    dst[y * width + x] = Mix(Mix(src[y0 * sw + x0], src[y0 * sw + x1], tx), Mix(src[y1 * sw + x0], src[y1 * sw + x1], tx), ty);
                }
            dstTexture.SetPixels(dst);
            dstTexture.Apply();
        }

        static Color Mix(Color a, Color b, float t) =>
            new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
    }
}
