using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The scripts run on the engine stand-in without a scene of the host.
public class ScriptTests
{
    public ScriptTests()
    {
        Engine.Reset();
        PlayerPrefs.Open(System.IO.Path.GetTempFileName());
    }

    [Fact]
    public void CartWheelTurnsSixDegreesAFrame()
    {
        Transform wheel = new GameObject("wheel").AddComponent<whelhorsecart>().transform;
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(12f, wheel.eulerAngles.y);
    }

    [Fact]
    public void LevelKeysStartLockedAndKeepUnlocks()
    {
        PlayerPrefs.SetInt("Level1:5", 1);
        new GameObject("World1").AddComponent<LockLevel>();
        Engine.Frame();
        Assert.False(PlayerPrefs.HasKey("Level1:1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level1:2"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1:5"));
        Assert.True(Enumerable.Range(2, 38).All(n => PlayerPrefs.HasKey("Level1:" + n)));
        Assert.False(PlayerPrefs.HasKey("Level1:40"));
    }
}
