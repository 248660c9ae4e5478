// Does Unity's part for the app: builds each scene's objects in code, as its scene file would hold them.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.scenes["start"] = BuildStart;
        Engine.scenes["practice"] = BuildPractice;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent?.transform, false);
        gameObject.SetActive(active);
        return gameObject;
    }

    static Text MakeText(string name, GameObject parent = null)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    static void BuildStart()
    {
        Make("Settings").AddComponent<Settings>();
        Make("AdControl").AddComponent<AdControl>();

        StartControl start = Make("StartControl").AddComponent<StartControl>();
        start.StartUI = Make("StartUI");
        start.PracticeUI = Make("PracticeUI");
        start.ExamUI = Make("ExamUI");
        start.Msg_DeleteConfirm = Make("Msg_DeleteConfirm", null, false);
        start.PremiumVersion = Make("PremiumVersion", start.StartUI, false);
        start.ExamTitle = MakeText("ExamTitle", start.StartUI);
        start.ExamFullName = MakeText("ExamFullName", start.StartUI);
        start.TitlePractice = MakeText("TitlePractice", start.PracticeUI);
        start.TitleExam = MakeText("TitleExam", start.ExamUI);
        start.PracticeBackground = new Sprite();
        start.ExamBackground = new Sprite();

        Make("Practice", start.PracticeUI).AddComponent<startExam>();
        Make("Exam", start.ExamUI).AddComponent<startExam>();
        start.HistoryPanelPractice = Make("HistoryPanelPractice", start.PracticeUI).GetComponent<RectTransform>();
        start.HistoryPanelExam = Make("HistoryPanelExam", start.ExamUI).GetComponent<RectTransform>();

        // Prefabs are not in the scene: they wait under an inactive holder
        GameObject history = Make("prefabHistory", Make("Prefabs", null, false));
        history.AddComponent<Image>();
        history.AddComponent<startExam>();
        MakeText("Text", history);
        Make("delete", history, false).AddComponent<Image>();
        start.prefabHistory = history;

        start.StatusBar = Make("StatusBar", null, false);
        start.StatusPrecess = Make("StatusPrecess", start.StatusBar);

        Msg_ExamStart message = Make("Msg_ExamStart").AddComponent<Msg_ExamStart>();
        message.Exam = MakeText("Exam", message.gameObject);
        message.Questions = MakeText("Questions", message.gameObject);
        message.Length = MakeText("Length", message.gameObject);
        message.Pass = MakeText("Pass", message.gameObject);

        MakeText("QuestionsPremium", start.StartUI).gameObject.AddComponent<GetValue_QuestionsPremium>();

        GameObject popup = Make("SettingsPopup", start.StartUI, false);
        Make("FontSlider", popup).AddComponent<Slider>();
        popup.AddComponent<SettingsPopup>();
        popup.AddComponent<SetFontSlideValue>();

        Make("Restore", start.StartUI).AddComponent<HideButtonInAndroid>();
    }

    static void BuildPractice()
    {
        GameControl game = Make("GameControl").AddComponent<GameControl>();
        game.QuestionNumber = MakeText("QuestionNumber");
        game.ReviewPanel = Make("PanelReview", null, false);
        for (int i = 0; i < 228; i++)
        {
            Make("QuestionNo" + i, game.ReviewPanel).AddComponent<GoToQuestion>();
        }

        Make("UI");
        Make("UI2");
        GameObject question = Make("PanelQuestion");
        game.Options = new Toggle[7];
        for (int i = 0; i < game.Options.Length; i++)
        {
            game.Options[i] = Make(((char)('A' + i)).ToString(), question).AddComponent<Toggle>();
            game.Options[i].gameObject.AddComponent<HasOptionChanged>();
        }
        Make("showMenu").AddComponent<Image>();
        TapDetect tap = question.AddComponent<TapDetect>();
        tap.upArrow = new Sprite();
        tap.downArrow = new Sprite();

        Make("EnlargeImage").AddComponent<UIZoomImage>();
    }
}
