using Xunit;

// Manager keeps the program's forms, settings and item data in static fields, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
