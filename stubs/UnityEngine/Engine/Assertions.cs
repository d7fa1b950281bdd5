// Stand-in for the Unity engine: exceptions the engine defines, and UnityEngine.Assertions.
using System;

namespace UnityEngine
{
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException() { }
        public MissingReferenceException(string message) : base(message) { }
    }

    public class MissingComponentException : Exception
    {
        public MissingComponentException() { }
        public MissingComponentException(string message) : base(message) { }
    }
}

namespace UnityEngine.Assertions
{
    // The scripts import the namespace; a failed assertion is logged, as the engine does.
    public static class Assert
    {
        public static void IsTrue(bool condition, string message = null)
        {
            if (!condition)
                Debug.LogError("Assertion failed: " + (message ?? "Value was False"));
        }
    }
}
