using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The scripts share static singletons
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the app as the host does, on a persistentDataPath of the test's own.
static class App
{
    public static string NewData()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Application.persistentDataPath);
        return Application.persistentDataPath;
    }

    public static void Open()
    {
        Engine.Reset();
        Settings.control = null;
        Input.touches = new Touch[0];
        Scenes.Register();
        Engine.LoadScene("start");
        Engine.Frame();
    }

    // Taps the "Practice" or "Exam" button and waits for the practice scene.
    public static void StartNew(string button)
    {
        NewData();
        Open();
        if (button == "Practice")
        {
            StartControl.control.ShowPracticeUI();
        }
        else
        {
            StartControl.control.ShowExamUI();
        }
        GameObject.Find(button).GetComponent<startExam>().startNew();
        Frames(3);
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }

    public static void Swipe(float fromX, float fromY, float toX, float toY)
    {
        TapDetect tap = GameObject.Find("PanelQuestion").GetComponent<TapDetect>();
        tap.OnPointerDown(new PointerEventData { position = new Vector2(fromX, fromY) });
        tap.OnPointerUp(new PointerEventData { position = new Vector2(toX, toY) });
    }

    public static void SaveSession(string name, bool evaluated, string[] answers, string[] correct, int current = 1)
    {
        ExamData data = new ExamData
        {
            currentQuestion = current,
            UserAnswers = answers,
            selectAnswers = correct,
            selectQuestions = new int[answers.Length],
            markQuestions = new bool[answers.Length],
            IsEvaluated = evaluated
        };
        using FileStream file = File.Create(Path.Combine(Application.persistentDataPath, name));
        new BinaryFormatter().Serialize(file, data);
    }

    public static ExamData LoadSession(string prefix)
    {
        using FileStream file = File.OpenRead(Directory.GetFiles(Application.persistentDataPath, prefix + "*").Single());
        return (ExamData)new BinaryFormatter().Deserialize(file);
    }
}
