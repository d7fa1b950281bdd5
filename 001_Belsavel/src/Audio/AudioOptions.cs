/*
 * Holds two float settings, a delay and a start time, with no behavior of its own.
 */
using UnityEngine;

namespace Belsavel.Audio
{
    public class AudioOptions
    {
        public float delay;
        public float startTime;
    }
}
