namespace Belsavel.Core
{
    /// <summary>
    /// Reads and sets flag bits in an int of flags.
    /// </summary>
    public static class BitManipulationUtils
    {
        public static bool GetBitValueForFlag(int flags, uint flag)
        {
            return ((uint)flags & flag) != 0;
        }

        public static int SetBitValueForFlag(int flags, uint flag, bool value)
        {
            return value ? (int)((uint)flags | flag) : (int)((uint)flags & ~flag);
        }
    }
}
