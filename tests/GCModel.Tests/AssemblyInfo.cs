using Xunit;

// The model keeps some state in static members (the saved model number, IgnoreConfigDiffs), so
// the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
