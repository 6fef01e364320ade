/*
 * Wraps a 32-bit unsigned integer in a struct named after C's size type.
 */
namespace FFmpeg.AutoGen
{
    public struct size_t
    {
        public uint value;
    }
}
