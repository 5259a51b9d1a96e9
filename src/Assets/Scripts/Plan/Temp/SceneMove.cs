using UnityEngine.SceneManagement;
using UnityEngine;

//シーン遷移を行うスクリプト
public class SceneMove : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The scene names must match scenes in the build settings.
    /// </summary>
    public void TitleMove() 
    {
        SceneManager.LoadScene("title");
    }

    /// <summary>
    /// GameManager values carry over, because only the title's TitleAllReSet resets them.
    /// </summary>
    public void MainMove() 
    {
        SceneManager.LoadScene("main");
    }
}
