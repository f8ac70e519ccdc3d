/*
 * Enlarges a grid cell's target transform as the cell nears the panel's clip-range x. Start
 * expects this object's parent to hold a UIGrid and the grid's parent to hold a UIPanel. Each
 * frame the cell's x offset from the clip x sets a scale that falls linearly from 2 at zero offset
 * to 1 at one cell width, and stays 1 beyond that.
 */
using UnityEngine;

public class UIGridTargetCard : MonoBehaviour
{
    public Transform _trTarget;

    private UIPanel m_panelTarget;
    private UIGrid m_gridTarget;

    void Start()
    {
        m_gridTarget = transform.parent.GetComponent<UIGrid>();
        m_panelTarget = m_gridTarget.transform.parent.GetComponent<UIPanel>();
    }

    void Update()
    {
        float fTargetPos = transform.localPosition.x;
        float fSlidePos = m_panelTarget.clipRange.x;
        float fWidth = m_gridTarget.cellWidth;

        setTargetScale(fTargetPos, fSlidePos, fWidth);
    }

    void setTargetScale(float fTargetPos, float fSlidePos, float fCellWidth)
    {
        Vector3 vecScale = Vector3.one;

        // Both branches reduce to (2 * cellWidth - |offset|) / cellWidth; for cellWidth 100 and
        // offset 25 or -25 that gives 175 / 100 = 1.75.
        float fResultPos = fTargetPos - fSlidePos;

        float fAbsPos = Mathf.Abs(fResultPos);
        if (fAbsPos <= fCellWidth)
        {
            if (fAbsPos > 0)
            {
                if (fResultPos > 0)
                {
                    // [ LEFT + 1 ]
                    float fScale = (fCellWidth + (fCellWidth - fResultPos)) / fCellWidth;
                    vecScale *= fScale;
                }
                else
                {
                    // [ RIGHT - 1 ]
                    float fScale = (fCellWidth + (fCellWidth + fResultPos)) / fCellWidth;
                    vecScale *= fScale;
                }
            }
            else
            {
                // Base Default
                vecScale *= 2;
            }
        }

        _trTarget.localScale = vecScale;
    }
}
