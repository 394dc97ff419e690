// Windows Forms under Mono is not safe with several UI threads at once: the parts' tests run one collection at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
