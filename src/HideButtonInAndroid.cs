using UnityEngine;

public class HideButtonInAndroid : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Deactivates this object the first time it starts, whatever the platform.
        this.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
