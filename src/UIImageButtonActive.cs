/*
 * Gives an image button an enabled or disabled look. setActive swaps the back sprite between the
 * button's normal and disabled sprites, recolors the optional label, turns the collider on or off
 * so clicks stop, and shows or hides the extra sprites. OnEnable looks up the button and applies
 * the disabled look at once when _bStartDisable is set.
 */
using UnityEngine;

public class UIImageButtonActive : MonoBehaviour
{
    private UIImageButton m_btnTarget;

    public UISprite _spriteBack;
    public UISprite[] _arrspriteActive;
    public UILabel _lbText;
    public bool _bStartDisable;

    public Color _colorActive = Color.white;
    public Color _colorDeActive = new Color(0.59f, 0.59f, 0.59f);

    private ActiveState m_eActive = ActiveState._INIT;
    void OnEnable()
    {
        m_eActive = ActiveState._INIT;

        m_btnTarget = GetComponent<UIImageButton>();
        if (m_btnTarget == null)
        {
            Debug.LogError("Check! UIImageButton Component");
            enabled = false;
        }

        if (_bStartDisable)
        {
            setActive(false);
        }
    }

    public void setActive(bool bActive)
    {
        if (m_btnTarget == null)
            return;

        ActiveState eActive = (bActive) ? ActiveState._TRUE : ActiveState._FALSE;
        // Repeat calls with the current state do nothing. OnEnable resets the cache to _INIT,
        // which matches neither state, so the first call after enabling always applies.
        if (m_eActive == eActive)
            return;

        if (bActive)
        {
            setEnable();
        }
        else
        {
            setDisable();
        }

        m_eActive = eActive;
    }

    void setEnable()
    {
        _spriteBack.spriteName = m_btnTarget.normalSprite;
        if (_lbText != null)
            _lbText.color = _colorActive;

        collider.enabled = true;

        AMisc.activeGameObjectArray<UISprite>(_arrspriteActive, true);
    }

    void setDisable()
    {
        _spriteBack.spriteName = m_btnTarget.disabledSprite;
        if (_lbText != null)
            _lbText.color = _colorDeActive;

        collider.enabled = false;

        AMisc.activeGameObjectArray<UISprite>(_arrspriteActive, false);
    }

    enum ActiveState
    {
        _INIT = -1,
        _FALSE = 0,
        _TRUE = 1,
    };
}
