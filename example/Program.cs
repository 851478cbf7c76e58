// Example host: loads the menu scene and runs one frame for each line typed (see README.md).
using System;
using UnityEngine;

Scene.Load();
string line;
// Stops at end of input or once Application.Quit has set quitCalled.
while (!Application.quitCalled && (line = Console.ReadLine()) != null)
{
    // Dropping empty entries makes a blank line give no words, which falls to the empty case.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    switch (words.Length == 0 ? "" : words[0])
    {
        case "": break;
        // Runs one frame fewer than asked, since one more follows every command: "frames 3" runs 2
        // here and 1 after.
        case "frames": for (int i = 1; i < int.Parse(words[1]); i++) Scene.Frame(); break;
        // Scene.Frame clears keys and axes after running, so this key and the wheel value below
        // last one frame.
        case "escape": Input.keysDown.Add(KeyCode.Escape); break;
        case "scroll": Input.axes["Mouse ScrollWheel"] = float.Parse(words[1]); break;
        // These flags are not cleared per frame; each word toggles its turn until typed again.
        case "left": Scene.smoothLookAt.left = !Scene.smoothLookAt.left; break;
        case "right": Scene.smoothLookAt.right = !Scene.smoothLookAt.right; break;
        case "calibrate": Input.acceleration = Reading(); Scene.smoothLookAt.calibrateAccelerometer(); break;
        case "tilt": Console.WriteLine($"tilt {Scene.smoothLookAt.getAccelerometer(Reading()).ToString("F2")}"); break;
        default:
            // A click calls the button's handler by name, as the scene's buttons do.
            System.Reflection.MethodInfo handler = typeof(menu).GetMethod(words[0] + "BtnScript");
            if (handler == null)
                Console.WriteLine($"unknown word: {words[0]}");
            else
                handler.Invoke(Scene.menu, null);
            break;
    }
    Scene.Frame();
    Transform camera = Scene.smoothLookAt.transform;
    menu menu = Scene.menu;
    Console.WriteLine($"camera {camera.position:F2} heading {camera.eulerAngles.y:F2} | sound {PlayerPrefs.GetString("SoundOn")} {menu.soundImage.sprite.name}"
        + $" | music {OnOff(menu.MenuAudio.activeSelf)} | exit dialog {OnOff(menu.ExitDialog.activeSelf)} | about {OnOff(menu.aboutDialog.activeSelf)}"
        + $" | ads {AdManager.asked} | clicks {menu.GetComponent<AudioSource>().played.Count} | level {Application.loadedLevel}"
        + $" | url {Application.openedURL ?? "-"} | quit {(Application.quitCalled ? "yes" : "no")}");

    // A local function over the current line's words: the second to fourth parse as x, y and z.
    Vector3 Reading() => new Vector3(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]));
}

static string OnOff(bool on) => on ? "on" : "off";
