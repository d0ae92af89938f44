// Stand-in for the Unity build of ZXing.Net (zxing.unity.dll), whose BarcodeReader reads Unity
// Color32 pixels; it hands on to ZXing.Net's BarcodeReaderGeneric, which does the decoding.
using UnityEngine;

namespace ZXing
{
    public class BarcodeReader : BarcodeReaderGeneric
    {
        public Result Decode(Color32[] rawColor32, int width, int height)
        {
            var rgba = new byte[rawColor32.Length * 4];
            for (int i = 0; i < rawColor32.Length; i++)
            {
                rgba[i * 4] = rawColor32[i].r;
                rgba[i * 4 + 1] = rawColor32[i].g;
                rgba[i * 4 + 2] = rawColor32[i].b;
                rgba[i * 4 + 3] = rawColor32[i].a;
            }
            return Decode(rgba, width, height, RGBLuminanceSource.BitmapFormat.RGBA32);
        }
    }
}
