/*
 * Component whose only content is a public reference to a button's UILabel.
 */
using UnityEngine;


public class UIObjectLabelBtn : MonoBehaviour
{
    public UILabel _lbBtnLabel;
}
