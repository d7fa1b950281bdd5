/*
 * Stand-in for Unity Test Tools' TestResultState (namespace UnityTest). The game only names the
 * type in its ITestResult interface; no state is used.
 */
namespace UnityTest
{
    public enum TestResultState
    {
    }
}
