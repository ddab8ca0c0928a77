using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Fim : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void ChangeScene()
    {
        SceneManager.LoadScene("Fim");
    }

    /// <summary>
    /// Contact from either the Player or the PlayerS tag loads the Fim scene. Any other tag is
    /// ignored.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Player")
        {
            ChangeScene();
        }

        if (other.gameObject.tag == "PlayerS")
        {
            ChangeScene();
        }
    }
}
