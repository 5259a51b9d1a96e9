/*
 * Spawns the sub-window canvas only while isSubWindowOpen is false, then sets it, so repeat clicks
 * add no copy until CloseSubCanvas clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenSubCanvas : MonoBehaviour
{
    public Canvas _canvas;              //生成したいキャンバスを格納

    public void Opencanvas()
    {

        if (GameManager.Instance.isSubWindowOpen == false) 
        {
            //サブウインドウが開いているフラグをtrueに
            GameManager.Instance.isSubWindowOpen = true;

            //インスタンス生成
            Instantiate(_canvas);
        }                       

    }
}
