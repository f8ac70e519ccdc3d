/*
 * Each enable copies the target label's pivot and places this object to its right. The x becomes
 * target x + scale.x * relativeSize.x + fSpace, e.g. 10 + 20 * 3 + 5 = 75.
 */
using UnityEngine;

public class UIStickLabel : MonoBehaviour
{
    public UILabel _lbStickTarget;
    public float fSpace;
    void OnEnable()
    {
        if (_lbStickTarget == null)
            return;

        float fRelativeSizeX = _lbStickTarget.relativeSize.x;
        float fScaleX = _lbStickTarget.transform.localScale.x;
        GetComponent<UILabel>().pivot = _lbStickTarget.pivot;

        Vector3 vecTargetLocalPos = _lbStickTarget.transform.localPosition;

        (vecTargetLocalPos.x) = vecTargetLocalPos.x + (fScaleX * fRelativeSizeX) + fSpace;
        (transform.localPosition) = vecTargetLocalPos;
    }  
}
