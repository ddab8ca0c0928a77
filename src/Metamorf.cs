/*
 * Switches the water character between three forms found by name in the scene, each a separate
 * object, keeping only one active and moving the new form to where the old one was.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Metamorf : MonoBehaviour
{
public GameObject AguaS;
public GameObject AguaL;
public GameObject AguaG;
    // Start is called before the first frame update
    void Start()
    {
        AguaS = GameObject.Find("AguaS");//AguaSolida
        AguaL = GameObject.Find("AguaL");//AguaLiquida
        AguaG = GameObject.Find("AguaG");//AguaGasosa
        
        // The game starts with the liquid form as the only active one.
        AguaL.SetActive(true);
        AguaS.SetActive(false);
        AguaG.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Q turns liquid into gas, E turns solid into liquid and W turns gas into solid. Each
        // check sees the result of the one before, so holding Q and W together turns liquid into
        // solid in one frame.
        if(AguaL.activeSelf){
            if(Input.GetKey(KeyCode.Q)){
                AguaG.transform.position = AguaL.transform.position;
                AguaL.SetActive(false);
                AguaG.SetActive(true);
            }
        }    
        if(AguaS.activeSelf){
            if(Input.GetKey(KeyCode.E)){
                AguaL.transform.position = AguaS.transform.position;
                AguaS.SetActive(false);
                AguaL.SetActive(true);
            }
        }
        if(AguaG.activeSelf){
            if(Input.GetKey(KeyCode.W)){
                AguaS.transform.position = AguaG.transform.position;
                AguaG.SetActive(false);
                AguaS.SetActive(true);
            }
        }
        
    }

}
