using UnityEngine;
using UnityEngine.UI;

public class GetValue_QuestionsPremium : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Settings.control must already exist when this Start runs, or this throws.
        this.gameObject.GetComponent<Text>().text = Settings.control.TotalQuestionsPro.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
