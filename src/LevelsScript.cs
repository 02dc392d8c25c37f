/*
 * Runs a level-select screen. On start it slides eight objects named L1 to L8 in along one axis
 * and chains a second slide for each. It also hides a lock object for every unlocked level, and it
 * opens the play scene when a button message asks for an unlocked level. The highest unlocked
 * level is read from the PlayerPrefs key "Level", and the chosen level is written to
 * "levelConditions" before the scene switch.
 */
using UnityEngine;

/// <summary>
/// Controlling level buttons
/// </summary>
public class LevelsScript : MonoBehaviour
{
    public GameObject loadingMenu;
    private bool btnPress;

    private static int Level = 1;
    private static int levelConditions = 1;
    float delay = 0.5f;
    void Start()
    {
        btnPress = false;
        Level = 1;


        // Each first tween names its follow-up in oncomplete, and iTween calls that method on this
        // object by its string name, so renaming a positionN method silently drops the second
        // move. For example, L1 goes to x 2.9 and then position1 takes it to x -2.84, while L4 and
        // L8 travel the opposite way.
        iTween.MoveTo(GameObject.Find("L1"), iTween.Hash("x", 2.9f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position1", "oncompletetarget", this.gameObject));
        iTween.MoveTo(GameObject.Find("L5"), iTween.Hash("x", 2.9f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position5", "oncompletetarget", this.gameObject));

        iTween.MoveTo(GameObject.Find("L2"), iTween.Hash("y", -1.1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position2", "oncompletetarget", this.gameObject));
        iTween.MoveTo(GameObject.Find("L3"), iTween.Hash("y", -1.1f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position3", "oncompletetarget", this.gameObject));

        iTween.MoveTo(GameObject.Find("L6"), iTween.Hash("y", 0.445f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position6", "oncompletetarget", this.gameObject));
        iTween.MoveTo(GameObject.Find("L7"), iTween.Hash("y", 0.445f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position7", "oncompletetarget", this.gameObject));

        iTween.MoveTo(GameObject.Find("L4"), iTween.Hash("x", -2.84f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position4", "oncompletetarget", this.gameObject));
        iTween.MoveTo(GameObject.Find("L8"), iTween.Hash("x", -2.84f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position8", "oncompletetarget", this.gameObject));




        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run stores 1 and opens level
        // 1.
        if (PlayerPrefs.GetInt("Level")==0)
        {
            PlayerPrefs.SetInt("Level", 1);
        }
        Debug.Log(PlayerPrefs.GetInt("Level"));

        // Hides objects named l1 up to lN, where N is the stored unlocked count. GameObject.Find
        // only sees active objects, so each one must exist and be active, or SetActive is called
        // on null.
        for (int i = 1; i <= PlayerPrefs.GetInt("Level"); i++)
        {
            GameObject.Find("l" + i).SetActive(false);
        }
    }

    void position1()
    {
         iTween.MoveTo(GameObject.Find("L1"), iTween.Hash("x", -2.84f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }

    void position5()
    {
         iTween.MoveTo(GameObject.Find("L5"), iTween.Hash("x", -2.84f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }

    void position2()
    {
        iTween.MoveTo(GameObject.Find("L2"), iTween.Hash("y", 0.445f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }


    void position3()
    {
        iTween.MoveTo(GameObject.Find("L3"), iTween.Hash("y", 0.445f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }

    void position6()
    {
         iTween.MoveTo(GameObject.Find("L6"), iTween.Hash("y", -1.2f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }

    void position7()
    {
         iTween.MoveTo(GameObject.Find("L7"), iTween.Hash("y", -1.2f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }

    void position4()
    {
        iTween.MoveTo(GameObject.Find("L4"), iTween.Hash("x", 2.9f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));

    }

    void position8()
    {
         iTween.MoveTo(GameObject.Find("L8"), iTween.Hash("x", 2.9f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("menu");
        }
    }

    /// <summary>
    /// Ignores any number above the stored "Level", so locked buttons do nothing. An accepted
    /// number is saved for the play scene, and the loading panel is shown before the blocking load.
    /// </summary>
    void btnLevel(int num)
    {
        if (!btnPress)
        {
            if (num <= PlayerPrefs.GetInt("Level"))
            {
                PlayerPrefs.SetInt("levelConditions", num);
                loadingMenu.SetActive(true);
                Application.LoadLevel("playscreen");
            }
        }
    }
}
