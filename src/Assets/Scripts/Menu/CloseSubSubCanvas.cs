using UnityEngine;

public class CloseSubSubCanvas : MonoBehaviour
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

    /// <summary>
    /// Only the sub-sub flag is cleared, so a sub window that is still open stays marked as open.
    /// </summary>
    public void Closecanvas()
    {
        //サブサブウインドウが開いているフラグをfalseに
        GameManager.Instance.isSubSubWindowOpen = false;

        //自身のCanvasを破壊する
        Destroy(DesCanvas);
    }
}
