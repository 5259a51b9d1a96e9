/*
 * Closes the sub window on Escape or when Closecanvas is called: it clears GameManager's
 * isSubWindowOpen, which OpenSubCanvas checks before spawning again, then destroys DesCanvas.
 */
using UnityEngine;
using UnityEngine.UI;

public class CloseSubCanvas : MonoBehaviour
{

    public GameObject DesCanvas;

    // Update is called once per frame
    void Update()
    {
        //ESCボタンを押すとサブウインドウが閉じる
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Closecanvas();
        }
    }

    public void Closecanvas()
    {
        //サブウインドウが開いているフラグをfalseに
        GameManager.Instance.isSubWindowOpen = false;

        //自身のCanvasを破壊する
        Destroy(DesCanvas);
    }
}
