/*
 * Pause-menu button handlers. Resume hides the pause menu and re-enables the player's PlayerMove,
 * which OpenPauseMenu disables on Escape. Other handlers open or close the exit dialog, play a
 * click through a shared sound source, or load scenes by name. Quitting and returning to MainMenu
 * run through coroutines that wait 0.2 seconds first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;


public class PauseMenuControls : MonoBehaviour {

    public AudioClip buttonClickSound;
    public AudioClip dialogOpenSound;
    public GameObject soundSource;
    public GameObject player;
    public GameObject pauseMenu;
    public GameObject exitDialog;
    
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void PlayClickSound()
    {
        // The shared source's clip is replaced with the click clip before playing, so any clip set
        // earlier on that source is lost.
        soundSource.GetComponent<AudioSource>().clip = buttonClickSound;
        soundSource.GetComponent<AudioSource>().Play();
    }

    public void resume()
    {
        pauseMenu.SetActive(false);
        player.GetComponent<PlayerMove>().enabled = true;
    }

    public void openExxitDialog()
    {
        exitDialog.SetActive(true);
    }

    public void ExitGameToDesktop()
    {
        StartCoroutine(exitToDesk());
    }

    public void ExitToTitle()
    {
        StartCoroutine(exitToTitlee());
    }

    public void ExitToLevelSelect()
    {
        SceneManager.LoadScene("LevelSelect");
    }

    public void closeExitDialog()
    {
        exitDialog.SetActive(false);
    }

    public void toNextLevel(string scenestring)
    {
        SceneManager.LoadScene(scenestring);
    }

    // Couroutines

    IEnumerator exitToDesk()
    {
        yield return new WaitForSeconds(0.2f);
        Application.Quit();
    }

    IEnumerator exitToTitlee()
    {
        yield return new WaitForSeconds(0.2f);
        SceneManager.LoadScene("MainMenu");
    }
}
