/*
 * Runs the start scene: on Start it turns every saved session file in the persistent data path
 * into a history entry, fills the titles from Settings, and opens the start, practice or exam
 * panel according to flags left in Settings. Each entry is named after its file, which lets the
 * entry's buttons pass that name back through Settings for resuming or deleting. Load fills the
 * UserAnswers, selectAnswers, IsEvaluated and leftTime fields that Start then reads to score an
 * entry, and startGame loads the practice scene asynchronously while Update widens a progress bar.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using System.Runtime.Serialization.Formatters.Binary;

public class StartControl : MonoBehaviour
{
    public static StartControl control;

    public GameObject StartUI;
    public GameObject PracticeUI;
    public GameObject ExamUI;

    public GameObject Msg_DeleteConfirm;

    public GameObject PremiumVersion;

    public Text ExamTitle;
    public Text ExamFullName;

    public Text TitlePractice;
    public Text TitleExam;

    public Sprite PracticeBackground;
    public Sprite ExamBackground;
    public GameObject prefabHistory;
    public RectTransform HistoryPanelPractice;
    public RectTransform HistoryPanelExam;

    public string[] UserAnswers;
    public string[] selectAnswers;

    public bool IsEvaluated;
    public float leftTime;

    private AsyncOperation async;

    public GameObject StatusBar;
    public GameObject StatusPrecess;

    /// <summary>
    /// Delete icons found inside each history entry; they are switched on together after all
    /// entries are built.
    /// </summary>
    private List<GameObject> deleteItems = new List<GameObject>();

    // Start is called before the first frame update
    void Start()
    {
        // Assigned on every start-scene load, so the static reference points at the live instance
        // when history buttons call it.
        control = this;


        AdControl.control.ShowBannerAD();

        PremiumVersion.SetActive(true);
        

        string[] fileArray = Directory.GetFiles(Application.persistentDataPath);
        foreach (string s in fileArray)
        {
            // Cleared before each file so nothing from the previous file carries over.
            UserAnswers = null;
            selectAnswers = null;
            IsEvaluated = false;
            leftTime = 0;
            // The test runs on the full path and Practice is checked first, so a path containing
            // both words is listed as practice; the entry name runs from the first match to the
            // end of the path, so a path ending in /Practice3 gives Practice3.
            if (s.Contains("Practice"))
            {
                GameObject newHis = Instantiate(prefabHistory);
                newHis.transform.SetParent(HistoryPanelPractice, false);

                newHis.name = s.Substring(s.IndexOf("Practice"));
                newHis.GetComponent<Image>().sprite = PracticeBackground;

                Image[] myImages = newHis.GetComponentsInChildren<Image>();
                foreach (Image img in myImages)
                {
                    if (img.gameObject.name == "delete")
                    {
                        deleteItems.Add(img.gameObject);
                    }
                }


                // 加载状态
                Load(s.Substring(s.IndexOf("Practice")));

                // An empty string marks an unanswered question; answered ones are graded against
                // the stored selectAnswers entry of the same index.
                int unAnswered = 0;
                int numberCorrect = 0;
                for(int x = 0;x<UserAnswers.Length;x++)
                {
                    if (UserAnswers[x] == string.Empty)
                    {
                        unAnswered += 1;
                    }
                    else
                    {
                        if (checkIfAnswerCorrect(UserAnswers[x], selectAnswers[x]))
                        {
                            numberCorrect += 1;
                        }                        
                    }
                }

                if (IsEvaluated)
                {
                    double score = 0.00;
                    // The score is the share of all questions answered correctly, with unanswered
                    // ones counting as wrong: 29 of 40 gives 72.5, which passes against 700 / 1000
                    // * 100 = 70, while 27 of 40 gives 67.5 and fails.
                    double calculateScore = ((float)numberCorrect / UserAnswers.Length) * 100f;
                    score = Math.Round(calculateScore, 2, MidpointRounding.AwayFromZero);
                    string PassOrFail = string.Empty;

                    if (score >= (Settings.control.PassScores / (float)Settings.control.TotalScores) * 100f)
                    {
                        PassOrFail = "Pass";
                    }
                    else
                    {
                        PassOrFail = "Fail";
                    }

                    newHis.GetComponentInChildren<Text>().text = s.Substring(s.IndexOf("Practice")) + " (Completed)" +
                                "\nScore: " + score + "%, " + PassOrFail +
                                "\nupdated:" + File.GetCreationTime(s).ToString();
                }
                else
                {
                    newHis.GetComponentInChildren<Text>().text = s.Substring(s.IndexOf("Practice")) + " (In progress)" +
                                "\nUnanswered: " + unAnswered +
                                "\nupdated:" + File.GetCreationTime(s).ToString();
                }
            }
            else if (s.Contains("Exam"))
            {
                GameObject newHis = Instantiate(prefabHistory);
                newHis.transform.SetParent(HistoryPanelExam, false);

         

                // Same naming and scoring as the practice branch, but the entry is placed in the
                // exam history panel.
                newHis.name = s.Substring(s.IndexOf("Exam"));
                newHis.GetComponent<Image>().sprite = ExamBackground;


                Image[] myImages = newHis.GetComponentsInChildren<Image>();
                foreach (Image img in myImages)
                {
                    if (img.gameObject.name == "delete")
                    {
                        deleteItems.Add(img.gameObject);
                    }
                }




                // 加载状态
                Load(s.Substring(s.IndexOf("Exam")));

                int unAnswered = 0;
                int numberCorrect = 0;
                string CorrectQuestion = string.Empty;
                for (int x = 0; x < UserAnswers.Length; x++)
                {
                    if (UserAnswers[x] == string.Empty)
                    {
                        unAnswered += 1;
                    }
                    else
                    {
                        if (checkIfAnswerCorrect(UserAnswers[x], selectAnswers[x]))
                        {
                            numberCorrect += 1;
                            CorrectQuestion = CorrectQuestion + x + ",";
                        }
                    }
                }

                if (IsEvaluated)
                {
                    double score = 0.00;
                    double calculateScore = ((float)numberCorrect / UserAnswers.Length) * 100f;
                    score = Math.Round(calculateScore, 2, MidpointRounding.AwayFromZero);
                    string PassOrFail = string.Empty;
                    

                    if (score >= (Settings.control.PassScores / (float)Settings.control.TotalScores) * 100f)
                    {
                        PassOrFail = "Pass";
                    }
                    else
                    {
                        PassOrFail = "Fail";
                    }

                    newHis.GetComponentInChildren<Text>().text = s.Substring(s.IndexOf("Exam")) + " (Completed)" +
                                "\nScore: " + score + "%, " + PassOrFail +
                                "\nupdated:" + File.GetCreationTime(s).ToString();
                }
                else
                {
                    newHis.GetComponentInChildren<Text>().text = s.Substring(s.IndexOf("Exam")) + " (In progress)" +
                                "\nunanswered: " + unAnswered +
                                "\nupdated:" + File.GetCreationTime(s).ToString();
                }
            }
            

        }

        ExamTitle.text = Settings.control.BrandName + ": " + Settings.control.ExamName;
        ExamFullName.text = Settings.control.ExamFullName;

        TitlePractice.text = Settings.control.ExamName;
        TitleExam.text = Settings.control.ExamName;

        // Reset each time the start scene opens.
        Settings.control.isExamStart = false;


        detectDeleteButtonVisible();

        // Each flag is cleared once used, so a later return with neither flag set falls back to
        // the start panel.
        if (Settings.control.isFromPractice)
        {
            Settings.control.isFromPractice = false;
            ShowPracticeUI();
        }
        else if (Settings.control.isFromExam)
        {
            Settings.control.isFromExam = false;
            ShowExamUI();
        }
        else
        {
            ShowStartUI();
        }
    }

    /// <summary>
    /// Without a colon the answers must match exactly, so BD does not match DB. With a colon the
    /// key is split into groups that occupy consecutive segments of the user answer of the same
    /// lengths, and each group's letters must all appear in its segment in any order: key AB:C
    /// accepts BAC but rejects ABD, since D is not C. An empty user answer fails at once, and one
    /// shorter than the summed group lengths makes Substring throw.
    /// </summary>
    public bool checkIfAnswerCorrect(string userAnswer, string correctAnswer)
    {
        if (correctAnswer.Contains(":"))
        {
            if (userAnswer == string.Empty)
            {
                return false;
            }

            string[] correctAnswers = correctAnswer.Split(':');
            int nextLengthStart = 0;

            for (int i = 0; i < correctAnswers.Length; i++)
            {


                for (int j = 0; j < correctAnswers[i].Length; j++)
                {
                    if (!userAnswer.Substring(nextLengthStart, correctAnswers[i].Length).Contains(correctAnswers[i][j].ToString()))
                    {
                        return false;
                    }
                }
                nextLengthStart = nextLengthStart + correctAnswers[i].Length;

            }
            return true;
        }
        else
        {
            if (userAnswer == correctAnswer)
            {
                return true;
            }
            return false;
        }
    }

    public void Rate()
    {
        Application.OpenURL("market://details?id=com.pridabex.ITCertifications.Microsoft.C70_483");
    }

    public void MoreExam()
    {
        Application.OpenURL("market://search?q=pub:Pridabex+Corp.");
    }

    /// <summary>
    /// Turns on every delete icon gathered while the history entries were built.
    /// </summary>
    private void detectDeleteButtonVisible()
    {
        for (int i = 0; i < deleteItems.Count; i++)
        {
            deleteItems[i].SetActive(true);
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // async is set only once startGame begins loading; the bar width is progress times 845, so
        // 0.5 gives 422.5, and the height is kept.
        if (async != null)
        {
            RectTransform rt2 = StatusPrecess.GetComponent<RectTransform>();
            rt2.sizeDelta = new Vector2(async.progress * 845, rt2.sizeDelta.y);
        }

    }

    #region  -----Function-----
    /// <summary>
    /// The banner ad is hidden on the start panel and shown on the practice and exam panels.
    /// </summary>
    public void ShowStartUI()
    {
        StartUI.SetActive(true);
        PracticeUI.SetActive(false);
        ExamUI.SetActive(false);

        // Banner Ad
        AdControl.control.bannerView.Hide();
    }

    public void ShowPracticeUI()
    {
        StartUI.SetActive(false);
        PracticeUI.SetActive(true);
        ExamUI.SetActive(false);

        // Banner Ad
        AdControl.control.bannerView.Show();
    }

    public void ShowExamUI()
    {
        StartUI.SetActive(false);
        PracticeUI.SetActive(false);
        ExamUI.SetActive(true);

        // Banner Ad
        AdControl.control.bannerView.Show();
    }

    public void ShowDeleteSavedFileConfirm()
    {
        Msg_DeleteConfirm.SetActive(true);
    }

    /// <summary>
    /// The history entry was named after its file, so GameObject.Find with the same name finds the
    /// entry to remove; an empty name, as left by a cancel or an earlier delete, does nothing.
    /// </summary>
    public void DeleteSavedFile()
    {
        if (Settings.control.tmpdeleteFileName != string.Empty)
        {
            File.Delete(Application.persistentDataPath + "/" + Settings.control.tmpdeleteFileName);
            Destroy(GameObject.Find(Settings.control.tmpdeleteFileName));

            Settings.control.tmpdeleteFileName = string.Empty;
        }
    }

    public void CancelDeleteSavedFile()
    {
        Settings.control.tmpdeleteFileName = string.Empty;
    }

    /// <summary>
    /// Reads a serialized ExamData from the persistent data path into this object's fields; a file
    /// holding some other type makes the cast throw.
    /// </summary>
    public void Load(string fileName)
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Open(Application.persistentDataPath + "/" + fileName, FileMode.Open);
        ExamData data = (ExamData)bf.Deserialize(file);

        UserAnswers = data.UserAnswers;
        IsEvaluated = data.IsEvaluated;
        selectAnswers = data.selectAnswers;
        leftTime = data.leftTime;

        file.Close();
    }


    /// <summary>
    /// The banner is removed and the status bar shown before the load starts, so the bar is visible
    /// while Update draws it.
    /// </summary>
    public void startGame()
    {
        // 删除Banner广告
        AdControl.control.RemoveBannerAD();

        StatusBar.SetActive(true);
        StartCoroutine(LoadALevel());

    }

    IEnumerator LoadALevel()
    {
        // Practice and exam entries both load this same scene; Settings.startFileName and
        // isNewExam carry which session it is.
        async = SceneManager.LoadSceneAsync("practice");
        yield return async;
    }

    #endregion


}
