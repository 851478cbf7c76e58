/*
 * Runs the main menu: it handles button callbacks, the Escape key, the exit and about dialogs, and
 * a sound setting kept in PlayerPrefs. The setting is stored under "SoundOn" as the string "True"
 * or "False". Update reads it every frame to switch the menu music object on or off. Update also
 * copies the exit dialog's active state into the static isQuit flag. The camera orbit script reads
 * that flag and pauses while the dialog is open.
 */
using System;
using System.Text;
using UnityEngine;

[System.Serializable]
public class menu : MonoBehaviour
{
    private Texture bgQuit;
    private Texture2D texBG;
    public GUIStyle texQuit;
    public GUIStyle texNo;
    public AudioClip buttonClick;
    [System.NonSerialized]
    public static bool isQuit;
    private float SW;
    private float SH;
    private Rect rectTryMe;
    private bool istexTryMe;
    public GameObject MenuAudio;
    public GameObject ExitDialog;
    public GameObject aboutDialog;
    public UnityEngine.UI.Image soundImage;
    public Sprite soundOn;
    public Sprite soundOff;
    public menu()
    {
        istexTryMe = true;
    }
    public virtual void Start()
    {
        SW = Screen.width;
        SH = Screen.height;
        // A square whose side is 25.6% of screen height, placed so it ends at the screen's height
        // edge; at height 1000 it is (0, 744, 256, 256).
        rectTryMe = new Rect(0.0f, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);
        setSound();
    }
    public virtual void OnEnable()
    {
        AdManager.showAM();
    }
    public virtual void Update()
    {
        // Escape first closes the about dialog if it is showing, and only otherwise opens the exit
        // dialog, so two presses from the about screen reach the exit prompt.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            AdManager.showAM();
            if(!aboutDialog.activeSelf)
                ExitDialog.SetActive(true);
            else
                aboutDialog.SetActive(false);
        }
        isQuit = ExitDialog.activeSelf;
        // Only the exact strings "True" and "False" change the music; any other stored value
        // leaves MenuAudio as it was.
        if(PlayerPrefs.GetString("SoundOn") == "True")
            MenuAudio.SetActive (true);
        if(PlayerPrefs.GetString("SoundOn") == "False")
            MenuAudio.SetActive (false);
    }
    public virtual void sound()
    {
        if(PlayerPrefs.GetString("SoundOn") == "True")
        {
            PlayerPrefs.SetString("SoundOn","False");
            soundImage.sprite = soundOff;
        }
        else
        {
            PlayerPrefs.SetString("SoundOn","True"); 
            soundImage.sprite = soundOn;
        }
    }
    public virtual void setSound()
    {       
        // PlayerPrefs.GetString returns an empty string for a missing key, so a first run falls
        // into this branch and stores "True", making sound on the default.
        if(PlayerPrefs.GetString("SoundOn") == "True" || PlayerPrefs.GetString("SoundOn") == string.Empty || PlayerPrefs.GetString("SoundOn") == null) 
        {
            PlayerPrefs.SetString("SoundOn","True"); 
            soundImage.sprite = soundOn;
        }
        else
        {
            AdManager.showAM();
            PlayerPrefs.SetString("SoundOn","False"); 
            soundImage.sprite = soundOff;
        }   
    }
    public virtual void raceBtnScript()
    {
        // Each button plays the click at double volume scale only when sound is on, before acting;
        // here scene index 1 is loaded.
        if(PlayerPrefs.GetString("SoundOn") == "True") 
            GetComponent<AudioSource>().PlayOneShot(buttonClick ,2.0f);
        Application.LoadLevel (1);
    }
    public virtual void aboutBtnScript()
    {
        AdManager.showAM();
        if(PlayerPrefs.GetString("SoundOn") == "True") 
            GetComponent<AudioSource>().PlayOneShot(buttonClick ,2.0f);
        aboutDialog.SetActive(true);
    }
    public virtual void soundBtnScript()
    {
        sound();
    }
    public virtual void rateBtnScript()
    {
        if(PlayerPrefs.GetString("SoundOn") == "True") 
            GetComponent<AudioSource>().PlayOneShot(buttonClick ,2.0f);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.lorlaria.Helicopter.Air.Shooting.Attack.Battle");
    }
    public virtual void yesBtnScript()
    {
        if(PlayerPrefs.GetString("SoundOn") == "True") 
            GetComponent<AudioSource>().PlayOneShot(buttonClick ,2.0f);
        Application.Quit();
    }
    public virtual void noBtnScript()
    {
        if(PlayerPrefs.GetString("SoundOn") == "True") 
            GetComponent<AudioSource>().PlayOneShot(buttonClick ,2.0f);
        // Closing the exit dialog also clears menu.isQuit on the next Update, which lets the
        // camera orbit resume.
        ExitDialog.SetActive(false);
    }
    public virtual void moreBtnScript()
    {
        if(PlayerPrefs.GetString("SoundOn") == "True") 
            GetComponent<AudioSource>().PlayOneShot(buttonClick ,2.0f);
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Lorlaria");
    }
    public void Main()
    {}
}
