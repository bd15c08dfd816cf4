using Stubs;
using Xunit;

// The engine stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene.
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Clear();
    }
}
