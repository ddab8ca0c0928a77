/*
 * Pushes the gas form sideways with A and D as physics forces, and loads the end scene when it
 * touches the flag.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class MovimentG : MonoBehaviour
{
    public int velocidade = 20;
    public int velocidadeUp = 3;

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
            // ForceMode.Acceleration ignores the body's mass, so velocidade is added as
            // acceleration on every physics step the key is held. Holding A and D together cancels
            // out.
            rb.AddForce(transform.right * -velocidade, ForceMode.Acceleration); 
        }

        if(Input.GetKey(KeyCode.D)){
            rb.AddForce(transform.right * velocidade, ForceMode.Acceleration); 
        }
        
    }

    void OnCollisionEnter(Collision other)
    {
        if(other.gameObject.tag == "Bandeira")
        {
            SceneManager.LoadScene("Fim");
        }
    }
}
