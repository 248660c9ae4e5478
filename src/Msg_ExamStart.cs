using UnityEngine;
using UnityEngine.UI;
using System;

public class Msg_ExamStart : MonoBehaviour
{
    public Text Exam;
    public Text Questions;
    public Text Length;
    public Text Pass;
    // Start is called before the first frame update
    void Start()
    {
        Exam.text = Settings.control.ExamName;
        Questions.text = Settings.control.ExamQuestions.ToString();
        // ExamTime is in seconds, so 7200 shows "120 mins".
        Length.text = ((int)(Settings.control.ExamTime / 60)).ToString() + " mins";
        // The float cast avoids integer division. With 700 of 1000 this shows "70%".
        Pass.text = Math.Round(Settings.control.PassScores / ((float)Settings.control.TotalScores) * 100f, 2, MidpointRounding.AwayFromZero) + "%";
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
