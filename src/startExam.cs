/*
 * Handles buttons whose GameObject name is taken as a save file name: startE resumes that file,
 * startNew starts it afresh, and DeleteSavedHistory asks for confirmation, each passing the name
 * through Settings to StartControl.
 */
using UnityEngine;
using UnityEngine.UI;

public class startExam : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void startE()
    {
        Settings.control.isNewExam = false;
        Settings.control.startFileName = this.gameObject.name;
        StartControl.control.startGame();
    }

    public void startNew()
    {
        Settings.control.isNewExam = true;
        Settings.control.startFileName = this.gameObject.name;
        StartControl.control.startGame();
    }

    public void DeleteSavedHistory()
    {
        Settings.control.tmpdeleteFileName = this.gameObject.name;
        StartControl.control.ShowDeleteSavedFileConfirm();
    }
}
