using UnityEngine;

/// <summary>
/// Empty component; any button logic lives elsewhere.
/// </summary>
public class sauceBtn : MonoBehaviour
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
