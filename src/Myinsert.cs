/*
 * Requests an insert ad every time the object is enabled, passing isShowbanner to
 * Constant.openInsert.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Myinsert : MonoBehaviour
{
    public int isShowbanner = 0;
    private void OnEnable()
    {
        Constant.instance.openInsert(isShowbanner);
    }

}
