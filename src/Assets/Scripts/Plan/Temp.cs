/*
 * One coroutine adds a degree every tempspeed seconds and writes it to GameManager, and another
 * counts elapsed seconds. Update spawns Over once when temp reaches 50 and Clear once when the
 * count reaches cleartime, re-reads temp and tempspeed from GameManager, and keeps fuman from
 * going below 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Temp : MonoBehaviour
{
    public GameObject Over;                             //オーバーしたら表示するゲームオブジェクト
    public GameObject Clear;                            //クリアしたら表示するゲームオブジェクト

    private int temp;                                   //室温を取得
    private int tempspeed;                              //室温の上がるスピードを取得

    private int StopWatch;                              //ゲーム内の時間を計る

    private bool isTempOverStop;                          //isTempOverStop   ゲームオーバーが発生したかどうかを判別する
    private bool isTempClearStop;                          //isTempClearStop   ゲームクリアが発生したかどうかを判別する
    // Start is called before the first frame update
    void Start()
    {
        //室温が変化するためのコルーチン起動
        StartCoroutine("TempChange");

        //ゲーム時間を測る
        StartCoroutine("StartTime");
    }

    // Update is called once per frame
    void Update()
    {
        // These checks see the temp copied on the previous frame, since the copy below runs after
        // them.
        GameOver_Temp();
        GameClear_Temp();

        temp = GameManager.Instance.temp;                    //GLスクリプトから取得
        tempspeed = GameManager.Instance.tempspeed;          //GLスクリプトから取得

        //不満が0を下回らないようにする調整
        if(GameManager.Instance.fuman <= 0) 
        {
            GameManager.Instance.fuman = 0;
        }
    }

    //ゲームオーバーの判定
    void GameOver_Temp() 
    {
        if (temp >= 50 && isTempOverStop == false)
        {
            isTempOverStop =true;
            Instantiate(Over);
        }
    }

    void GameClear_Temp() 
    {
        if (StopWatch >= GameManager.cleartime && isTempClearStop == false) 
        {
            isTempClearStop = true;
            Instantiate(Clear);
        }
    }

    //室温の変化
    IEnumerator TempChange() 
    {
        while (true) 
        {
            // The wait length is read as each wait starts; the first starts from Start, before
            // Update copies anything, so it uses the field default of 0. With TitleAllReSet
            // values, temp 30 at 10 s per degree reaches 50 after about 200 s.
            yield return new WaitForSeconds(tempspeed);
            
            temp += 1;

            GameManager.Instance.temp = temp;            //グローバルスクリプトに送る
        }
    }

    //ゲーム経過時間
    IEnumerator StartTime() 
    {
        while (true) 
        {
            yield return new WaitForSeconds(1);
            StopWatch += 1;
        }      
    }


}
