using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartSceneTests
{
    [Fact]
    public void OpenAppShowsTheExamAndHidesTheBanner()
    {
        App.NewData();
        App.Open();
        StartControl start = StartControl.control;
        Assert.Equal("MCSA: 70-483", start.ExamTitle.text);
        Assert.Equal("Programming in C#", start.ExamFullName.text);
        Assert.Equal("70-483", start.TitlePractice.text);
        Assert.Equal("70-483", start.TitleExam.text);
        Assert.NotNull(AdControl.control.bannerView);
        Assert.False(AdControl.control.bannerView.shown);
        Assert.True(start.PremiumVersion.activeSelf);
        Assert.False(Settings.control.isExamStart);
    }

    [Fact]
    public void SavedSessionsAreListedWithScoreOrProgress()
    {
        App.NewData();
        App.SaveSession("Exam1", true, new[] { "A", "BD", "C", "A" }, new[] { "A", "BD", "C", "B" });
        string[] sevenOfTen = { "A", "A", "A", "A", "A", "A", "A", "B", "B", "B" };
        App.SaveSession("Exam2", true, sevenOfTen, Enumerable.Repeat("A", 10).ToArray());
        App.SaveSession("Exam3", true, new[] { "A", "B", "C" }, new[] { "A", "B", "D" });
        App.SaveSession("Practice1", false, new[] { "A", "", "" }, new[] { "B", "C", "D" });
        App.SaveSession("Practice2", true, sevenOfTen, Enumerable.Repeat("A", 10).ToArray());
        App.Open();

        StartControl.control.ShowExamUI();
        GameObject passed = GameObject.Find("Exam1");
        Assert.StartsWith("Exam1 (Completed)\nScore: 75%, Pass\nupdated:", passed.GetComponentInChildren<Text>().text);
        Assert.Same(StartControl.control.ExamBackground, passed.GetComponent<Image>().sprite);
        Assert.True(passed.GetComponentsInChildren<Image>().Single(i => i.name == "delete").gameObject.activeSelf);
        // reaching the pass mark passes
        Assert.StartsWith("Exam2 (Completed)\nScore: 70%, Pass\n", GameObject.Find("Exam2").GetComponentInChildren<Text>().text);
        Assert.StartsWith("Exam3 (Completed)\nScore: 66.67%, Fail\n", GameObject.Find("Exam3").GetComponentInChildren<Text>().text);

        StartControl.control.ShowPracticeUI();
        GameObject practice = GameObject.Find("Practice1");
        Assert.Contains(practice.GetComponent<startExam>(), StartControl.control.HistoryPanelPractice.gameObject.GetComponentsInChildren<startExam>());
        Assert.StartsWith("Practice1 (In progress)\nUnanswered: 2\nupdated:", practice.GetComponentInChildren<Text>().text);
        Assert.StartsWith("Practice2 (Completed)\nScore: 70%, Pass\n", GameObject.Find("Practice2").GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void AnswersAreCheckedExactlyOrGroupByGroup()
    {
        App.NewData();
        App.Open();
        StartControl start = StartControl.control;
        Assert.True(start.checkIfAnswerCorrect("BD", "BD"));
        Assert.False(start.checkIfAnswerCorrect("DB", "BD"));
        Assert.False(start.checkIfAnswerCorrect("", "A"));
        Assert.True(start.checkIfAnswerCorrect("BAC", "AB:C"));
        Assert.False(start.checkIfAnswerCorrect("ACB", "AB:C"));
        Assert.False(start.checkIfAnswerCorrect("", "AB:C"));
    }

    [Fact]
    public void PanelsSwitchAndTheBannerFollows()
    {
        App.NewData();
        App.Open();
        StartControl start = StartControl.control;
        start.ShowPracticeUI();
        Assert.Equal(new[] { false, true, false }, new[] { start.StartUI.activeSelf, start.PracticeUI.activeSelf, start.ExamUI.activeSelf });
        Assert.True(AdControl.control.bannerView.shown);
        start.ShowExamUI();
        Assert.Equal(new[] { false, false, true }, new[] { start.StartUI.activeSelf, start.PracticeUI.activeSelf, start.ExamUI.activeSelf });
        start.ShowStartUI();
        Assert.Equal(new[] { true, false, false }, new[] { start.StartUI.activeSelf, start.PracticeUI.activeSelf, start.ExamUI.activeSelf });
        Assert.False(AdControl.control.bannerView.shown);

        Settings.control.isFromExam = true;
        Engine.LoadScene("start");
        Engine.Frame();
        Assert.True(StartControl.control.ExamUI.activeSelf);
        Assert.False(StartControl.control.StartUI.activeSelf);
        Assert.False(Settings.control.isFromExam);
    }

    [Fact]
    public void DeletingASessionAsksFirst()
    {
        string data = App.NewData();
        App.SaveSession("Practice1", false, new[] { "" }, new[] { "A" });
        App.Open();
        StartControl.control.ShowPracticeUI();

        GameObject.Find("Practice1").GetComponent<startExam>().DeleteSavedHistory();
        Assert.Equal("Practice1", Settings.control.tmpdeleteFileName);
        Assert.True(StartControl.control.Msg_DeleteConfirm.activeSelf);
        StartControl.control.CancelDeleteSavedFile();
        Assert.Equal("", Settings.control.tmpdeleteFileName);
        Assert.True(File.Exists(data + "/Practice1"));
        Assert.NotNull(GameObject.Find("Practice1"));

        GameObject.Find("Practice1").GetComponent<startExam>().DeleteSavedHistory();
        StartControl.control.DeleteSavedFile();
        Assert.False(File.Exists(data + "/Practice1"));
        Assert.Null(GameObject.Find("Practice1"));
    }

    [Fact]
    public void StartingNewLoadsThePracticeSceneWithProgress()
    {
        App.NewData();
        App.Open();
        StartControl.control.ShowPracticeUI();
        GameObject.Find("Practice").GetComponent<startExam>().startNew();
        Assert.True(Settings.control.isNewExam);
        Assert.Equal("Practice", Settings.control.startFileName);
        Assert.Null(AdControl.control.bannerView);
        Assert.True(StartControl.control.StatusBar.activeSelf);

        Engine.Frame();
        Assert.Equal(0.9f * 845, StartControl.control.StatusPrecess.GetComponent<RectTransform>().sizeDelta.x);
        Assert.NotNull(GameObject.Find("GameControl"));
        Assert.Null(GameObject.Find("StartControl"));
    }

    [Fact]
    public void RateAndMoreExamsOpenTheMarket()
    {
        App.NewData();
        App.Open();
        StartControl.control.Rate();
        Assert.StartsWith("market://details?id=", Application.openedURL);
        StartControl.control.MoreExam();
        Assert.StartsWith("market://search?q=", Application.openedURL);
    }

    [Fact]
    public void ExamStartMessageShowsTheExamSettings()
    {
        App.NewData();
        App.Open();
        Msg_ExamStart message = GameObject.Find("Msg_ExamStart").GetComponent<Msg_ExamStart>();
        Assert.Equal(new[] { "70-483", "40", "120 mins", "70%" }, new[] { message.Exam.text, message.Questions.text, message.Length.text, message.Pass.text });
    }

    [Fact]
    public void PremiumQuestionCountIsShown()
    {
        App.NewData();
        App.Open();
        Assert.Equal("228", GameObject.Find("QuestionsPremium").GetComponent<Text>().text);
    }

    [Fact]
    public void SettingsStayAcrossScenesAndKeepThePurchase()
    {
        string data = App.NewData();
        App.Open();
        Settings first = Settings.control;
        Assert.True(File.Exists(data + "/IAP.data"));
        Settings second = new GameObject("Settings").AddComponent<Settings>();
        Assert.Same(first, Settings.control);
        Assert.False(second.gameObject.activeSelf);
        Engine.LoadScene("start");
        Assert.True(first.gameObject.activeSelf);

        first.UpgradePro = false;
        first.SaveIAP();
        App.Open();
        Assert.NotSame(first, Settings.control);
        Assert.False(Settings.control.UpgradePro);
    }

    [Fact]
    public void SettingsPopupOpensAndSetsTheFontSlider()
    {
        App.NewData();
        App.Open();
        SettingsPopup popup = StartControl.control.StartUI.GetComponentInChildren<SettingsPopup>();
        Settings.control.fontSize = 40;
        popup.Open();
        Assert.True(popup.gameObject.activeSelf);
        Assert.Equal(40, popup.gameObject.GetComponentInChildren<Slider>().value);
        popup.checkEnable();
        Assert.False(popup.gameObject.activeSelf);
        popup.checkEnable();
        Assert.True(popup.gameObject.activeSelf);
        popup.Close();
        Assert.False(popup.gameObject.activeSelf);
    }

    [Fact]
    public void AndroidHidesTheButton()
    {
        App.NewData();
        App.Open();
        Assert.False(StartControl.control.StartUI.GetComponentInChildren<HideButtonInAndroid>().gameObject.activeSelf);
    }

    [Fact]
    public void ReadVceLogsEachInteger()
    {
        string data = App.NewData();
        File.WriteAllBytes(data + "/Isaca.vce", new byte[] { 1, 0, 0, 0, 255, 255, 255, 255 });
        App.Open();
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        new GameObject("readVCE").AddComponent<readVCE>();
        Engine.Frame();
        Console.SetOut(console);
        Assert.Equal(new[] { "1", "-1" }, log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
    }
}
