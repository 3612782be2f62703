using UnityEngine;

/// <summary>
/// Empty component with no behaviour yet; it only marks an object with this type.
/// </summary>
public class DressComponent : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
