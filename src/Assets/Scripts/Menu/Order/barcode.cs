/*
 * The barcode follows the mouse while one coroutine picks a random food prefab every 0.5 s and
 * another spawns it at a random offset every 0.51 s. Each food that parent.des removes adds one to
 * total_food; from 20 on, Update adds 1000 to money, clears the sub-sub-window flag and destroys
 * the "store_c(Clone)" window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class barcode : MonoBehaviour
{
    private Vector3 mousepos;               //マウスのスクリーン座標を取得

    //食品
    public GameObject food1;
    public GameObject food2;
    public GameObject food3;
    public GameObject food4;
    public GameObject food5;
    public GameObject food6;
    public GameObject food7;
    public GameObject food8;
    public GameObject food9;
    public GameObject food10;

    public GameObject Parent;               //食品の親オブジェクト

    private GameObject select_food;         //ランダムにオブジェクトを決定

    private GameObject store;               //破壊する時のゲームオブジェクトを取得

    public int total_food;                  //何個発注したのか
    public Text text;
    // Start is called before the first frame update
    void Start()
    {

        StartCoroutine("random_pos");       //ポジションをランダムで決定
        StartCoroutine("random_select");    //食品をランダムで生成

        // Looked up once at start, so that window must already exist when this barcode starts.
        store = GameObject.Find("store_c(Clone)");
    }

    // Update is called once per frame
    void Update()
    {
        //食品を20個発注したらキャンバスを破壊して金を発注するウィンドウを破壊する
        if (total_food > 19)
        {
            GameManager.money += 1000;
            GameManager.Instance.isSubSubWindowOpen = false;
            Destroy(store);

        }
        move();
    }

    //マウス座標にバーコードを移動させる
    void move()
    {
        // Screen pixel coordinates are used directly as the position, which matches the pointer
        // where world units equal screen pixels, as on a screen-space overlay canvas.
        mousepos = Input.mousePosition;

        transform.position = mousepos;
    }

    //食品をランダムで配置するコルーチン
    IEnumerator random_pos()
    {
        while (true)
        {
            // Integer Range excludes its upper bound, so the x offset falls in -200..999.
            int ran_x = Random.Range(-200, 1000);
            int ran_y = Random.Range(125, -125);

            // Each spawn uses whichever prefab random_select chose last; this 0.51 s period runs
            // slightly slower than that 0.5 s one.
            yield return new WaitForSeconds(0.51f);

            GameObject foods = Instantiate(select_food);
            foods.transform.position += new Vector3(ran_x, ran_y, 0);

            transform.parent = Parent.transform;
        }
    }

    //食品をランダムで生成する
    IEnumerator random_select()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);

            // Integer Range excludes 11, giving 1 to 10, one value per food field.
            int random = Random.Range(1, 11);

            if (random == 1)
            {
                select_food = food1;
            }
            if (random == 2)
            {
                select_food = food2;
            }
            if (random == 3)
            {
                select_food = food3;
            }
            if (random == 4)
            {
                select_food = food4;
            }
            if (random == 5)
            {
                select_food = food5;
            }
            if (random == 6)
            {
                select_food = food6;
            }
            if (random == 7)
            {
                select_food = food7;
            }
            if (random == 8)
            {
                select_food = food8;
            }
            if (random == 9)
            {
                select_food = food9;
            }
            if (random == 10)
            {
                select_food = food10;
            }
        }
    }
}
