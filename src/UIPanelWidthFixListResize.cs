/*
 * Stretches a clipped list panel vertically to follow the root's manual height under the
 * _WIDTH_FIX scaling mode. Start disables the component unless the root has UIRootScalingSubStyle
 * set to _WIDTH_FIX, then saves the panel's starting position and clip range. Update reapplies the
 * resize from those saved values whenever the root's manual height changes.
 */
using UnityEngine;

public class UIPanelWidthFixListResize :  UISubUseBase
{
    /// <summary>
    /// Starts at 0, so the first Update resizes unless the root height is 0.
    /// </summary>
    private int m_nUseRootManualHeight;
    private UIRootScalingSubStyle m_uiRootScalingSubStyle;

    private Vector3 m_vecBaseLocalPos = Vector3.zero;
    private Vector4 m_vecBaseClipRange = Vector4.zero;

    protected override void Start()
    {
        base.Start();

        m_uiRootScalingSubStyle = m_uiRoot.GetComponent<UIRootScalingSubStyle>();
        if (m_uiRootScalingSubStyle == null)
        {
            Debug.LogError("Not Root Nodes 'UIRootScalingSubStyle' Component!");
            enabled = false;
            return;
        }

        if (m_uiRootScalingSubStyle._enumScalingSubStyleState != UIRootScalingSubStyle.ScalingSubStyleState._WIDTH_FIX)
        {
            Debug.LogError("Do use Root Nodes 'UIRootScalingSubStyle' Component, set 'UIRootScalingSubStyle.ScalingSubStyleState._WIDTH_FIX' ");
            enabled = false;
            return;
        }

        m_vecBaseLocalPos = transform.localPosition;
        m_vecBaseClipRange = GetComponent<UIPanel>().clipRange;
    }

    void Update()
    {
        if ( ! ChangeResolution() )
            return;

        setWidthFixListResize( m_uiRoot, m_uiRootScalingSubStyle );
    }

    void setWidthFixListResize( UIRoot uiRoot, UIRootScalingSubStyle uiRootScalingSubStyle )
    {
        UIPanel uiPanel = GetComponent<UIPanel>();

        // Example: a base height of 640 and a manual height of 720 give a delta of 80. The clip
        // grows 80 taller, its center drops 40 and the panel rises 40, so position plus clip
        // center keeps its base sum and the extra height is split above and below. Integer
        // division drops half a unit on odd deltas.
        int nDeltaHeight = uiRoot.manualHeight - uiRootScalingSubStyle.pointBaseResolution._nY;

        Vector4 vecChangeClipRange = uiPanel.clipRange;
        vecChangeClipRange.y = m_vecBaseClipRange.y - (nDeltaHeight / 2);
        vecChangeClipRange.w = m_vecBaseClipRange.w + (nDeltaHeight);

        Vector3 vecChangeLocalPos = transform.localPosition;
        vecChangeLocalPos.y = m_vecBaseLocalPos.y + (nDeltaHeight / 2);

        uiPanel.clipRange = vecChangeClipRange;
        transform.localPosition = vecChangeLocalPos;
    }

    private bool ChangeResolution()
    {
        bool bUpdateSetting = false;
        if ( m_uiRoot.manualHeight != m_nUseRootManualHeight )
        {
            m_nUseRootManualHeight = m_uiRoot.manualHeight;
            bUpdateSetting = true;
        }

        return bUpdateSetting;
    }
}
