using UnityEngine;

public class TitleAllReSet : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GameManager.Instance.haiki = 3f;        //廃棄率
        GameManager.Instance.tempspeed = 10;    //室温の変化上昇速度
        GameManager.Instance.temp = 30;         //ゲーム開始時の室温
        // Seconds of scaled time counted by Temp's StopWatch.
        GameManager.cleartime = 20;               //クリア判定
        GameManager.Instance.fuman = 0; //不満
        GameManager.money = 0;             //所持金
        GameManager.Instance.grade = 0; //車の改良数
        GameManager.Instance.isMainWindowOpen = false;  //メインウインドウが開いているか

        GameManager.Instance.isSubWindowOpen = false;    //サブウインドウが開いているか
        GameManager.Instance.isSubSubWindowOpen = false; //サブサブウインドウが開いているか

        // Money's first tick recomputes this from paynum 50, giving 25.
        GameManager.Instance.payment = 20;
        GameManager.Instance.paynum = 50f;
        // timeScale persists across scene loads, so a game-over or x2 speed setting is undone
        // here.
        Time.timeScale = 1;
    }
}
