/*
 * Checks GameManager's haiki each frame and, the first time it is zero or below, instantiates
 * Clear exactly once.
 */
using UnityEngine;

public class HaikiGameClear : MonoBehaviour
{

    public GameObject Clear;                //終了したら表示するキャンバス

    private bool ClearStop;                  //キャンバスを一度のみ生成するためのもの
    void Start()
    {

    }

    void Update()
    {
        //廃棄率が0以下になったらキャンバスを生成
        if (GameManager.Instance.haiki <= 0f && ClearStop == false)
        {
            ClearStop = true;

            Instantiate(Clear);
        }
    }
}
