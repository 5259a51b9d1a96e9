/*
 * Dash, Volunteer and ReiDan each work once, raising fuman and tempspeed and lowering haiki and
 * paynum. Update watches fuman; at 100 or more it starts a one-time game-over sequence that halves
 * the time scale, spawns OverRed and 15 Over_Box copies, and removes the "jourei_c(Clone)" window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Jorei : MonoBehaviour
{
    public GameObject walk_woman;                           //人のゲームオブジェクトを格納
    private GameObject deswoman;                            //破壊するゲームオブジェクト
    private GameObject woman;                               //元の人のゲームオブジェクト
    private string log;                                     //条例の名前
    public bool isStopDash;                                 //条例を使えるかどうか
    public bool isStopVolunteer;                            //条例を使えるかどうか
    public bool isStopReidan;                               //条例を使えるかどうか
    private bool isStopOver;                                //不満が100になったら条例が消える

    public GameObject tree;
    private int box_number;
    public GameObject Over_Box;
    public GameObject OverRed;

    // Start is called before the first frame update
    void Start()
    {
        // Found by tag once at start; Dash later swaps this object for a walk_woman copy at the
        // same position.
        deswoman = GameObject.FindWithTag("run_woman");     //タグから検索し、代入
    }

    // Update is called once per frame
    void Update()
    {
        //条例を発令し続けて不満が100になったらゲームオーバー
        if(GameManager.Instance.fuman >=100 && isStopOver == false) 
        {
            // Set first so the sequence and window removal run once even though fuman stays high.
            // Example: ReiDan (+90) then Dash (+5) reach 95; adding Volunteer (+30) makes 125 and
            // triggers this.
            isStopOver = true;
            StartCoroutine("GameOver_Fuman");
            Destroy(GameObject.Find("jourei_c(Clone)"));
        }
    }

    //歩く人は走らなくてはならない
    public void Dash() 
    {
        if (isStopDash == false)
        {
            isStopDash = true;
            log = "走り禁止令で不満5%上昇";
            // The field now holds the spawned copy rather than the prefab; isStopDash keeps this
            // branch from running again.
            walk_woman = Instantiate(walk_woman);
            walk_woman.transform.position = deswoman.transform.position;
            Destroy(deswoman);

            //グローバルスクリプトに保存
            GameManager.Instance.fuman += 5;
            GameManager.Instance.haiki -= 0.1f;
            // tempspeed is the number of seconds Temp waits per degree, so adding 1 slows heating,
            // e.g. from 10 to 11 s per degree.
            GameManager.Instance.tempspeed += 1;
            GameManager.Instance.paynum -= 5; 
        }
    }

    //森林化
    public void Volunteer()
    {
        if(isStopVolunteer == false) 
        {
            isStopVolunteer = true;
            log = "植林ボランティア令で不満30%上昇";
            GameObject Tree_c1 = Instantiate(tree);
            GameObject Tree_c2 = Instantiate(tree);
            GameObject Tree_c3 = Instantiate(tree);
            GameObject Tree_c4 = Instantiate(tree);
            Tree_c1.transform.position = new Vector3(20, 32.1f, 5);
            Tree_c2.transform.position = new Vector3(5, 25.7f, 5);
            Tree_c3.transform.position = new Vector3(-10, 39.9f, 5);
            Tree_c4.transform.position = new Vector3(-25, 44.1f, 5);

            //グローバルスクリプトに保存
            GameManager.Instance.fuman += 30;
            GameManager.Instance.haiki -= 0.3f;
            GameManager.Instance.tempspeed += 3;
            GameManager.Instance.paynum -= 10;
        }
    }

    public void ReiDan() 
    {
        if (isStopReidan == false)
        {
            isStopReidan = true;
            log = "冷暖房禁止令で不満90%上昇";

            //グローバルスクリプトに保存
            GameManager.Instance.fuman += 90;
            GameManager.Instance.haiki -= 0.6f;
            GameManager.Instance.tempspeed += 6;
            GameManager.Instance.paynum -= 25;
        }
    }

    //ゲームオーバー
    IEnumerator GameOver_Fuman() 
    {
        //ゲームを遅延させてゲームオーバーになる
        Time.timeScale = 0.5f;
        Instantiate(OverRed);

        // The loop never yields before the break, so all 15 boxes appear in one frame at the same
        // point.
        while (true) 
        {
            GameObject Box = Instantiate(Over_Box);
            Box.transform.position = new Vector3(0.1f, 5, -11.77f);
            box_number++;
            if (box_number >= 15) 
            {
                yield break;
            }
        }
    }
}
