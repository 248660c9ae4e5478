using UnityEngine;
using UnityEngine.SceneManagement;


using System;
using System.Runtime.Serialization.Formatters.Binary;


// This script shouldn't be attached to any GameObject

[Serializable]
class ExamData
{
    public int currentQuestion;
    public string[] UserAnswers;
    public bool[] markQuestions;
    public int[] selectQuestions;
    public string[] selectAnswers;

    public bool IsEvaluated;
    public float leftTime;
}
