using Xunit;

// The provider's options are process-wide: tests that change them must not run beside others.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
