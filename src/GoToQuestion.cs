using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GoToQuestion : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void GotoQ()
    {
        // Characters from index 10 on must parse as an int. For example, a suffix of "4" selects
        // question 5.
        GameControl.control.currentQuestion = int.Parse(gameObject.GetComponentInParent<RectTransform>().name.Substring(10)) + 1;

        GameControl.control.backFromReview();
        


    }
}
