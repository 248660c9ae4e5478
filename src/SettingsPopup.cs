using UnityEngine;
using UnityEngine.UI;

public class SettingsPopup : MonoBehaviour
{
    

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Open()
    {
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Toggles visibility. activeSelf ignores inactive parents, so this flips even while the popup
    /// is hidden by an ancestor.
    /// </summary>
    public void checkEnable()
    {
        if(gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
}
