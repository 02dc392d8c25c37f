/*
 * Drives a paged level-select screen. Start restores the page of the last chosen level and hides
 * the locks of unlocked levels, the Left and Right handlers step through eight pages in Levels,
 * and btnLevel starts an asynchronous load of the play scene that Update mirrors on a clipped
 * progress sprite. pageIndex and the btnLCheck and btnRCheck flags hold the paging state. Each
 * flag is set where its tk2dButton is disabled and cleared where it is re-enabled, and it also
 * blocks its handler directly.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Controlling Level selection scene functionality
/// </summary>
public class LevelsScript2 : MonoBehaviour
{
    public GameObject loadingMenu;
    public GameObject filling;

    /// <summary>
    /// locks needs at least as many entries as the stored "Level" value, since Start hides locks[0]
    /// up to locks[Level-1]; with Level 3, entries 0, 1 and 2 are hidden.
    /// </summary>
    public GameObject[] locks;
    private bool btnPress;

    private static int Level = 1;
    private static int levelConditions = 1;

    /// <summary>
    /// Holds one page per index from 0 to 7; Start, leftBtnFunc and rightBtnFunc index it directly.
    /// </summary>
    public GameObject[] Levels;
    bool btnLCheck;
    bool btnRCheck;
    int pageIndex;
    void Start()
    {
   
        AudioListener.pause=false;



        // A missing key reads as 0, so both keys default to 1, which opens the first page and
        // unlocks one level.
        if (PlayerPrefs.GetInt("Level") == 0)
        {
            PlayerPrefs.SetInt("Level", 1);
        }
        if (PlayerPrefs.GetInt("levelConditions") == 0)
        {
            PlayerPrefs.SetInt("levelConditions",1);
        }
        // pageIndex is 0-based, so levelConditions 3 shows Levels[2] and hides
        // Levels[1]. Values outside 1 to 8 leave every page as the scene set it.
        if (PlayerPrefs.GetInt("levelConditions")>=1 && PlayerPrefs.GetInt("levelConditions")<=8)
        {
            pageIndex = PlayerPrefs.GetInt("levelConditions")-1;
            print("first"+pageIndex);
            Levels[pageIndex].SetActive(true);
            if (PlayerPrefs.GetInt("levelConditions") > 1)
            {
                Levels[pageIndex - 1].SetActive(false);
            }
            // On the last or first page the matching arrow is switched off at once, so the
            // handlers cannot step past either end.
            if (PlayerPrefs.GetInt("levelConditions") == 8)
            {
                GameObject.Find("Right").GetComponent<tk2dButton>().enabled = false;
                btnRCheck = true;
                print("third");
            }
            else if (PlayerPrefs.GetInt("levelConditions") == 1)
            {
                GameObject.Find("Left").GetComponent<tk2dButton>().enabled = false;
                btnLCheck = true;
                print("sec");
            }
            
        }
        btnPress = false;
        Level = 1;

        print(PlayerPrefs.GetInt("Level"));
        for (int i = 0; i < PlayerPrefs.GetInt("Level"); i++)
        {
            locks[i].SetActive(false);
        }
    }

    public AsyncOperation bar;
    private float fillWidth;
    // Update is called once per frame
    void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("menu");
        }

        // isOk is set only after bar is assigned in btnLevel, so bar is never read before a load
        // has started. The sprite's clip width follows progress, so 0.45 shows 45 percent, and
        // isDone snaps it to full width.
        if (isOk)
        {
            if (bar.isDone)
            {
                filling.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, 1, 1);
            }
            else if (bar.progress > 0)
            {
                filling.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, bar.progress, 1);
            }
        }
        
    }

    void btnLevel(int num)
    {
        if (!btnPress)
        {
            if (num <= PlayerPrefs.GetInt("Level"))
            {



                // Setting btnPress first turns every later tap into a no-op, so at most one load
                // starts.
                btnPress = true;
                TsAdsManager.ShowAdmobInterstitial();
                PlayerPrefs.SetInt("levelConditions", num);
                loadingMenu.SetActive(true);
                bar = Application.LoadLevelAsync("playscreen");
                isOk = true;

            }
        }
    }

    /// <summary>
    /// Gates the progress display in Update; it stays false until a level load begins.
    /// </summary>
    bool isOk = false;
    /// <summary>
    /// Grows fillWidth by 0.002 every 0.01 seconds or more, so 500 steps reach 1.0 after at least 5
    /// seconds.
    /// </summary>
    IEnumerator BAR_()
    {
        float time = 0.01f;
        float val = 0.002f;
        for (int i = 0; i < 500; i++)
        {
            fillWidth += val;
            yield return new WaitForSeconds(time);
            GameObject.Find("Filling").GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, fillWidth, 1);
        }
    }
    /// <summary>
    /// Steps one page back. From page 1 it shows Levels[0], hides Levels[1] and disables Left, and
    /// it re-enables Right because any page below 7 has a page after it.
    /// </summary>
    void leftBtnFunc()
    {
        if (pageIndex >= 0 && !btnLCheck)
        {
            pageIndex--;
            Levels[pageIndex].SetActive(true);
            Levels[pageIndex + 1].SetActive(false);
            if (pageIndex == 0)
            {
                GameObject.Find("Left").GetComponent<tk2dButton>().enabled = false;
                btnLCheck = true;
            }
            if (pageIndex < 7)
            {
                GameObject.Find("Right").GetComponent<tk2dButton>().enabled = true;
                btnRCheck = false;
            }
        }
    }
    /// <summary>
    /// Mirror of leftBtnFunc: from page 6 it shows Levels[7], hides Levels[6] and disables Right,
    /// and it re-enables Left.
    /// </summary>
    void rightBtnFunc()
    {
        if (pageIndex < 8 && !btnRCheck)
        {
            pageIndex++;
            Levels[pageIndex].SetActive(true);
            Levels[pageIndex - 1].SetActive(false);
            if (pageIndex == 7)
            {
                GameObject.Find("Right").GetComponent<tk2dButton>().enabled = false;
                btnRCheck = true;
            }
            if (pageIndex > 0)
            {
                GameObject.Find("Left").GetComponent<tk2dButton>().enabled = true;
                btnLCheck = false;
            }
        }
    }
}
