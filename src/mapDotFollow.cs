using UnityEngine;

/// <summary>
/// Minimap marker that copies the target's X/Z position and rotation while keeping its own height.
/// </summary>
public class mapDotFollow : MonoBehaviour
{
    public Transform target;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Keeping its own Y holds the marker on the map plane whatever the target's height.
        transform.position = new Vector3(target.position.x,transform.position.y,target.position.z);
        transform.rotation = target.rotation;
    }
}
