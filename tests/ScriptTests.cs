using System.Linq;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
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
    public void BrakeLightFollowsGearAndBrake()
    {
        GameObject carBody = new GameObject("car");
        Renderer light = carBody.AddComponent<Renderer>();
        carBody.AddComponent<BrakeLight>();
        GameMenu menu = new GameObject("menu").AddComponent<GameMenu>();
        menu.gameObject.SetActive(false);
        menu.fwd = new GameObject("fwd");
        menu.bck = new GameObject("bck");
        menu.gearsource = new GameObject("gearsource").AddComponent<AudioSource>();
        menu.gearsound = new AudioClip { name = "gearsound" };

        menu.bckgearchangetofwd();
        menu.breakrelease();
        Engine.Frame();
        Assert.False(light.enabled);
        menu.breakpress();
        Engine.Frame();
        Assert.True(light.enabled);
        menu.breakrelease();
        menu.fwdgearchangetobck();
        Engine.Frame();
        Assert.True(light.enabled);
        Assert.True(menu.bck.activeSelf && !menu.fwd.activeSelf);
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
