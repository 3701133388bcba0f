// The code keeps state in statics (last REST status, the stand-ins' in-memory databases): tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
