using UnityEngine;

public class ChaoQuebrado : MonoBehaviour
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
    /// Only a body tagged PlayerS breaks this floor. Other contacts leave it standing.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "PlayerS")
        {
            Destroy(gameObject);
        }
    }
}
