/*
 * Lets a pinch resize the object named EnlargeImage, using DetectTouchMovement.pinchDistanceDelta
 * after calling DetectTouchMovement.Calculate in each LateUpdate.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIZoomImage : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void LateUpdate()
    {

        float zoomSpeed = 0f;

        Quaternion currentRotation = transform.rotation;

        DetectTouchMovement.Calculate();

        if (Mathf.Abs(DetectTouchMovement.pinchDistanceDelta) > 0)
        {//zooming
            zoomSpeed = DetectTouchMovement.pinchDistanceDelta;

        }

        // Between scales 0.5 and 3 any pinch applies; above 3 only shrinking is allowed and below
        // 0.5 only growing. The scale changes by 0.005 per unit of delta, so a delta of 20 adds
        // 0.1.
        if ((GameObject.Find("EnlargeImage").GetComponent<RectTransform>().localScale.x < 3f && GameObject.Find("EnlargeImage").GetComponent<RectTransform>().localScale.x > 0.5f) 
            || (GameObject.Find("EnlargeImage").GetComponent<RectTransform>().localScale.x > 3f && zoomSpeed < 0)
            || (GameObject.Find("EnlargeImage").GetComponent<RectTransform>().localScale.x < 0.5f && zoomSpeed > 0)) 
        {
            RectTransform gObjectRect = GameObject.Find("EnlargeImage").GetComponent<RectTransform>();
            gObjectRect.localScale = gObjectRect.localScale + new Vector3(.005f, .005f, 0) * zoomSpeed;
        }
    }
}
