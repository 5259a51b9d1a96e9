using UnityEngine;


public class cam_rotate : MonoBehaviour
{
    public bool go;                                 //ゲームメインかシミュレーション面かの判別

    private GameObject cam;                         //カメラのゲームオブジェクト
    
    // Start is called before the first frame update
    void Start()
    {
        cam = GameObject.Find("Main Camera");
    }

    // Update is called once per frame
    void Update()
    {

    }

    //リバースボタンを押すと表の場所を回転させる
    public void click() 
    {
        // go flips on every click. OpenMainCanvas.MaschineOpenCanvas opens only while it is true.
        if (go)
        {
            go = false;
        }
        else
        {
            go = true;
        }

        // The rotation is added to the current rotation on each click.
        cam.transform.Rotate(new Vector3(27.832f, 180f, 0));
    }
}
