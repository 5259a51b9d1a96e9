/*
 * Spawns the main-window canvas when GameManager reports none open, and sets that flag.
 * MaschineOpenCanvas also needs cam_rotate's go flag, toggled by its click, and raises
 * MaschineClick, which Maschine reads to allow placement and CloseMainCanvas clears.
 */
using UnityEngine;
using UnityEngine.UI;


public class OpenMainCanvas : MonoBehaviour
{
    public Canvas _canvas;              //生成したいキャンバスを格納
    private cam_rotate Cam_Rotate;
    public bool MaschineClick;

    // Start is called before the first frame update
    void Start()
    {
        //名前からゲームオブジェクトを見つける、代入
        GameObject Cam = GameObject.Find("Right");

        //GameObjectからスクリプトを取得
        Cam_Rotate = Cam.GetComponent<cam_rotate>();
    }

    public void Opencanvas()
    {
        //メインウインドウが開いていない時にこのスクリプトがアタッチされたゲームオブジェクトをクリックすると生成
        if (GameManager.Instance.isMainWindowOpen == false)
        {
            //メインウインドウが開いているフラグをtrueに
            GameManager.Instance.isMainWindowOpen = true;

            //インスタンス生成
            Instantiate(_canvas);
        }
    }

    public void MaschineOpenCanvas()
    {
        //メインウインドウが開いていない時にこのスクリプトがアタッチされたゲームオブジェクトをクリックすると生成
        if (GameManager.Instance.isMainWindowOpen == false && Cam_Rotate.go == true)
        {
            //メインウインドウが開いているフラグをtrueに
            GameManager.Instance.isMainWindowOpen = true;
            MaschineClick = true;

            //インスタンス生成
            Instantiate(_canvas);
        }
    }
}
