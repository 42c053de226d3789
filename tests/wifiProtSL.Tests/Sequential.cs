// The service listens on fixed ports, so tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
