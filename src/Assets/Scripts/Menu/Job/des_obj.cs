using UnityEngine;

public class des_obj : MonoBehaviour
{

    private paper_change papchan;
    private GameObject jobs;
    // Start is called before the first frame update
    void Start()
    {
        // Find returns null when no active object named "job" exists.
        jobs = GameObject.Find("job");
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
