/*
 * Keeps the UI width at a set number of UIRoot units by recomputing the root's manual height
 * whenever the screen size changes. Start records the base resolution as _nWidthFixValue and the
 * root's starting manual height. Update compares the screen size with the last one seen and, in
 * _WIDTH_FIX mode, sets manualHeight from the screen's aspect ratio.
 */
using System.Runtime.CompilerServices;
using UIDataClassGroup;
using UnityEngine;

public class UIRootScalingSubStyle : MonoBehaviour
{
    public enum ScalingSubStyleState
    {
        _INIT = 0,
        _WIDTH_FIX,                     // 가로 사이즈 기준 유지
    }

    // ## Compress Value ##
    public ScalingSubStyleState _enumScalingSubStyleState;
    public int _nWidthFixValue;

    // ## Field ##
    private UIRoot m_uiRoot;

    private Point m_pointBaseResolution = Point.zero;
    /// <summary>
    /// Starts at 0 by 0, so the first Update always counts as a change.
    /// </summary>
    private Point m_pointUseScreen = Point.zero;

    // ## Interface ##
    public Point pointBaseResolution { get { return m_pointBaseResolution; } }

    void Start()
    {
        m_uiRoot = GetComponent<UIRoot>();
        if (m_uiRoot == null)
        {
            Debug.LogError("Not Root Nodes 'UIRoot' Component!");
            enabled = false;
            return;
        }

        m_pointBaseResolution._nX = _nWidthFixValue;
        m_pointBaseResolution._nY = m_uiRoot.manualHeight;
    }

    void Update()
    {
        if ( ChangeResolution() == false )
            return;

        UpdateScalingSubStyleState();
    }

    void UpdateScalingSubStyleState()
    {
        switch (_enumScalingSubStyleState)
        {
            case ScalingSubStyleState._WIDTH_FIX:
                updateScalingSubStyleWidthFix();
                break;
        }
    }

    void updateScalingSubStyleWidthFix()
    {
        // Example: _nWidthFixValue 960 on a 1280 by 720 screen gives 960 * 0.5625 = 540.
        int nChangeManualHeight = Mathf.RoundToInt(_nWidthFixValue * ((float)Screen.height / Screen.width));
        m_uiRoot.manualHeight = nChangeManualHeight;
    }

    private bool ChangeResolution()
    {
        bool bUpdateSetting = false;
        if ( Screen.width != m_pointUseScreen._nX || Screen.height != m_pointUseScreen._nY)
        {
            m_pointUseScreen._nX = Screen.width;
            m_pointUseScreen._nY = Screen.height;

            bUpdateSetting = true;
        }

        return bUpdateSetting;
    }
}
