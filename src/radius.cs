using UnityEngine;

/// <summary>
/// Logs the radius of the SphereCollider on its object at start. That component must be present, or
/// GetComponent returns null here.
/// </summary>
public class radius : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log(GetComponent<SphereCollider>().radius);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
