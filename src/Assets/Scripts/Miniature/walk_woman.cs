using UnityEngine;

//人の挙動
public class walk_woman : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        change_pos();
        transform.position += new Vector3(3, 0, 0) * Time.deltaTime * -1;
    }

    void change_pos()
    {
        // This is the same wrap as run, below -38 it moves +84, but the walk is slower, at 3 units
        // per second.
        if (transform.position.x < -38)
        {
            transform.position += new Vector3(84, 0, 0);
        }
    }
}
