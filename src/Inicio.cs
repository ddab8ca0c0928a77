using UnityEngine;
using UnityEngine.SceneManagement;

public class Inicio : MonoBehaviour
{
    void Awake()
    {
    
    }
// Start is called before the first frame update
    void Start()
    {
        
    }

    void Update()
    {
        // GetKey is true while the key is held, so Space loads Gameplay on the first such frame.
        if(Input.GetKey(KeyCode.Space)){
            SceneManager.LoadScene("Gameplay");
        }
    }
}
