//シーンをまたいで値を保持するグローバルスクリプト(値はタイトルのTitleAllReSetで設定する)
public class GameManager
{
    /// <summary>
    /// Instance is a static field created when the class is first used, so this object and the
    /// instance figures below outlive scene loads, just like the static ones.
    /// </summary>
    public static GameManager Instance = new GameManager();

    /// <summary>
    /// money and cleartime are static members, reached through the class rather than through
    /// Instance.
    /// </summary>
    public static int money;                        //所持金
    public static int cleartime;                    //クリアまでの時間(秒)

    public bool isMainWindowOpen;                   //メインウインドウが開いているか
    public bool isSubWindowOpen;                    //サブウインドウが開いているか
    public bool isSubSubWindowOpen;                 //サブサブウインドウが開いているか

    public int fuman;                               //不満
    public float haiki;                             //廃棄率
    public int tempspeed;                           //室温の変化上昇速度
    public int temp;                                //室温
    public int grade;                               //車の改良数
    public int payment;                             //一度に入るお金
    public float paynum;                            //お金の入る量を決める値
}
