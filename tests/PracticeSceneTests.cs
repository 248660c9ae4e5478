using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PracticeSceneTests
{
    static string Shown => GameControl.control.QuestionNumber.text;

    [Fact]
    public void SessionsAreNewOrResumed()
    {
        App.StartNew("Practice");
        ExamData practice = App.LoadSession("Practice");
        Assert.Equal(Enumerable.Range(0, 228), practice.selectQuestions);
        Assert.All(practice.UserAnswers, answer => Assert.Equal("", answer));
        Assert.Equal("1/228", Shown);
        App.Open();
        StartControl.control.ShowPracticeUI();
        Assert.Contains("(In progress)\nUnanswered: 228\n", StartControl.control.HistoryPanelPractice.gameObject.GetComponentInChildren<Text>().text);

        App.StartNew("Exam");
        ExamData exam = App.LoadSession("Exam");
        Assert.Equal(40, exam.selectQuestions.Distinct().Count());
        Assert.NotEqual(Enumerable.Range(0, 40), exam.selectQuestions);
        Assert.Equal(exam.selectQuestions.Select(q => Settings.control.QuestionAnswers[q]), exam.selectAnswers);
        Assert.Equal("1/40", Shown);

        App.NewData();
        App.SaveSession("Exam1", false, new[] { "A", "", "C", "" }, new[] { "A", "B", "C", "D" }, 3);
        App.Open();
        StartControl.control.ShowExamUI();
        GameObject.Find("Exam1").GetComponent<startExam>().startE();
        App.Frames(3);
        Assert.Equal("3/4", Shown);
        Assert.True(GameObject.Find("C").GetComponent<Toggle>().isOn);
    }

    [Fact]
    public void SwipesMoveBetweenQuestions()
    {
        App.StartNew("Practice");
        App.Swipe(300, 500, 600, 500);
        Assert.Equal("1/228", Shown);
        App.Swipe(600, 500, 300, 500);
        Assert.Equal("2/228", Shown);
        App.Swipe(600, 500, 560, 500);
        App.Swipe(600, 500, 540, 300);
        Assert.Equal("2/228", Shown);
        App.Swipe(300, 500, 600, 500);
        Assert.Equal("1/228", Shown);
    }

    [Fact]
    public void ChosenAnswerIsSavedOnMovingOn()
    {
        App.StartNew("Practice");
        GameObject.Find("B").GetComponent<Toggle>().isOn = true;
        GameObject.Find("B").GetComponent<HasOptionChanged>().optionChanged();
        App.Swipe(600, 500, 300, 500);
        Assert.Equal("B", App.LoadSession("Practice").UserAnswers[0]);
        Assert.False(GameObject.Find("B").GetComponent<Toggle>().isOn);
        App.Swipe(300, 500, 600, 500);
        Assert.True(GameObject.Find("B").GetComponent<Toggle>().isOn);
    }

    [Fact]
    public void ReviewListGoesToTheQuestion()
    {
        App.StartNew("Practice");
        GameControl.control.ReviewPanel.SetActive(true);
        GameObject.Find("QuestionNo4").GetComponent<GoToQuestion>().GotoQ();
        Assert.Equal("5/228", Shown);
        Assert.False(GameControl.control.ReviewPanel.activeSelf);
    }

    [Fact]
    public void MenuBarsSlideAway()
    {
        App.StartNew("Practice");
        TapDetect tap = GameObject.Find("PanelQuestion").GetComponent<TapDetect>();
        RectTransform ui = GameObject.Find("UI").GetComponent<RectTransform>();
        tap.showMenu();
        Assert.Same(tap.downArrow, GameObject.Find("showMenu").GetComponent<Image>().sprite);
        App.Frames(1);
        Assert.Equal(1000 * Time.deltaTime, ui.localPosition.y);
        App.Frames(20);
        Assert.Equal(350, ui.localPosition.y);
        Assert.Equal(350, GameObject.Find("PanelQuestion").GetComponent<RectTransform>().offsetMax.y);
        tap.showMenu();
        Assert.Same(tap.upArrow, GameObject.Find("showMenu").GetComponent<Image>().sprite);
        App.Frames(20);
        Assert.Equal(0, ui.localPosition.y);
    }

    [Fact]
    public void PinchZoomsTheEnlargedImageWithinLimits()
    {
        App.StartNew("Practice");
        RectTransform image = GameObject.Find("EnlargeImage").GetComponent<RectTransform>();
        Pinch(20);
        Assert.Equal(1.1f, image.localScale.x, 4);
        Assert.Equal(1.1f, image.localScale.y, 4);

        image.localScale = new Vector3(3.5f, 3.5f, 1);
        Pinch(20);
        Assert.Equal(3.5f, image.localScale.x, 4);
        Pinch(-20);
        Assert.Equal(3.4f, image.localScale.x, 4);

        Input.touches = new[] { new Touch { position = new Vector2(100, 0), deltaPosition = new Vector2(20, 0), phase = TouchPhase.Moved } };
        Engine.Frame();
        Assert.Equal(3.4f, image.localScale.x, 4);
    }

    // Two touches 100 apart; the second one moves by change this frame
    static void Pinch(float change)
    {
        Input.touches = new[]
        {
            new Touch { position = new Vector2(0, 0), phase = TouchPhase.Stationary },
            new Touch { position = new Vector2(100 + change, 0), deltaPosition = new Vector2(change, 0), phase = TouchPhase.Moved }
        };
        Engine.Frame();
    }
}
