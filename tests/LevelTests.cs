/*
 * Plays levels through the same typed lines as the example and checks the level scene's behaviour:
 * set-up, cut scene, timer, parking, unlocks, hand-overs, reset, water, traffic, weather,
 * daylight, paint, props and volumes. Each test starts from the GameTest constructor, with cleared
 * PlayerPrefs and the main menu loaded. Play clicks Menus PlayLevel and then waits 0.02 seconds,
 * so every later wait counts from that point. The level number alone decides which vehicle, cut
 * scene and hand-over the tests expect, though every level uses the objects that Scenes.Level1
 * builds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void LevelSetupPlacesTheVehicleThenShowsObjectiveAndControls()
    {
        Play(6);
        Assert.True(Active("Truck"));
        Assert.Equal(new Vector3(10, 0, 20), Find("Truck").transform.position);
        Assert.Equal(new Vector3(0, 90, 0), Find("Truck").transform.eulerAngles);
        Assert.Same(Find("Truck"), Get<RCC_Camera>("RcMainCam").playerCar);
        Assert.True(Active("Parking1"));
        Assert.Same(Find("Parking1").transform, Get<Arrowm>("arrow").target);
        Assert.True(Get<AudioSource>("gp").isPlaying);
        // 0.02 plus 1.98 reaches the 2 second mark without the objective showing; it appears in
        // the next 0.02 seconds, and the controls follow one second later.
        Do("wait 1.98");
        Assert.False(Active("objectiveDialog"));
        Do("wait 0.02");
        Assert.True(Active("objectiveDialog"));
        Assert.False(Active("Rcccontrol") || Active("pauseButton"));
        Do("wait 1");
        Assert.True(Active("Rcccontrol") && Active("resetButton") && Active("pauseButton"));
    }

    /// <summary>
    /// Level 2 plays the cut scene with the jeep hidden until it ends after 4 seconds; level 14
    /// skips it and shows the bus at once.
    /// </summary>
    [Theory]
    [InlineData(2, true, "jeep")]
    [InlineData(14, false, "ArmyBus")]
    public void LevelPicksItsCutSceneAndVehicle(int level, bool cutScene, string vehicle)
    {
        Play(level);
        if (cutScene)
        {
            Assert.False(Active(vehicle));
            Do("wait 4");
            Assert.False(Active("cutScene"));
            Assert.True(Active("SceneStart"));
        }
        Assert.True(Active(vehicle));
        // Exactly one of the three vehicles may be active.
        Assert.Equal(1, new[] { "Truck", "ArmyBus", "jeep" }.Count(Active));
        Do("wait 0.2");
        Assert.Same(Find(vehicle), Get<RCC_Camera>("RcMainCam").playerCar);
    }

    [Fact]
    public void TimerCountsDownAndFailsAtZero()
    {
        Play(5);
        TimeScript timer = Get<TimeScript>("GamePlayScript");
        Assert.Equal(120, timer.TimerVal);
        Do("wait 1");
        Assert.Equal(119, timer.TimerVal);
        Assert.Equal("01:59", Get<Text>("TimerText").text);
        // Forcing the value to 2 reaches 0 within 2 seconds. The fail dialog comes only on a later
        // frame, after which the timer stops and stays at 0.
        timer.TimerVal = 2;
        Do("wait 2");
        Assert.Equal(0, timer.TimerVal);
        Assert.False(Active("levelFailDialog"));
        Do("wait 0.02");
        Assert.True(Active("levelFailDialog"));
        Assert.True(timer.Stop);
        Do("wait 2");
        Assert.Equal(0, timer.TimerVal);
    }

    [Fact]
    public void ParkingFillsInOneStayAndTheLastCompletesTheLevel()
    {
        Play(6);
        // A non-player body in the spot fills nothing, while the truck fills half the bar in one
        // second, so a full stay takes about two.
        Do("enter Parking1 Boulder", "wait 0.5");
        Assert.False(Active("Parking1Bar"));
        Do("exit Parking1 Boulder", "enter Parking1 Truck", "wait 1");
        Assert.True(Active("Parking1Bar"));
        Assert.Equal(0.5f, Get<Image>("Parking1Bar").fillAmount, 0.02f);
        // Leaving the spot hides the bar and empties it.
        Do("exit Parking1 Truck");
        Assert.False(Active("Parking1Bar"));
        Assert.Equal(0, Get<Image>("Parking1Bar").fillAmount);

        Vector3 soldier = Find("Parking1Soldier1").transform.position;
        // 2.1 seconds is just past the two-second fill. Finishing Parking1 hides it, wakes and
        // moves its soldiers, and reveals Parking2 as the helicopter arrow's target.
        Do("enter Parking1 Truck", "wait 2.1");
        Assert.False(Active("Parking1"));
        Assert.True(Get<Animator>("Parking1Soldier1").enabled && Get<Animator>("Parking1Soldier2").enabled);
        Assert.NotEqual(soldier, Find("Parking1Soldier1").transform.position);
        Assert.True(Active("Parking2"));
        Assert.Same(Find("Parking2").transform, Get<LookAtTargetController>("HeliArrow").Target);
        Assert.False(Active("levelCompleteDialog"));

        // Finishing the last spot freezes the truck and hides reset; the complete dialog follows a
        // second later and unlocks level 7 after level 6.
        Do("enter Parking2 Truck", "wait 2.1");
        Assert.True(Get<Rigidbody>("Truck").isKinematic);
        Assert.False(Active("resetButton"));
        Do("wait 1");
        Assert.True(Active("levelCompleteDialog"));
        Assert.True(Get<AudioSource>("levelCompleteSound").isPlaying);
        Assert.True(Get<TimeScript>("GamePlayScript").Stop);
        Assert.Equal(7, PlayerPrefs.GetInt("unlockLevel"));
    }

    /// <summary>
    /// Level 3 with 10 saved: the next level, 4, is not above 10, so 10 stays. Level 15 with 1
    /// saved: Math.Min(16, 15) gives 15.
    /// </summary>
    [Theory]
    [InlineData(3, 10, 10)]
    [InlineData(15, 1, 15)]
    public void CompletingALevelNeverLowersNorPassesTheLastLevel(int level, int saved, int unlocked)
    {
        PlayerPrefs.SetInt("unlockLevel", saved);
        Play(level);
        Get<Gameplay_Script_Handler>("GamePlayScript").level_complete_dailoug();
        Assert.Equal(unlocked, PlayerPrefs.GetInt("unlockLevel"));
    }

    /// <summary>
    /// Level 7 shows the message after 4 seconds, level 13 hands the truck over at once, and level
    /// 11 shows the helicopter data after 1 second. Each case checks just before and just after its
    /// delay.
    /// </summary>
    [Theory]
    [InlineData(7, "inGameMessage", 4f)]
    [InlineData(13, "Truck", 0f)]
    [InlineData(11, "HelicopterData", 1f)]
    public void NonLastSpotHandsOverByLevel(int level, string handedTo, float delay)
    {
        Play(level);
        Get<LevelsArchitecture>("LevelsArchitecture").Parking_Done(false);
        Assert.True(Active("Parking2"));
        if (delay > 0)
        {
            Do("wait " + (delay - 0.02f));
            Assert.False(Active(handedTo));
            Do("wait 0.02");
        }
        Assert.True(Active(handedTo));
        if (level == 7)
        {
            Assert.Equal("Drive on to the next parking", Get<Text>("inGameMessageText").text);
        }
        else
        {
            Assert.False(Active("jeep"));
            // Only level 11 swaps the car controls and camera for the helicopter's, and only level
            // 13 moves the camera to a free-moving truck.
            Assert.Equal(level == 11, Active("Helicontrol") && Active("HeliCamera") && !Active("Rcccontrol") && !Active("RcMainCam"));
            Assert.Equal(level == 13, Get<RCC_Camera>("RcMainCam").playerCar == Find("Truck") && !Get<Rigidbody>("Truck").isKinematic);
        }
    }

    /// <summary>
    /// On these levels, finishing a non-last spot reveals only Parking2; the driven vehicle stays
    /// active and free, and nothing else shows within 5 seconds.
    /// </summary>
    [Theory]
    [InlineData(9, "jeep", "Truck")]
    [InlineData(6, "Truck", "jeep")]
    public void NonLastSpotOnAPlainLevelOnlyRevealsTheNext(int level, string driven, string other)
    {
        Play(level);
        Get<LevelsArchitecture>("LevelsArchitecture").Parking_Done(false);
        Do("wait 5");
        Assert.True(Active("Parking2") && Active(driven) && !Get<Rigidbody>(driven).isKinematic);
        Assert.False(Active("inGameMessage") || Active("HelicopterData") || Active(other));
    }

    [Fact]
    public void ResetPutsTheDrivenVehicleBackOnItsWheels()
    {
        // Level 10 drives the bus. ResetCar keeps the 45 degree yaw and zeroes pitch and roll, and
        // the position stays at the spawn.
        Play(10);
        Transform bus = Find("ArmyBus").transform;
        bus.eulerAngles = new Vector3(30, 45, 80);
        Do("click LevelsArchitecture ResetVehicle");
        Assert.Equal(new Vector3(0, 45, 0), bus.eulerAngles);
        Assert.Equal(new Vector3(10, 0, 20), bus.position);
    }

    [Theory]
    [InlineData("jeep")]
    [InlineData("Boulder")]
    public void WaterFailsTheLevelOnce(string other)
    {
        // Both a Player-tagged vehicle and a LevelFailTrigger body fail the level. The second
        // entry plays nothing because EndLevel acts only on its first call.
        Play(5);
        Do("enter Water " + other);
        Assert.True(Active("levelFailDialog"));
        Assert.True(Get<TimeScript>("GamePlayScript").Stop);
        Assert.False(Get<AudioSource>("gp").isPlaying);
        AudioSource fail = Get<AudioSource>("levelFailSound");
        Assert.True(fail.isPlaying);
        fail.Stop();
        Do("exit Water " + other, "enter Water " + other);
        Assert.False(fail.isPlaying);
    }

    [Fact]
    public void TrafficStopsWhileThePlayerIsInItsTrigger()
    {
        Play(8);
        Transform car = Find("TrafficCar").transform;
        Animation[] wheels = Enumerable.Range(0, 4).Select(i => Get<Animation>("TrafficWheel" + i)).ToArray();
        Do("enter TrafficCar jeep");
        float z = car.position.z;
        Do("wait 1");
        Assert.Equal(z, car.position.z);
        Assert.All(wheels, wheel => Assert.False(wheel.isPlaying));
        Do("exit TrafficCar jeep", "wait 1");
        // Once resumed, speed 5 moves the car 5 units of z in one second.
        Assert.Equal(z + 5, car.position.z, 0.01f);
        Assert.All(wheels, wheel => Assert.True(wheel.isPlaying));
    }

    [Fact]
    public void WeatherAndRainOrSnowAreDrawnAtRandom()
    {
        // Each of the 80 loads draws again. The chosen weather is read back from the red ambient
        // value that Scenes sets through skyGradient, and a storm must turn the storm light on,
        // the sun off and the storm skybox in.
        int rain = 0, snow = 0, rainy = 0;
        for (int i = 0; i < 80; i++)
        {
            Engine.Load("Level1");
            Engine.Frame();
            WeatherSystem.Weather weather = Get<WeatherSystem>("WeatherSystem").weathers[(int)(RenderSettings.ambientSkyColor.r * 4 + 0.5f)];
            Assert.Equal(weather.weatherType == WeatherSystem.WeatherType.Rainy, Active("Rain"));
            rainy += Active("Rain") ? 1 : 0;
            rain += Active("rainCamera") ? 1 : 0;
            snow += Active("snowCamera") ? 1 : 0;
            bool storm = Active("rainCamera") || Active("snowCamera");
            Assert.Equal(storm, Active("StormLight") && !Active("Sun"));
            Assert.Same(storm ? Get<RainAndSnow>("RainAndSnow").rainAndSnowSkybox : weather.skybox, RenderSettings.skybox);
        }
        // Over 80 draws, rain and snow must each occur, together fewer than 60 times, and Rainy
        // weather must occur at least once.
        Assert.True(rain > 0 && snow > 0 && rain + snow < 60 && rainy > 0);
    }

    [Fact]
    public void DayLightTurnsTheSunAfterItsDelay()
    {
        Play(5);
        Transform sun = Find("Sun").transform;
        // The sun holds still and at intensity 1 until just under 10 seconds, then turns and
        // brightens. By about 57 seconds its intensity is falling.
        Do("wait 9.9");
        Assert.Equal(0, sun.eulerAngles.x);
        Assert.Equal(1, Get<Light>("Sun").intensity);
        Do("wait 1");
        Assert.True(sun.eulerAngles.x > 0 && Get<Light>("Sun").intensity > 1);
        Do("wait 46");
        float pastPeak = Get<Light>("Sun").intensity;
        Do("wait 1");
        Assert.True(Get<Light>("Sun").intensity < pastPeak);
    }

    [Theory]
    [InlineData(0, "Olive")]
    [InlineData(1, "Sand")]
    [InlineData(2, "Black")]
    public void SavedTruckChoicePaintsTheBodyAndSideBar(int choice, string paint)
    {
        // Choices 0, 1 and 2 map to Olive, Sand and Black, the order of the colours array in
        // Scenes.Vehicle, painted into slots 1 and 4.
        PlayerPrefs.SetInt("TruckSelected", choice);
        Play(6);
        Material[] materials = Get<Renderer>("TruckPaint").materials;
        Assert.Equal(paint, materials[1].name);
        Assert.Equal(paint, materials[4].name);
    }

    [Fact]
    public void SceneProps()
    {
        Play(10);
        Do("enter CharacterSheet ArmyBus");
        Assert.True(Active("LiveCharcter"));
        // Each entry into the terminal sheet flips the props, so the second entry hides them
        // again.
        Do("enter TerminalSheet BusBase");
        Assert.True(Active("FrontTerminalProps"));
        Do("exit TerminalSheet BusBase", "enter TerminalSheet BusBase");
        Assert.False(Active("FrontTerminalProps"));

        Transform wheel = Find("Wheel").transform, radar = Find("Radar").transform, sky = Find("Sky").transform;
        float wheelY = wheel.eulerAngles.y, radarY = radar.eulerAngles.y, skyZ = sky.eulerAngles.z;
        // In one second the wheel gains 90 degrees of yaw and the tire copies it, the radar gains
        // 50 degrees of yaw with its pitch held at 270, and the sky gains 0.5 degrees of roll.
        Do("wait 1");
        Assert.Equal(wheelY + 90, wheel.eulerAngles.y, 0.1f);
        Assert.Equal(wheel.localEulerAngles, Find("Tire").transform.localEulerAngles);
        Assert.Equal(new Vector3(270, radarY + 50, 0), radar.eulerAngles);
        Assert.Equal(skyZ + 0.5f, sky.eulerAngles.z, 0.01f);
        Assert.Contains(Get<Animator>("Crowd").runtimeAnimatorController.name, new[] { "Cheer", "Wave" });
    }

    [Fact]
    public void EffectsPlayAtTheEffectsVolume()
    {
        // The music source plays at MusicValue, while the objective sound at 2 seconds and the
        // level complete sound play at FXValue. Completing the level stops the music source.
        PlayerPrefs.SetFloat("FXValue", 0.3f);
        PlayerPrefs.SetFloat("MusicValue", 0.7f);
        Play(5);
        Assert.Equal(0.7f, Get<AudioSource>("gp").volume);
        Do("wait 2");
        Assert.True(Get<AudioSource>("objDialogue").isPlaying);
        Assert.Equal(0.3f, Get<AudioSource>("objDialogue").volume);
        Get<Gameplay_Script_Handler>("GamePlayScript").level_complete_dailoug();
        Assert.Equal(0.3f, Get<AudioSource>("levelCompleteSound").volume);
        Assert.False(Get<AudioSource>("gp").isPlaying);
    }
}
