/*
 * Moves the liquid form sideways like the gas form, and adds a jump that can fire only at the
 * moment it touches a floor-tagged object.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class MovimentL : MonoBehaviour
{
    public int velocidade = 10;
    public int JumpForce;

    private GameObject ML;

    private  Rigidbody rb;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();

    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        if(Input.GetKey(KeyCode.A)){
            rb.AddForce(transform.right * -velocidade, ForceMode.Acceleration); 
        }

        if(Input.GetKey(KeyCode.D)){
            rb.AddForce(transform.right * velocidade, ForceMode.Acceleration); 
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag == "Chao")
        {
            // Space is read only when contact begins, so it must already be held on landing. The
            // push goes along negative forward in the default force mode, so the body's mass
            // scales it.
            if (Input.GetKey(KeyCode.Space))
            {
                rb.AddForce(-transform.forward * JumpForce);
            }
        }

        if(other.gameObject.tag == "Bandeira")
        {
            SceneManager.LoadScene("Fim");
        }
    }
}
