// The engine stand-in (scene objects, player loop, PlayerPrefs) is shared static state: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
