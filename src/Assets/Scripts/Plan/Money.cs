/*
 * Pays income every 5 s of scaled time by mapping GameManager's paynum to a payment bracket and
 * adding that payment to money.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Money : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        //コルーチンを起動させる
        StartCoroutine("Pay");

    }

    // Update is called once per frame
    void Update()
    {

    }

    //特定の時間お金をグローバルスクリプトから入手する
    IEnumerator Pay() 
    {
        while (true)
        {
            // WaitForSeconds follows Time.timeScale, so DoubleSpeed's x2 pays twice as often in
            // real time.
            yield return new WaitForSeconds(5f);

            // Brackets are 10 wide and pay 5 per step, so for paynum from 0 up to below 100
            // payment equals floor(paynum / 10) * 5, and negative values pay 0. Example: paynum 50
            // gives 25 per tick; 35 gives 15.
            if (GameManager.Instance.paynum < 10)
            {
                GameManager.Instance.payment = 0;
            }
            else if (GameManager.Instance.paynum >= 10 && GameManager.Instance.paynum < 20)
            {
                GameManager.Instance.payment = 5;
            }
            else if (GameManager.Instance.paynum >= 20 && GameManager.Instance.paynum < 30)
            {
                GameManager.Instance.payment = 10;
            }
            else if (GameManager.Instance.paynum >= 30 && GameManager.Instance.paynum < 40)
            {
                GameManager.Instance.payment = 15;
            }
            else if (GameManager.Instance.paynum >= 40 && GameManager.Instance.paynum < 50)
            {
                GameManager.Instance.payment = 20;
            }
            else if (GameManager.Instance.paynum >= 50 && GameManager.Instance.paynum < 60)
            {
                GameManager.Instance.payment = 25;
            }
            else if (GameManager.Instance.paynum >= 60 && GameManager.Instance.paynum < 70)
            {
                GameManager.Instance.payment = 30;
            }
            else if (GameManager.Instance.paynum >= 70 && GameManager.Instance.paynum < 80)
            {
                GameManager.Instance.payment = 35;
            }
            else if (GameManager.Instance.paynum >= 80 && GameManager.Instance.paynum < 90)
            {
                GameManager.Instance.payment = 40;
            }
            else if(GameManager.Instance.paynum >= 90 && GameManager.Instance.paynum < 100) 
            {
                GameManager.Instance.payment = 45;
            }
            // For a paynum of 100 or more no branch matches, so payment keeps whatever value it
            // last held.
            GameManager.money += GameManager.Instance.payment;
        }
    }
}
