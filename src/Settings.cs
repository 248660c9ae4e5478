/*
 * Holds app-wide exam configuration, the answer key and cross-scene flags in one instance that
 * survives scene loads, reached through the static control field. Other scripts read the exam
 * settings and write the flags: the start screen reads isFromPractice and isFromExam to pick a
 * panel, and the startExam buttons set startFileName, isNewExam and tmpdeleteFileName before
 * handing over to StartControl. The upgrade flag is kept in IAP.data under the persistent data
 * path, read during Awake and written with a true value when the file is absent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class Settings : MonoBehaviour
{
    public static Settings control;
    public int fontSize = 50;
    public string tmpdeleteFileName = "";


    private void Awake()
    {
        // The first instance becomes the shared one and is kept across scene loads; any later
        // copy, such as one in a reloaded scene, destroys its own GameObject.
        if (control == null)
        {
            DontDestroyOnLoad(gameObject);
            control = this;
        }
        else if (control != this)
        {
            Destroy(gameObject);
        }

        isFromPractice = false;
        isFromExam = false;

        // Set before LoadIAP, which replaces it with the stored value whenever IAP.data exists.
        UpgradePro = true;

        LoadIAP();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    #region  -----AD Settings-------
    public string admobAppId_Android = "YOUR_ADMOB_APP_ID_ANDROID";
    public string admobBanner_Android = "YOUR_ADMOB_BANNER_ID_ANDROID";
    public string admobInterstitial_Android = "YOUR_ADMOB_INTERSTITIAL_ID_ANDROID";

    public string admobBanner_ios = "YOUR_ADMOB_BANNER_ID_IOS";
    public string admobInterstitial_ios = "YOUR_ADMOB_INTERSTITIAL_ID_IOS";
    #endregion

    #region  ------Exam Settings--------

    public string BrandName = "MCSA";
    public string ExamName = "70-483";
    public string ExamFullName = "Programming in C#";
    public int TotalQuestionsPro = 228;
    public int ExamQuestions = 40;
    /// <summary>
    /// Seconds; the start message shows 7200 as 7200 / 60 = 120 mins.
    /// </summary>
    public float ExamTime = 7200;

    public int TotalScores = 1000;
    /// <summary>
    /// The pass mark is the ratio of these two as a percentage, 700 / 1000 * 100 = 70%, and history
    /// scores are compared against it.
    /// </summary>
    public int PassScores = 700;

    /// <summary>
    /// One entry per question, 228 in all to match TotalQuestionsPro; an entry with several letters
    /// means several options must be chosen.
    /// </summary>
    public string[] QuestionAnswers = new string[] {
        // MQ1-10
        "A","C","A","BD","C","C","C","D","E","A",
        // MQ11-20
        "C","A","D","B","C","B","B","A","D","B",
        // MQ21-30
        "A","A","D","BD","D","BD","BF","C","C","A",
        // MQ31-40
        "D","B","C","D","B","B","D","A","C","D",
        // MQ41-48
        "B","D","C","D","B","B","E","C",
        // MQ49-58
        "D","AB","E","A","B","AC","DE","A","E","D",
        //  MQ59-68
        "BD","B","D","D","A","B","D","C","E","B",
        //  MQ69-78
        "C","CD","A","C","D","A","D","D","EF","D",
        //  MQ79-88
        "B","D","A","D","C","C","B","A","D","BE",
        //  MQ89-98
        "D","A","C","A","BD","B","C","B","A","B",
        //  MQ99-108
        "D","C","A","BE","B","A","DG","B","D","A",
        //  MQ109-118
        "D","D","B","A","D","A","B","D","A","B",
        //  MQ119-128
        "BC","E","A","B","D","A","C","B","B","D",
        //  MQ129-138
        "B","A","A","C","A","A","B","B","D","A",
        //  MQ139-148
        "B","B","A","AB","A","A","BC","CD","A","C",
        //  MQ149-158
        "BC","B","B","A","C","BD","G","D","E","B",
        //  MQ159-168
        "B","DE","E","D","B","C","B","B","BD","D",
        //  MQ169-178
        "A","D","D","D","E","D","A","B","AC","C",
        //  MQ179-188
        "C","B","A","A","D","C","D","D","D","A",
        //  MQ189-198
        "D","A","A","C","E","AB","A","C","A","B",
        //  MQ199-208
        "BD","B","B","AC","D","C","A","C","C","C",
        //  MQ209-218
        "A","C","D","C","E","D","C","A","D","AC",
        //  MQ219-228
        "C","C","AB","A","C","C","D","C","E","C"
    };
    #endregion


    #region  ----- IAP -----
    public bool UpgradePro;
    #endregion


    public bool isFromPractice;
    public bool isFromExam;
    public bool isNewExam;
    public bool isExamStart;

    #region   -----Save Settings-----
    public string saveFileName = "Exam";
    public string startFileName;
    #endregion


    #region  -----IAP-----
    /// <summary>
    /// File.Create overwrites any existing IAP.data, so the file holds only the latest flag.
    /// </summary>
    public void SaveIAP()
    {
        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/IAP.data");
        IAPData data = new IAPData();

        data.UpgradePro = UpgradePro;

        bf.Serialize(file, data);
        file.Close();
    }

    public void LoadIAP()
    {

        if (File.Exists(Application.persistentDataPath + "/IAP.data"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/IAP.data", FileMode.Open);
            // BinaryFormatter stores type and field names, so renaming IAPData or its field stops
            // earlier files from loading.
            IAPData data = (IAPData)bf.Deserialize(file);

            UpgradePro = data.UpgradePro;

            file.Close();
        }
        else
        {
            UpgradePro = true;
            SaveIAP();
        }
    }

    #endregion


}

[Serializable]
class IAPData
{
    public bool UpgradePro;
}
