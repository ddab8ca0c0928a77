using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Reiniciar : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true while the key is held, so Space restarts Gameplay on the first such
        // frame.
        if(Input.GetKey(KeyCode.Space)){
            SceneManager.LoadScene("Gameplay");
        }
    }
}
