// The start: does Unity's part for the app on this machine. It loads the start screen, prints it,
// then taps "Practice", chooses B, swipes left and prints the question shown.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

Scenes.Register();
Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MCSA-70-483");
Directory.CreateDirectory(Application.persistentDataPath);

Engine.LoadScene("start");
Engine.Frame();
Console.WriteLine(StartControl.control.ExamTitle.text);
Console.WriteLine(StartControl.control.ExamFullName.text);
foreach (RectTransform panel in new[] { StartControl.control.HistoryPanelPractice, StartControl.control.HistoryPanelExam })
{
    foreach (startExam item in panel.gameObject.GetComponentsInChildren<startExam>())
    {
        Console.WriteLine("- " + item.gameObject.GetComponentInChildren<Text>().text.Replace("\n", " | "));
    }
}

StartControl.control.ShowPracticeUI();
GameObject.Find("Practice").GetComponent<startExam>().startNew();
while (GameControl.control == null)
{
    Engine.Frame();
}
Engine.Frame();

GameObject.Find("B").GetComponent<Toggle>().isOn = true;
GameObject.Find("B").GetComponent<HasOptionChanged>().optionChanged();
TapDetect swipe = GameObject.Find("PanelQuestion").GetComponent<TapDetect>();
swipe.OnPointerDown(new PointerEventData { position = new Vector2(600, 800) });
swipe.OnPointerUp(new PointerEventData { position = new Vector2(300, 800) });
Engine.Frame();
Console.WriteLine("Practice question shown: " + GameControl.control.QuestionNumber.text);
