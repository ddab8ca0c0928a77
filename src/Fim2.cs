using UnityEngine;
using UnityEngine.SceneManagement;

public class Fim2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true while the key is held, so Space loads Gameplay on the first such frame.
        if(Input.GetKey(KeyCode.Space)){
            SceneManager.LoadScene("Gameplay");
        }
    }
}
