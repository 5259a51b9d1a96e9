/*
 * Steps the train one unit along its negative right axis per frame, wraps it 300 units back past x
 * -52, and holds it for 5 s with the door animator's "door" bool set while x is strictly between
 * -7.1 and -6.9.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//新幹線アニメーション挙動
public class train_anim : MonoBehaviour
{
    Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        // The coroutine runs only to its first yield here, so anim is assigned before its first
        // use.
        StartCoroutine("anim_move");
        //アニメーター取得
        GameObject Door = GameObject.Find("door");

        anim = Door.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    //前進し、停車位置で扉を開閉する
    IEnumerator anim_move()
    {
        while(true)
        {
            yield return new WaitForSeconds(0.001f);

            transform.position += transform.right * -1;
            //範囲外に来たら移動
            if (transform.position.x < -52)
            {
                transform.position += new Vector3(300, 0, 0);
            }

            //ドアが開く
            if (transform.position.x < -6.9)
            {
                // With one-unit steps the window is hit only for a suitable fraction: from x 3.0
                // the train reaches -7.0 and stops; the +300 wrap keeps that fraction.
                if (transform.position.x > -7.1)
                {
                    anim.SetBool("door", true);
                    yield return new WaitForSeconds(5);
                    anim.SetBool("door", false);
                }

                
            }
        }
    }
}
