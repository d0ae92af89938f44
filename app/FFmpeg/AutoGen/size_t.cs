/*
 * Wraps one 32-bit unsigned value in a sequential struct for native interop.
 */
using System.Runtime.InteropServices;
namespace FFmpeg.AutoGen
{
    [StructLayout(LayoutKind.Sequential)]
    public struct size_t
    {
        public uint value;
    }
}
