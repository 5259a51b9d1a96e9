/*
 * Makes each spawned food a child of "food_c"; when a collider tagged "barcode" enters, it plays
 * audioClip1 and 0.3 s later adds one to the barcode's total_food, shows the count with a "点"
 * suffix and destroys the food.
 */
using UnityEngine;

//バーコードが食品に触れたら食品を破壊する
public class parent : MonoBehaviour
{

    public AudioClip audioClip1; //再生してるAudioClip変更のためにpublicに
    private AudioSource audioSource;
    private barcode code;

    public UnityEngine.UI.Text text;
    // Start is called before the first frame update
    void Start()
    {
        //親オブジェクトを定める
        GameObject theObject = GameObject.Find("food_c");
        GameObject Code = GameObject.Find("barcode (1)");

        code = Code.GetComponent<barcode>();
        gameObject.transform.parent = theObject.transform;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider col) 
    {
        if (col.gameObject.tag == "barcode") 
        {
            // The delay lets the clip play before the food, and its AudioSource with it, is
            // destroyed.
            Invoke("des", 0.3f);
            audioSource = gameObject.GetComponent<AudioSource>();
            audioSource.clip = audioClip1;
            audioSource.Play();

        }
    }


    void des() 
    {
        code.total_food += 1;
        code.text.text = code.total_food + "点";
        Destroy(gameObject);
    }

}
