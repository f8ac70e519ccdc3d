/*
 * Stores the _nAcceptClickIndex of the last clicked object in a static field shared by all
 * instances, then runs the optional eventClick. Each instance's Awake resets the value to -1.
 */
using UnityEngine;

public class UIClickIndex : MonoBehaviour
{

    private static int nClickIndex = -1;
    public static int nSelectIndex { get { return nClickIndex; } }

    public EventProcess.EventProcessFunction eventClick;

    public UILabel _lbClickName;
    public int _nAcceptClickIndex = -1;

    void Awake()
    {
        nClickIndex = -1;
    }

    void OnClick()
    {
        nClickIndex = _nAcceptClickIndex;
        if (eventClick != null)
        {
            eventClick();
        }
    }
}
