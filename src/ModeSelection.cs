/*
 * Handles the mode-selection screen. It records the chosen mode in the PlayerPrefs key "Mode" (1
 * or 2, defaulting to 1 when unset) before loading the horse selection scene, and it returns to
 * the menu on Back or Escape.
 */
using UnityEngine;

/// <summary>
/// On Mode selection screen controllling.
/// </summary>
public class ModeSelection : MonoBehaviour
{

    void Start()
    {
    
        TsAdsManager.VisibleAdmob();
        if (PlayerPrefs.GetInt("Mode") == 0)
        {
            PlayerPrefs.SetInt("Mode", 1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("menu");
        }
    }

    public void DerbySelection()
    {
        PlayerPrefs.SetInt("Mode", 1);
        Application .LoadLevel("horseselection");
    }
    public void RaceSelection()
    {
        PlayerPrefs.SetInt("Mode", 2);
        Application.LoadLevelAsync("horseselection");
    }

    public void Back()
    {
        Application .LoadLevel("menu");
    }

}
