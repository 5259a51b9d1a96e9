using UnityEngine;

//人の挙動
public class walk : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        change_pos();
        transform.position += new Vector3(3f, 0, 0) * Time.deltaTime;
    }

    void change_pos()
    {
        // Past x 28 the object jumps back by 56 to about -28, then walks right at 3 units per
        // second.
        if (transform.position.x > 28)
        {
            transform.position += new Vector3(-56, 0, 0);
        }
    }
}
