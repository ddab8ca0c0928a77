/*
 * Moves the solid form sideways with A and D. Hitting a trap loads the death scene, and reaching
 * the flag loads the end scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class MovimentS : MonoBehaviour
{
    public int velocidade = 10;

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
        // Of the three form scripts, only this one reacts to the trap tag.
        if(other.gameObject.tag == "Armadilha")
        {
            SceneManager.LoadScene("Morte");
        }

        if(other.gameObject.tag == "Bandeira")
        {
            SceneManager.LoadScene("Fim");
        }
    }
}
