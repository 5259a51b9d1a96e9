/*
 * While cam_rotate.go and OpenMainCanvas.MaschineClick are both true, a ray from the cursor sets
 * HitPosition and a coroutine moves a red marker there. A left click with at least 1000 money
 * places a Propeller near the marker, spends 1000, adds 1 to tempspeed and lowers haiki by 0.2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Maschine : MonoBehaviour
{
    //存在するスクリプトの取得
    private cam_rotate Cam_Rotate;
    private OpenMainCanvas OpenMaschine;

    private int money;                              //お金の格納

    public GameObject PowerPosRed;                  //生成した設置場所を表示させるオブジェクト
    public GameObject Propeller;                    //このオブジェクトを発生させる

    private GameObject Powerposred;                 //削除用のゲームオブジェクト

    /// <summary>
    /// RaySetting clears this the first time so PutPoint starts only once; the coroutine keeps
    /// running afterwards even when Update no longer qualifies.
    /// </summary>
    public bool Generation = true;                  //coroutineの生成
    private Vector3 HitPosition;                    //移動させるポジション
    private Vector3 hitpos;                         //マウスポジション
    private Ray ray;
    private RaycastHit hit;

    // Start is called before the first frame update
    void Start()
    {
        //名前からゲームオブジェクトを見つける、代入
        GameObject Cam = GameObject.Find("Right");
        GameObject Put = GameObject.Find("put");

        //GameObjectからスクリプトを取得
        Cam_Rotate = Cam.GetComponent<cam_rotate>();
        OpenMaschine = Put.GetComponent<OpenMainCanvas>();

        //生成を続けるゲームオブジェクト
        Powerposred = Instantiate(PowerPosRed);

    }

    // Update is called once per frame
    void Update()
    {
        if (Cam_Rotate.go && OpenMaschine.MaschineClick) 
        {
            RaySetting();
            MaschinePut();

            HitPosition = hit.point;

            // money is refreshed after MaschinePut runs, so the click check uses the amount copied
            // on the previous qualifying frame.
            money = GameManager.money;
        }
    }

    IEnumerator PutPoint() 
    {
        while (true) 
        {
            yield return new WaitForSeconds(0.01f);

            // Pins the marker to ground height; it moves only while x stays within -28..28 and
            // otherwise waits at the last in-range point.
            HitPosition.y = -8.77f;

            if (HitPosition.x >= -28 && HitPosition.x <= 28) 
            {
                Powerposred.transform.position = HitPosition;
            }
        }
    }

    void MaschinePut() 
    {
        if (Input.GetMouseButtonDown(0) && money >= 1000) 
        {
            GameObject Power = Instantiate(Propeller);                
            // Example: a marker at (10, -8.77, 4) places the propeller at (7.5, -8.77, 6.5).
            float PowerPos_x = Powerposred.transform.position.x - 2.5f;                     //x軸のずれを修正
            float PowerPos_z = Powerposred.transform.position.z + 2.5f;                     //z軸のずれを修正
            Power.transform.position = new Vector3(PowerPos_x, -8.77f,PowerPos_z);          //発生したゲームオブジェクトを置く

            GameManager.money -= 1000; 
            GameManager.Instance.tempspeed += 1;
            GameManager.Instance.haiki -= 0.2f;
        }
    }


    void RaySetting() 
    {
        //マウスのワールド座標を取得
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        Debug.DrawRay(ray.origin, ray.direction * 1000, Color.red);
        if (Physics.Raycast(ray, out hit, 1000))
        {
            HitPosition = hit.point;
        }

        if (Generation == true)
        {
            Generation = false;
            StartCoroutine("PutPoint");
        }
    }
}
