using UnityEngine;

/// <summary>
/// Holds only the ismoveto flag.
/// </summary>
public class LiftClass : MonoBehaviour
{

    public bool ismoveto;

    // Use this for initialization
    void Start()
    {

        if (ismoveto)
        {
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
