using Xunit;

// The stand-in world is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
