/*
 * Turns pointer presses on its object into swipe navigation and slides a header area in and out. A
 * press records its start point and the release compares it with the end point: a mainly
 * horizontal move beyond 50 units calls GameControl back for a right swipe and forward for a left
 * one. showMenu flips IsTitleShow, and each Update eases the UI, UI2 and question panel toward the
 * shown or hidden positions captured in Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TapDetect : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Minimum travel in screen units on either axis before a release counts as a swipe; shorter
    /// moves are treated as taps and ignored.
    /// </summary>
    private float dragDistance = 50f;
    public GameObject UI;
    public Vector2 UIShowPosition;
    public Vector2 UIHidePosition;
    public GameObject UI2;
    public Vector2 UI2ShowPosition;
    public Vector2 UI2HidePosition;
    public GameObject QuestionPanel;
    public Vector2 QuestionPanelShowPosition;
    public Vector2 QuestionPanelHidePosition;
    /// <summary>
    /// True means the header is shown; Update keeps moving the three parts toward whichever state
    /// this selects.
    /// </summary>
    public bool IsTitleShow;
    private Vector3 fp;   //First touch position
    private Vector3 lp;   //Last touch position


    public Sprite upArrow;
    public Sprite downArrow;

    /// <summary>
    /// PointDown
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)
    {
        fp = eventData.position;
    }



    /// <summary>
    /// 松开
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerUp(PointerEventData eventData)
    {
        lp = eventData.position;
        // Travel past 50 on either axis counts as a drag, and the larger axis then decides
        // direction. Pressing at (100, 200) and releasing at (30, 210) gives dx 70, larger than dy
        // 10, with the end left of the start, so forward is called. Mainly vertical drags do
        // nothing.
        if (Mathf.Abs(lp.x - fp.x) > dragDistance || Mathf.Abs(lp.y - fp.y) > dragDistance)
        {//It's a drag
         //check if the drag is vertical or horizontal
            if (Mathf.Abs(lp.x - fp.x) > Mathf.Abs(lp.y - fp.y))
            {   //If the horizontal movement is greater than the vertical movement...
                if ((lp.x > fp.x))  //If the movement was to the right)
                {   //Right swipe
                    GameControl.control.back();
                }
                else
                {   //Left swipe

                    GameControl.control.forward();

                }
            }
   
            
        }
        
    }

    public void showMenu()
    {
        IsTitleShow = !IsTitleShow;

        if (IsTitleShow)
        {
            // The arrow icon is looked up by name on each call, so an object named showMenu must
            // exist in the scene.
            GameObject.Find("showMenu").GetComponent<Image>().sprite = upArrow;
        }
        else
        {
            GameObject.Find("showMenu").GetComponent<Image>().sprite = downArrow;
        }
    }

    /// <summary>
    /// Objects are found by name here, replacing anything assigned in the Inspector, and their
    /// current positions become the shown state; the hidden state is the same point 350 units
    /// higher.
    /// </summary>
    void Start()
    {
        UI = GameObject.Find("UI");
        UIShowPosition = UI.GetComponent<RectTransform>().localPosition;
        UIHidePosition = new Vector2(UI.GetComponent<RectTransform>().localPosition.x, UI.GetComponent<RectTransform>().localPosition.y + 350);

        UI2 = GameObject.Find("UI2");
        UI2ShowPosition = UI2.GetComponent<RectTransform>().localPosition;
        UI2HidePosition = new Vector2(UI2.GetComponent<RectTransform>().localPosition.x, UI2.GetComponent<RectTransform>().localPosition.y + 350);

        QuestionPanel = GameObject.Find("PanelQuestion");
        // The question panel uses offsetMax, its top-right corner offset, so hiding raises only
        // its top edge by 350 and the panel grows into the space the header leaves.
        QuestionPanelShowPosition = QuestionPanel.GetComponent<RectTransform>().offsetMax;
        QuestionPanelHidePosition = new Vector2(QuestionPanel.GetComponent<RectTransform>().offsetMax.x, QuestionPanel.GetComponent<RectTransform>().offsetMax.y + 350);

        IsTitleShow = true;
    }

    void Update()
    {
        if (IsTitleShow)
        {
            // Only y is compared because the shown and hidden points differ only in y. MoveTowards
            // advances at most 1000 units per second and lands exactly on the target, so a
            // 350-unit move takes about 0.35 seconds, after which this check stops further moves.
            if(UI.GetComponent<RectTransform>().localPosition.y != UIShowPosition.y 
                || UI2.GetComponent<RectTransform>().localPosition.y != UI2ShowPosition.y
                || QuestionPanel.GetComponent<RectTransform>().offsetMax.y != QuestionPanelShowPosition.y )
            {
                UI.GetComponent<RectTransform>().localPosition = Vector2.MoveTowards(new Vector2(UI.GetComponent<RectTransform>().localPosition.x,
                                                                                                  UI.GetComponent<RectTransform>().localPosition.y),
                                                                                                  UIShowPosition,
                                                                                                  1000 * Time.deltaTime);

                UI2.GetComponent<RectTransform>().localPosition = Vector2.MoveTowards(new Vector2(UI2.GetComponent<RectTransform>().localPosition.x,
                                                                                                  UI2.GetComponent<RectTransform>().localPosition.y),
                                                                                                  UI2ShowPosition,
                                                                                                  1000 * Time.deltaTime);

                QuestionPanel.GetComponent<RectTransform>().offsetMax = Vector2.MoveTowards(new Vector2(QuestionPanel.GetComponent<RectTransform>().offsetMax.x,
                                                                                                  QuestionPanel.GetComponent<RectTransform>().offsetMax.y),
                                                                                                  QuestionPanelShowPosition,
                                                                                                  1000 * Time.deltaTime);
            }
        }

        if (!IsTitleShow)
        {
            // Same easing toward the hidden points; if the flag flips mid-move, each part starts
            // from wherever it currently is.
            if (UI.GetComponent<RectTransform>().localPosition.y != UIHidePosition.y
                || UI2.GetComponent<RectTransform>().localPosition.y != UI2HidePosition.y
                || QuestionPanel.GetComponent<RectTransform>().offsetMax.y != QuestionPanelHidePosition.y)
            {

                UI.GetComponent<RectTransform>().localPosition = Vector2.MoveTowards(new Vector2(UI.GetComponent<RectTransform>().localPosition.x,
                                                                                                  UI.GetComponent<RectTransform>().localPosition.y),
                                                                                                  UIHidePosition,
                                                                                                  1000 * Time.deltaTime);

                UI2.GetComponent<RectTransform>().localPosition = Vector2.MoveTowards(new Vector2(UI2.GetComponent<RectTransform>().localPosition.x,
                                                                                                  UI2.GetComponent<RectTransform>().localPosition.y),
                                                                                                  UI2HidePosition,
                                                                                                  1000 * Time.deltaTime);

                QuestionPanel.GetComponent<RectTransform>().offsetMax = Vector2.MoveTowards(new Vector2(QuestionPanel.GetComponent<RectTransform>().offsetMax.x,
                                                                                                  QuestionPanel.GetComponent<RectTransform>().offsetMax.y),
                                                                                                  QuestionPanelHidePosition,
                                                                                                  1000 * Time.deltaTime);
            }
        }
        
    }
}
