using UnityEngine;

public class DoubleSpeed : MonoBehaviour
{
    public UnityEngine.UI.Text SpeedText;       //押すと数値を変えるテキスト

    private int ClickSpeed;                     //押した数が加算されていく
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SpeedUp() 
    {
        // Cycles x1 → x2 → x0.5 → x1. The first press gives x2, because the count starts at 0.
        ClickSpeed += 1;

        if (ClickSpeed >= 3) 
        {
            ClickSpeed = 0;
        }
        //0回目
        if (ClickSpeed == 0) 
        {
            Time.timeScale = 1;
            SpeedText.text = "倍速 / x1";
        }
        //1回目
        else if (ClickSpeed == 1)
        {
            Time.timeScale = 2;
            SpeedText.text = "倍速 / x2";
        }
        //2回目
        else if (ClickSpeed == 2)
        {
            Time.timeScale = 0.5f;
            SpeedText.text = "倍速 / x0.5";
        }
    }


}
