/*
 * Destroys its GameObject three seconds after Start; until then each frame spins Penki 5 degrees
 * about z and adds 0.008 to AfterCar's alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class des_kouji : MonoBehaviour
{

    public Image AfterCar;

    public GameObject Penki;
    void Start()
    {
        Destroy(gameObject, 3);
        
    }
    void Update()
    {
        Penki.transform.Rotate(new Vector3(0, 0, -5));

        AfterCar.color += new Color(0, 0, 0, 0.008f);
    }
}
