/*
 * Tints a checkbox's child label with the active or inactive color. Start paints the inactive
 * color, and Update repaints only when the checkbox's checked state differs from the last one
 * applied.
 */
using UnityEngine;

public class UICheckBoxFont : MonoBehaviour
{
    public Color _colorFontActive = Color.white;
    public Color _colorFontDeActive = new Color( 0.59f, 0.59f, 0.59f );

    private UICheckbox m_checkTarget;
    private UILabel m_lbTarget;

    /// <summary>
    /// Starts false to match the inactive color set in Start, so an unchecked box needs no repaint.
    /// </summary>
    private bool m_bCurCheck;

    void Start()
    {
        m_checkTarget = GetComponent<UICheckbox>();
        if (m_checkTarget == null)
        {
            Debug.LogError("Check! UICheckBox Component");
            enabled = false;
        }

        m_lbTarget = GetComponentInChildren<UILabel>();
        if (m_lbTarget == null)
        {
            Debug.LogError("Check! UILabel Component");
            enabled = false;
        }

        m_lbTarget.color = _colorFontDeActive;
    }

    void Update()
    {
        if (m_bCurCheck == m_checkTarget.isChecked)
            return;

        if (m_checkTarget.isChecked)
        {
            m_lbTarget.color = _colorFontActive;
        }
        else
        {
            m_lbTarget.color = _colorFontDeActive;
        }

        m_bCurCheck = m_checkTarget.isChecked;
    }
}
