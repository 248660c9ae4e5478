using UnityEngine;
using UnityEngine.UI;

public class SetFontSlideValue : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Resyncs the child slider to the stored font size each time this object is enabled.
    /// </summary>
    void OnEnable()
    {
        if (this.gameObject.GetComponentInChildren<Slider>().value != Settings.control.fontSize)
        {
            this.gameObject.GetComponentInChildren<Slider>().value = Settings.control.fontSize;
        }
    }
}
