/*
 * Builds a BookStore for 3000 or a SuperMarket for 5000, each at most once per BuildJob instance.
 * Building lowers fuman and changes paynum, which Money turns into income every 5 s.
 */
using UnityEngine;

public class BuildJob : MonoBehaviour
{
    public GameObject BookStore;                      //生成する予定のゲームオブジェクトを格納
    public GameObject SuperMarket;

    private bool isBookStore;                          //二つ以上立つと資金が足りなくなるので
    private bool isSuperMarket;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BookStoreBuild() 
    {
        //資金が足りていたらボタンを押した時にゲームオブジェクトを生成する
        if (GameManager.money >= 3000 && isBookStore == false)
        {
            isBookStore = true;
            Instantiate(BookStore);

            //グローバルスクリプトに保存
            GameManager.money -= 3000;
            GameManager.Instance.fuman -= 20;
            // From a paynum of 50, this gives 60 and raises Money's payout from 25 to 30 per tick.
            GameManager.Instance.paynum += 10;

        }
    }

    public void SuperMarketBuild() 
    {
        //資金が足りていたらボタンを押した時にゲームオブジェクトを生成する
        if (GameManager.money >= 5000 && isSuperMarket == false)
        {
            isSuperMarket = true;
            Instantiate(SuperMarket);

            //グローバルスクリプトに保存
            GameManager.money -= 5000;
            GameManager.Instance.fuman -= 30;
            // From a paynum of 50, this gives 35 and drops Money's payout from 25 to 15 per tick.
            GameManager.Instance.paynum -= 15;

        }
    }
}
