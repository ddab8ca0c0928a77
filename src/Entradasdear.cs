using UnityEngine;

public class Entradasdear : MonoBehaviour
{
    public Collider ea;
    public GameObject b;
    public GameObject a;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // This repeats every frame so that ea keeps passing through both objects, even after
        // either is reactivated.
        Physics.IgnoreCollision(ea,b.GetComponent<Collider>());
        Physics.IgnoreCollision(ea,a.GetComponent<Collider>());
    }
}
