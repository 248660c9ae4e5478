using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

public class GameControl : MonoBehaviour
{
    public static GameControl control;

    public GameObject ReviewPanel;
    public Text QuestionNumber;
    // A, B, C... in order
    public Toggle[] Options;

    public int currentQuestion;
    public bool HasClickOption;

    private string fileName;
    private ExamData data;

    void Awake()
    {
        control = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        if (Settings.control.isNewExam)
        {
            fileName = Settings.control.startFileName + DateTime.Now.ToString("yyyyMMddHHmmss");

            int[] questions = Enumerable.Range(0, Settings.control.TotalQuestionsPro).ToArray();
            if (!fileName.Contains("Practice"))
            {
                Random.Shared.Shuffle(questions);
                questions = questions.Take(Settings.control.ExamQuestions).ToArray();
            }

            data = new ExamData();
            data.selectQuestions = questions;
            data.selectAnswers = questions.Select(q => Settings.control.QuestionAnswers[q]).ToArray();
            data.UserAnswers = Enumerable.Repeat(string.Empty, questions.Length).ToArray();
            data.markQuestions = new bool[questions.Length];
            data.IsEvaluated = false;
            data.leftTime = Settings.control.ExamTime;
            currentQuestion = 1;
            Save();
        }
        else
        {
            fileName = Settings.control.startFileName;

            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/" + fileName, FileMode.Open);
            data = (ExamData)bf.Deserialize(file);
            file.Close();

            currentQuestion = data.currentQuestion;
        }

        ShowQuestion();
    }

    public void forward()
    {
        SaveAnswer();
        currentQuestion = Math.Min(currentQuestion + 1, data.UserAnswers.Length);
        ShowQuestion();
    }

    public void back()
    {
        SaveAnswer();
        currentQuestion = Math.Max(currentQuestion - 1, 1);
        ShowQuestion();
    }

    public void backFromReview()
    {
        ReviewPanel.SetActive(false);
        ShowQuestion();
    }

    private void ShowQuestion()
    {
        QuestionNumber.text = currentQuestion + "/" + data.UserAnswers.Length;
        for (int i = 0; i < Options.Length; i++)
        {
            Options[i].isOn = data.UserAnswers[currentQuestion - 1].Contains((char)('A' + i));
        }
    }

    private void SaveAnswer()
    {
        if (HasClickOption)
        {
            string answer = string.Empty;
            for (int i = 0; i < Options.Length; i++)
            {
                if (Options[i].isOn)
                {
                    answer += (char)('A' + i);
                }
            }
            data.UserAnswers[currentQuestion - 1] = answer;
            Save();
            HasClickOption = false;
        }
    }

    private void Save()
    {
        data.currentQuestion = currentQuestion;

        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/" + fileName);
        bf.Serialize(file, data);
        file.Close();
    }
}
