/*
 * Each of the two buttons places one stamp; once both are down a sheet counts as processed, the
 * counter text updates and the stamps go half a second later. On the tenth sheet the object
 * destroys itself, removes "newpaper" and the stamps, clears the sub-sub-window flag and adds 2000
 * to money.
 */
using UnityEngine;
using UnityEngine.UI;

public class paper_change : MonoBehaviour
{
    public bool despaper;               //書類が必要量あったら削除を有効化する

    public int save;                    //書類をどのくらい処理できるか
    public Text num_p;                  //保存した量を表示させるテキスト
    public GameObject pap;              //書類のゲームオブジェクト

    private GameObject InkanObject;     //クリックしたときのスタンプを表示
    private GameObject InkanObject2;     //クリックしたときのスタンプを表示

    public GameObject InkanPrefab;      //クリックしたときのスタンプを表示
    public GameObject InkanPrefab2;      //クリックしたときのスタンプを表示

    public bool isUpperStamp;
    public bool isLowerStamp;

    private Vector3 mousepos;

    void Start()
    {
        despaper = false;
        mousepos = Input.mousePosition;
    }

    // Update is called once per frame
    void Update()
    {
        //両方のスタンプを押したら書類を一枚処理する
        if (isUpperStamp && isLowerStamp) 
        {
            // The stamps stay visible for 0.5 s before change removes them, while the flags reset
            // at once so the next sheet can be stamped.
            Invoke("change", 0.5f);
            isUpperStamp = false;
            isLowerStamp = false;
          
            //処理した書類をカウント
            save++;

            //Text型に変換してテキストに表示
            num_p.text = save.ToString();
        }

        //書類を9枚以上処理したらゲームオブジェクトを削除し収益を手に入れる
        if (save > 9) 
        {
            // save > 9 first holds when save reaches 10, that is on the tenth processed sheet.
            despaper = true;
            // Destroy takes effect at the end of the frame, so the despaper block below still runs
            // in this same Update call and pays out.
            Destroy(gameObject);
        }

        if (despaper == true)
        {
            //名前からゲームオブジェクトを見つける、代入
            GameObject pap = GameObject.Find("newpaper");

            //対象のゲームオブジェクトを削除
            Destroy(pap);

            Destroy(InkanObject);
            Destroy(InkanObject2);

            //サブサブウインドウが開いているフラグをfalseに
            GameManager.Instance.isSubSubWindowOpen = false;

            GameManager.money += 2000;

        }
    }

    //書類を一枚処理したらスタンプを消す
    void change()
    {
        Destroy(InkanObject);
        Destroy(InkanObject2);
    }

    public void ClickUpperButton()
    {
        // A second click on the same button before the sheet completes spawns no extra stamp.
        if (isUpperStamp == false)
        {
            isUpperStamp = true;
            InkanObject = Instantiate(InkanPrefab);
        }
    }

    public void ClickLowerButton()
    {
        if (isLowerStamp == false)
        {
            isLowerStamp = true;
            InkanObject2 = Instantiate(InkanPrefab2);
        }
    }
}
