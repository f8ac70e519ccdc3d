/*
 * On each enable, passes _arrgoKor to AMisc.activeGameObjectArray with false and _arrgoAsia with
 * true.
 */
using UnityEngine;

public class UILocalFlagActive : MonoBehaviour
{
    public GameObject[] _arrgoKor;
    public GameObject[] _arrgoAsia;

    void OnEnable()
    {
        AMisc.activeGameObjectArray(_arrgoKor, false);
        AMisc.activeGameObjectArray(_arrgoAsia, true);
    }
}
