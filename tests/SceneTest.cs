using UnityEngine;
using Xunit;

// The scripts share the engine's statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, a stopped clock and no singletons.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        AudioSingleton.instance = null;
        StateGame.instance = null;
    }

    /// <summary>
    /// A MainCamera ten units in front of the origin, looking along +Z.
    /// </summary>
    protected static Camera MainCamera()
    {
        GameObject camera = new GameObject("camera", typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        return camera.GetComponent<Camera>();
    }

    protected static void AssertClose(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 0.001);
        Assert.Equal(expected.y, actual.y, 0.001);
        Assert.Equal(expected.z, actual.z, 0.001);
    }
}
