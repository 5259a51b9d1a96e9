/*
 * Spawns the sub-sub-window canvas only while isSubSubWindowOpen is false and sets that flag;
 * CloseSubSubCanvas, paper_change and barcode clear it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenSubSubCanvas : MonoBehaviour
{
    public Canvas _canvas;              //生成したいキャンバスを格納

    public void Opencanvas()
    {
        if(GameManager.Instance.isSubSubWindowOpen == false) 
        {
            //サブサブウインドウが開いているフラグをtrueに
            GameManager.Instance.isSubSubWindowOpen = true;

            //インスタンス生成
           Instantiate(_canvas);
        }
    }
}
