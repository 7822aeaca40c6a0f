using Xunit;

// Mono's GDI+ and System.Configuration are not thread-safe; run the test classes one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
