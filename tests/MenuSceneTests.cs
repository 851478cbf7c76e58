/*
 * Checks the menu scene through the example Scene host, driving frames with one frame's wheel
 * value or back key and asserting on the camera transform, the menu's objects, the stored sound
 * setting and stub counters. Load stores the sound setting before the scene starts, so the menu
 * begins with it, and zeroes the ad count. Tests run serially because all this state is static and
 * shared.
 */
using System.Numerics;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuSceneTests
{
    static menu menu => Scene.menu;
    static SmoothLookAt orbit => Scene.smoothLookAt;
    static Vector3 position => orbit.transform.position;
    static float heading => orbit.transform.eulerAngles.Y;
    static int clicks => menu.GetComponent<AudioSource>().played.Count;

    static void Load(string storedSound = "True")
    {
        PlayerPrefs.SetString("SoundOn", storedSound);
        AdManager.asked = 0;
        Scene.Load();
    }

    static void Frame(float wheel = 0, bool escape = false)
    {
        Input.axes["Mouse ScrollWheel"] = wheel;
        if (escape)
            Input.keysDown.Add(KeyCode.Escape);
        Scene.Frame();
    }

    [Fact]
    public void CameraOrbitsAtInitialDistanceLookingAtTarget()
    {
        Load();
        Vector3 target = orbit.target.position = new Vector3(3, 2, 1);
        Frame();
        // The camera's rotation applied to +z is its forward, so the target lying 12.5 ahead means
        // the camera looks at it from 12.5 away.
        Assert.Equal(0, Vector3.Distance(position + orbit.transform.rotation * new Vector3(0, 0, 12.5f), target), 3);
        // Degrees wraps into 0 to 360, so a yaw just below zero reads as about 359.7.
        Assert.Equal(359.7f, heading, 3);
        orbit.right = orbit.left = true;
        Frame();
        Assert.Equal(0.4f, heading, 3);
        orbit.right = false;
        Frame();
        Assert.Equal(359.7f, heading, 3);
    }

    [Fact]
    public void WheelZoomStaysInRange()
    {
        Load();
        Frame(1);
        // The model stays at the origin, so the length is the distance; the values fit distance
        // minus wheel held to 10..15: 12.5−1=11.5, 11.5−5=6.5→10, 10+9=19→15.
        Assert.Equal(11.5f, position.Length(), 3);
        Frame(5);
        Assert.Equal(10, position.Length(), 3);
        Frame(-9);
        Assert.Equal(15, position.Length(), 3);
    }

    [Fact]
    public void PitchWrapsOnceThenClamps()
    {
        // -370 plus 360 once gives -10, inside the range, while 100 is above it and held at 80.
        Assert.Equal(-10, SmoothLookAt.ClampAngle(-370, -40, 80));
        Assert.Equal(80, SmoothLookAt.ClampAngle(100, -40, 80));
    }

    [Fact]
    public void NoOrbitBehindQuitDialogOrWithoutTarget()
    {
        Load();
        Frame(escape: true);
        Frame();
        Assert.Equal(Vector3.Zero, position);
        menu.noBtnScript();
        Frame();
        Assert.NotEqual(Vector3.Zero, position);
        Load();
        orbit.target = null;
        Frame();
        Assert.Equal(Vector3.Zero, position);
    }

    [Fact]
    public void StartFreezesRotationAndCalibrates()
    {
        // Set before Load so that Start sees this reading; afterwards the same reading is expected
        // to map to straight down.
        Input.acceleration = new Vector3(0.6f, 0, -0.8f);
        Load();
        Assert.Equal(0, Vector3.Distance(orbit.getAccelerometer(Input.acceleration), -Vector3.UnitZ), 3);
        Rigidbody body = orbit.gameObject.AddComponent<Rigidbody>();
        orbit.Start();
        Assert.True(body.freezeRotation);
    }

    [Fact]
    public void SoundIsStoredShownAndFollowed()
    {
        Load("");
        Assert.Equal(("True", menu.soundOn), (PlayerPrefs.GetString("SoundOn"), menu.soundImage.sprite));
        menu.soundBtnScript();
        Assert.Equal(("False", menu.soundOff), (PlayerPrefs.GetString("SoundOn"), menu.soundImage.sprite));
        Frame();
        Assert.False(menu.MenuAudio.activeSelf);
        Load("False");
        // Load zeroed the count, so both asks here come from loading the scene.
        Assert.Equal((menu.soundOff, 2), (menu.soundImage.sprite, AdManager.asked));
    }

    [Fact]
    public void BackKeyOpensQuitDialogOrClosesAbout()
    {
        Load();
        Frame(escape: true);
        Assert.Equal((true, 2), (menu.ExitDialog.activeSelf, AdManager.asked));
        menu.noBtnScript();
        menu.aboutDialog.SetActive(true);
        Frame(escape: true);
        Assert.False(menu.aboutDialog.activeSelf || menu.ExitDialog.activeSelf);
    }

    [Fact]
    public void ButtonsLoadOpenAndQuit()
    {
        Load();
        menu.raceBtnScript();
        Assert.Equal((1, 1), (Application.loadedLevel, clicks));
        menu.aboutBtnScript();
        Assert.True(menu.aboutDialog.activeSelf);
        menu.rateBtnScript();
        Assert.Contains("details?id=", Application.openedURL);
        menu.moreBtnScript();
        Assert.Contains("developer?id=", Application.openedURL);
        menu.yesBtnScript();
        Assert.True(Application.quitCalled);
        Load("False");
        menu.raceBtnScript();
        // Load builds a new audio source, so 0 means no click played with sound off.
        Assert.Equal(0, clicks);
    }
}
