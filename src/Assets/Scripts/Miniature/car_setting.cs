/*
 * Moves a car along x at 15 units per second, wrapping it to the other end of the road. Once
 * GameManager's grade reaches 5 (car_grade_plus adds one per purchase), each unmarked car shows
 * the kouji canvas, spawns newcar at its spot and destroys itself; the copy is marked so it never
 * swaps again.
 */
using UnityEngine;
using UnityEngine.UI;

public class car_setting : MonoBehaviour
{
    public GameObject newcar;      //更新した車のゲームオブジェクトを含む予定
    public Canvas kouji;           //工事完了のキャンバスを生成
    private Canvas can;

    private GameObject upgrading;
    private grade_save grade;


    private Vector3 mypos;          //生成したいゲームオブジェクトの座標
    private bool isStopCar;         //車の生成を一度のみにする
    private bool isRotate;          //車の回転を一度のみにする

    public bool isRightMove;        //右に進むか左に進むか

    //車の移動方向
    private int moveDir; 
    // Start is called before the first frame update
    void Start()
    {
        //右に進む車の移動
        if (isRightMove) 
        {
            moveDir = 1;
        }
        else
        {
            moveDir = -1;
        }

        upgrading = Camera.main.gameObject;
        grade = upgrading.GetComponent<grade_save>();

    }

    // Update is called once per frame
    void Update()
    {
        change_pos();
        transform.position += new Vector3(15, 0, 0)* Time.deltaTime *moveDir;
        // Spawn point for the replacement: same x, fixed height -8.45, and half a unit further
        // along z.
        mypos = new Vector3(transform.position.x,-8.45f,transform.position.z + 0.5f);
        if (GameManager.Instance.grade >= 5 && isStopCar == false) 
        {
            isStopCar = true;
            can = Instantiate(kouji);
            GameObject Obj = Instantiate(newcar);
            Obj.transform.position = mypos;
            Obj.GetComponent<car_setting>().isRightMove = isRightMove;
            // Marking the copy stops it repeating the swap and enables the one-time turn below for
            // left-moving copies.
            Obj.GetComponent<car_setting>().isStopCar = true;
            Destroy(gameObject);
            Invoke("candes",1);
        }

        // Runs once for marked left-moving cars: turns them 180 degrees about y and shifts z by
        // -0.75, e.g. z 2.0 becomes 1.25.
        if (isStopCar && isRotate == false && isRightMove == false) 
        {
            isRotate = true;
            transform.Rotate(new Vector3(0, 180, 0));
            transform.position+= new Vector3(0, 0, -0.75f);
        }
    }

    //範囲外に来たら移動
    void change_pos()
    {
        //右行き
        if (transform.position.x > 28 && isRightMove)
        {
            // Example: a right-moving car at x 28.2 jumps to -29.8.
            transform.position += new Vector3(-58, 0, 0);
        }

        //左行き
        if (transform.position.x < -36 && isRightMove == false)
        {
            // Example: a left-moving car at x -36.1 jumps to 47.9.
            transform.position += new Vector3(84, 0, 0);
        }

    }

    void candes() 
    {
        Destroy(can);
    }
}
