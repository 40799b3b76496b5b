using UnityEngine;
using UnityEngine.SceneManagement;

public class OpenPauseMenu : MonoBehaviour
{

    public GameObject pauseMenu;
    public GameObject player;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Escape disables PlayerMove so input stops moving the player while the menu is open;
        // resume turns it back on.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            player.GetComponent<PlayerMove>().enabled = false;
            // Needs an AudioSource on this object.
            GetComponent<AudioSource>().Play();
            pauseMenu.SetActive(true);
        }
    }
}
