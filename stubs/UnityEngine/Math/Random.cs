// Stand-in for the Unity engine: Random, the engine's xorshift128 generator behind a settable seed.
namespace UnityEngine
{
    public static class Random
    {
        private static uint s_X, s_Y, s_Z, s_W;
        private static int s_Seed;

        static Random()
        {
            InitState(System.Environment.TickCount);
        }

        public static void InitState(int seed)
        {
            s_Seed = seed;
            s_X = (uint)seed;
            s_Y = s_X * 1812433253u + 1u;
            s_Z = s_Y * 1812433253u + 1u;
            s_W = s_Z * 1812433253u + 1u;
        }

        public static int seed
        {
            get { return s_Seed; }
            set { InitState(value); }
        }

        private static uint Next()
        {
            uint t = s_X ^ (s_X << 11);
            s_X = s_Y; s_Y = s_Z; s_Z = s_W;
            return s_W = s_W ^ (s_W >> 19) ^ t ^ (t >> 8);
        }

        // A float in [0, 1], both ends included, as in the engine.
        public static float value { get { return (Next() & 0x7FFFFFu) / 8388607f; } }

        public static float Range(float min, float max) { return min + (max - min) * value; }

        // min included, max excluded; returns min when they are equal.
        public static int Range(int min, int max)
        {
            if (min == max)
                return min;
            if (min > max)
                return max + (int)(Next() % (uint)(min - max)) + 1;
            return min + (int)(Next() % (uint)((long)max - min));
        }
    }
}
