using UnityEngine;

/// <summary>
/// Holds grade_up as a public value. Start and Update do nothing.
/// </summary>
public class grade_save : MonoBehaviour
{
    public int grade_up;

    private car_grade_plus cargrade;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
