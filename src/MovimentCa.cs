/*
 * Moves the camera smoothly toward whichever water form is active. The GameObject fields tell
 * which form is active, and the matching Transform fields are the targets.
 */
using UnityEngine;

public class MovimentCa : MonoBehaviour
{
    public float dampTime = 0.15f;
    /// <summary>
    /// SmoothDamp keeps this velocity between frames and all three branches share it, so it is not
    /// reset on a form change and the camera keeps its momentum across a switch.
    /// </summary>
    private Vector3 velocity = Vector3.zero;
    public GameObject AguaL;
    public GameObject AguaG;
    public GameObject AguaS;
    public Transform AguaL1;
    public Transform AguaG1;
    public Transform AguaS1;

    // Update is called once per frame
    void Update ()
    {

        if(AguaG.activeSelf){
            // The viewport centre is projected at the target's own depth, so delta is how far the
            // camera must move to put the target at screen centre. For example, a target two units
            // right of centre gives a delta two units to the right.
            Vector3 point = GetComponent<Camera>().WorldToViewportPoint(AguaG1.position);
            Vector3 delta = AguaG1.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f,0.5f,point.z));

            Vector3 destination = transform.position + delta;

            // dampTime sets roughly how long, in seconds, the camera takes to close that gap.
            transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
        }

        if(AguaL.activeSelf){
            Vector3 point2 = GetComponent<Camera>().WorldToViewportPoint(AguaL1.position);
            Vector3 delta2 = AguaL1.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f,0.5f,point2.z));

            Vector3 destination2 = transform.position + delta2;

            transform.position = Vector3.SmoothDamp(transform.position, destination2, ref velocity, dampTime);
        }

        if(AguaS.activeSelf){
            Vector3 point3 = GetComponent<Camera>().WorldToViewportPoint(AguaS1.position);
            Vector3 delta3 = AguaS1.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f,0.5f,point3.z));

            Vector3 destination3 = transform.position + delta3;

            transform.position = Vector3.SmoothDamp(transform.position, destination3, ref velocity, dampTime);
        }

    }

}
