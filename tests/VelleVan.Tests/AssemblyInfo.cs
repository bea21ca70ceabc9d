using Xunit;

// The runtime stand-in, the singletons and the error callback are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
