using Xunit;

// Windows Forms runs on one thread of its own here: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
