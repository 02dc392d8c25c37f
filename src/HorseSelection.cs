using UnityEngine;

/// <summary>
/// On Horse selection screen controlling.
/// </summary>
public class HorseSelection : MonoBehaviour
{

    void Start()
    {
        // 0 means the key is unset, so level 1 becomes the default.
        if (PlayerPrefs.GetInt("CurrentLevel") == 0)
        {
            PlayerPrefs.SetInt("CurrentLevel", 1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("modeselection");
        }
    }

    /// <summary>
    /// num is the 1-based horse number. Derby goes straight to the race, Race to level selection.
    /// </summary>
    public void btnHorse(int num)
    {
        PlayerPrefs.SetInt("HorseNumber", num);
        if (PlayerPrefs.GetInt("Mode") == 1)
        {
            Application.LoadLevel("derby");
        }
        else if (PlayerPrefs.GetInt("Mode") == 2)
        {
            Application.LoadLevel("levelselection");
        }
    }

    public void Back()
    {
        Application.LoadLevel("modeselection");
    }

}
