using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//アニメーション(ドア)
public class open_door : MonoBehaviour
{

    private Animator anim;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        // The position test runs once at Start. The door opens only if x starts strictly between
        // -7.1 and -6.9.
        StartCoroutine("open");
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator open()
    {
        if (transform.position.x < -6.9)
        {
            if (transform.position.x > -7.1)
            {
                anim.SetBool("door", true);
                // Stays open for 7 s of scaled time.
                yield return new WaitForSeconds(7);
                anim.SetBool("door", false);

            }
        }
    }
}
