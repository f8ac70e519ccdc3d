/*
 * Copies strings onto labels in array order; labels past the end of the input keep their current
 * text, and the List overload copies to an array and takes the same path.
 */
using System.Collections.Generic;
using UnityEngine;

public class UILabelMultiText : MonoBehaviour
{
    public UILabel[] _arrlbText;

    public void setLabelMultiText(string[] _arrstrText)
    {
        int nIndex = 0;

        // 많이 들어와도 무시
        // 일단 가장 상단에 있는 레이블 부터 채워 나가기
        foreach (string strText in _arrstrText)
        {
            if (nIndex >= _arrlbText.Length)
                return;

            _arrlbText[nIndex].text = strText;
            ++nIndex;
        }
        return;
    }

    public void setLabelMultiText(List<string> ltstrText)
    {
        setLabelMultiText(ltstrText.ToArray());
    }
}
