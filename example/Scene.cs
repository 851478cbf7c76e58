// Example host: builds and wires the menu scene's objects as the scene would, and runs its frames.
using UnityEngine;

public static class Scene
{
    public static menu menu;
    public static SmoothLookAt smoothLookAt;

    public static void Load()
    {
        GameObject menuObject = new GameObject("menu");
        // The audio source shares the menu's object, where the click count is read through
        // menu.GetComponent.
        menuObject.AddComponent<AudioSource>();
        menu = menuObject.AddComponent<menu>();
        menu.buttonClick = new AudioClip { name = "buttonClick" };
        menu.MenuAudio = new GameObject("MenuAudio");
        menu.ExitDialog = new GameObject("ExitDialog");
        // Both dialogs start hidden.
        menu.ExitDialog.SetActive(false);
        menu.aboutDialog = new GameObject("aboutDialog");
        menu.aboutDialog.SetActive(false);
        menu.soundImage = new GameObject("soundButton").AddComponent<UnityEngine.UI.Image>();
        menu.soundOn = new Sprite { name = "soundOn" };
        menu.soundOff = new Sprite { name = "soundOff" };
        smoothLookAt = new GameObject("Main Camera").AddComponent<SmoothLookAt>();
        smoothLookAt.target = new GameObject("model").transform;
        // OnEnable runs before Start, as Unity calls them, with the menu set up before the camera.
        menu.OnEnable();
        menu.Start();
        smoothLookAt.Start();
    }

    /// <summary>
    /// Every Update call comes before LateUpdate, as in Unity, and Input is cleared afterwards so a
    /// key press or wheel value counts for this frame only.
    /// </summary>
    public static void Frame()
    {
        menu.Update();
        smoothLookAt.LateUpdate();
        Input.keysDown.Clear();
        Input.axes.Clear();
    }
}
