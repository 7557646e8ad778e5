using Xunit;

// The controls run on one X display, whose mouse and keyboard the tests share.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
