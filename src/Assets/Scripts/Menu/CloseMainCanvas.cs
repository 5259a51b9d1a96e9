using UnityEngine;

public class CloseMainCanvas : MonoBehaviour
{

    public GameObject DesCanvas;

    /// <summary>
    /// Start needs an object named "put" carrying OpenMainCanvas. Otherwise GetComponent is called
    /// on null and throws.
    /// </summary>
    private OpenMainCanvas OpenMaschine;

    // Start is called before the first frame update
    void Start()
    {
        //名前からゲームオブジェクトを見つける、代入
        GameObject Put = GameObject.Find("put");

        //GameObjectからスクリプトを取得
        OpenMaschine = Put.GetComponent<OpenMainCanvas>();

    }

    // Update is called once per frame
    void Update()
    {
        //ESCボタンを押すとメインウインドウが閉じる
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Closecanvas();
            // Escape always runs both closes, so the placement marker is removed even when the
            // open main window is the menu.
            MaschineCloseCanvas();
        }
    }

    public void Closecanvas()
    {
        //メインウインドウが開いているフラグをfalseに
        GameManager.Instance.isMainWindowOpen = false;

        //自身のCanvasを破壊する
        Destroy(DesCanvas);
    }


    public void MaschineCloseCanvas() 
    {
        //名前からゲームオブジェクトを見つける
        GameObject PowerPos = GameObject.Find("PowerPos(Clone)");

        //対象のゲームオブジェクトを削除
        Destroy(PowerPos);

        //メインウインドウが開いているフラグをfalseに
        GameManager.Instance.isMainWindowOpen = false;

        // Clearing MaschineClick stops Maschine.Update from treating later clicks as placements.
        OpenMaschine.MaschineClick = false;
    }
}
