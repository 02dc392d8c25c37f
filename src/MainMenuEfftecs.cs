/*
 * Runs the main menu. Start resets the time scale and audio pause, shows the banner ad and tweens
 * the Play and RateUs buttons in, while Update forces landscape and opens a quit dialog on Escape.
 */
using UnityEngine;

/// <summary>
/// To control main menu functions
/// </summary>

public class MainMenuEfftecs : MonoBehaviour {


    void Start()
    {
        // Time.timeScale carries across scene loads, so it is reset to 1 here.
        Time.timeScale = 1;
        AudioListener.pause = false;
        TsAdsManager.VisibleAdmob();
             iTween.MoveTo(GameObject.Find("Play"), iTween.Hash("y", -1.16f, "time", 1.5f,"delay",0f, "islocal", true, "easetype", iTween.EaseType.easeOutBounce));
             iTween.MoveTo(GameObject.Find("RateUs"), iTween.Hash("y", -1.74f, "time", 1.5f,"delay",0f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
        

    }

    /// <summary>
    /// While true, the dialog is up and btnPlay, btnFun and btnRateUs do nothing. btnNo clears it
    /// and slides the dialog down to local y -15, while btnYes quits without checking it.
    /// </summary>
    bool btnPress;
   
    // Update is called once per frame
    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            iTween.MoveTo(GameObject.Find("Dialog"), iTween.Hash("y", 0.1f, "time", 0.8f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));
            btnPress=true;
        }
    }
    void exit()
    {
        iTween.MoveTo(GameObject.Find("Dialog"), iTween.Hash("y", 0.1f, "time", 0.8f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));
        btnPress=true;
    }
    void btnPlay()
    {
        if (!btnPress)
        {
            Application.LoadLevel("modeselection");
               
        }
    }

    void btnFun()
    {
        if (!btnPress)
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");

        }
    }

    void btnRateUs()
    {
        if (!btnPress)
        {
            TsAdsManager.RateUs();
        }
    }

    void btnYes()
    {
        Application.Quit();
    }
    void btnNo()
    {
        btnPress = false;
        iTween.MoveTo(GameObject.Find("Dialog"), iTween.Hash("y", -15f, "time", 1f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));

    }
}
