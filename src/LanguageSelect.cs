/*
 * Sets a UI label's text for the chosen language, and also serves as a language button or the
 * start button. GUI labels for a stage append a count such as (3/20): how many of that stage's
 * creature keys are non-zero in PlayerPrefs. Language buttons store their index in PlayerPrefs
 * "language" and in the camera's YukkuriSpawn, which all labels read. The start button copies its
 * localized string to its child and loads scene 1 two Updates later.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageSelect : MonoBehaviour
{
    public bool gameOver;
    public string japanese = "ゆっくりの夏休み";
    public string english = "Yukkuri Summer Vacation";
    public string chinese = "Yukkuri Summer Vacation";
    public string korean = "Yukkuri Summer Vacation";
    public bool hardMode;
    public int yukkuriStageNumber;
    /// <summary>
    /// Count suffix built in Start. It stays empty for stage 0, stage 4 and non-GUI labels.
    /// </summary>
    string yNum = string.Empty;
    public bool thisIsGui;
    public bool titleText;
    public bool selectText;
    public bool thisIsGameStart;
    public int language;//０は英語　1は日本語　2は中国 3は韓国
    int gameStart;
    /// <summary>
    /// Read from PlayerPrefs yukkuriPlusNumber; it widens both the key range scanned and the
    /// displayed total.
    /// </summary>
    int plus;
    //一時的にプラス汁で　ゆっくり数を変更する

    // Use this for initialization
    void Start()
    {
        if (!gameOver)
        {
            plus = PlayerPrefs.GetInt("yukkuriPlusNumber");
            if (thisIsGui)
            {
                if (yukkuriStageNumber > 0 && yukkuriStageNumber != 4)
                {
                    int yukkuriNum = 0;
                    int yukkuriMax = 20;
                    int start = 1;
                    // Keys are "yukkuri", then the stage minus one right-aligned in two
                    // characters, then the number right-aligned in three. Example: stage 2, number
                    // 101 gives "yukkuri 1101"; stage 1, number 5 gives "yukkuri 0  5".
                    string ykNum = string.Format("{0, 2}", yukkuriStageNumber - 1);
                    // Each stage scans its own block of twenty numbers; a stage not listed, such
                    // as 7, falls back to 1 to 20.
                    if (yukkuriStageNumber == 1)
                    {
                        start = 1;
                        yukkuriMax = 20;
                    }
                    else if (yukkuriStageNumber == 2)
                    {
                        start = 101;
                        yukkuriMax = 120;
                    }
                    else if (yukkuriStageNumber == 3)
                    {
                        start = 201;
                        yukkuriMax = 220;
                    }
                    else if (yukkuriStageNumber == 5)
                    {
                        start = 401;
                        yukkuriMax = 420;
                    }
                    else if (yukkuriStageNumber == 6)
                    {
                        start = 501;
                        yukkuriMax = 520;
                    }
                    yukkuriMax += plus;
                    for (int number = start; number <= yukkuriMax; number++)
                    {
                        string key = "yukkuri" + ykNum + string.Format("{0, 3}", number);
                        // The total shown is always 20 plus plus, whatever range is scanned.
                        int yukkuriMaxHosei = 20 + plus;
                        if (PlayerPrefs.GetInt(key) != 0)
                        {
                            yukkuriNum += 1;
                        }
                        // yNum is rebuilt on every pass, so the last pass holds the final count.
                        // Stages 2 and 3 show ? instead of 0 while nothing has been found.
                        if (yukkuriStageNumber >= 2 && yukkuriStageNumber <= 3 && yukkuriNum == 0)
                        {
                            yNum = "(?/" + yukkuriMaxHosei + ")";
                        }
                        else
                        {
                            yNum = "(" + yukkuriNum + "/" + yukkuriMaxHosei + ")";
                        }
                    }

                }

                // A language outside 0 to 3 leaves the text unchanged.
                if (Camera.main.GetComponent<YukkuriSpawn>().language == 0)
                {
                    GetComponent<Text>().text = english + yNum;
                }
                else if (Camera.main.GetComponent<YukkuriSpawn>().language == 1)
                {
                    GetComponent<Text>().text = japanese + yNum;
                }
                else if (Camera.main.GetComponent<YukkuriSpawn>().language == 2)
                {
                    GetComponent<Text>().text = chinese + yNum;
                }
                else if (Camera.main.GetComponent<YukkuriSpawn>().language == 3)
                {
                    GetComponent<Text>().text = korean + yNum;
                }

            }
        }
        else
        {
            // Game-over labels always show this fixed text.
            GetComponent<Text>().text = "-5000";
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!gameOver)
        {
            if (!thisIsGameStart && selectText)
            {
                // Language buttons show their child label white when it matches the stored
                // language and gray otherwise, checked every frame.
                if (language == PlayerPrefs.GetInt("language"))
                {
                    transform.GetChild(0).GetComponent<Text>().color = Color.white;
                }
                else
                {
                    transform.GetChild(0).GetComponent<Text>().color = Color.gray;
                }
            }
            if (!thisIsGameStart && titleText)
            {
                // Title labels follow language changes every frame, without the count suffix.
                if (Camera.main.GetComponent<YukkuriSpawn>().language == 0)
                {
                    GetComponent<Text>().text = english;
                }
                else if (Camera.main.GetComponent<YukkuriSpawn>().language == 1)
                {
                    GetComponent<Text>().text = japanese;
                }
                else if (Camera.main.GetComponent<YukkuriSpawn>().language == 2)
                {
                    GetComponent<Text>().text = chinese;
                }
                else if (Camera.main.GetComponent<YukkuriSpawn>().language == 3)
                {
                    GetComponent<Text>().text = korean;
                }
            }



            // gameStart 1 becomes 2 on the next Update. The Update after that writes a random
            // soundTimer between 2000 and 3000 and loads scene 1.
            if (gameStart >= 1)
            {
                if (gameStart >= 2)
                {
                    PlayerPrefs.SetFloat("soundTimer", UnityEngine.Random.Range(2000f, 3000f));
                    Application.LoadLevel(1);
                }
                else
                {
                    gameStart++;
                }
            }
        }
    }
    public void OnClick()
    {
        if (!gameOver)
        {


            if (thisIsGameStart)
            {
                // Only the first press counts; later presses find gameStart already nonzero.
                if (gameStart == 0)
                {
                    if (Camera.main.GetComponent<YukkuriSpawn>().language == 0)
                    {
                        // Passes the string for the current language to the child's
                        // LanguageSelect, whose own Update shows it if that child is a title
                        // label.
                        transform.GetChild(0).GetComponent<LanguageSelect>().english = english;
                    }
                    else if (Camera.main.GetComponent<YukkuriSpawn>().language == 1)
                    {
                        transform.GetChild(0).GetComponent<LanguageSelect>().japanese = japanese;
                    }
                    else if (Camera.main.GetComponent<YukkuriSpawn>().language == 2)
                    {
                        transform.GetChild(0).GetComponent<LanguageSelect>().chinese = chinese;
                    }
                    else if (Camera.main.GetComponent<YukkuriSpawn>().language == 3)
                    {
                        transform.GetChild(0).GetComponent<LanguageSelect>().korean = korean;
                    }
                    gameStart = 1;
                }
            }
            else
            {
                // A negative language value marks a button that stores nothing.
                if (language >= 0)
                {
                    PlayerPrefs.SetInt("language", language);
                    Camera.main.GetComponent<YukkuriSpawn>().language = language;
                }
            }
        }
    }
}
