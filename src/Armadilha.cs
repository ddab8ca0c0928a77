using UnityEngine;

public class Armadilha : MonoBehaviour
{
    public GameObject AG;
    public GameObject E;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // This runs every frame because Unity drops a pair's ignore setting when either collider
        // is deactivated.
        Physics.IgnoreCollision(AG.GetComponent<Collider>(),E.GetComponent<Collider>());
    }
}
