using UnityEngine;
using UnityEngine.UI;

public class car_grade_plus : MonoBehaviour
{
    public Text point;      //レベルを更新する度に表示しているレベルを更新
    public int up;          //更新する度に数を増やす
    private grade_save save;
    /// <summary>
    /// Stays true until the five-upgrade bonus has been applied, then blocks further upgrades.
    /// </summary>
    private bool stop = true;
    // Start is called before the first frame update
    void Start()
    {
        // The "Main Camera" object must carry grade_save.
        GameObject grades = GameObject.Find("Main Camera");
        save = grades.GetComponent<grade_save>();

        //Textに表示
        point.text = "改良 " + up + " / 5";

    }

    // Update is called once per frame
    void Update()
    {

        //カウントが5になったら効果が発揮
        if (up > 4 && stop == true)
        {
            stop = false;
            GameManager.Instance.haiki -= 0.5f;
            GameManager.Instance.tempspeed += 5;
        }
    }

    //改良ボタンを押すとカウントが増える
    public void plus()
    {
        // Each upgrade costs 1000. Clicks with less money, or after the bonus, do nothing.
        if (stop && GameManager.money >= 1000)
        {
            Debug.Log("s");
            //増加
            up += 1;
            save.grade_up += 1;
            GameManager.Instance.grade += 1;

            GameManager.money -= 1000;

            //Textに表示
            point.text = "改良 " + up + " / 5";
        }
    }
}
