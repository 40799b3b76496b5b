/*
 * Button handlers that load a scene by name, play this object's AudioSource as a click, and quit
 * the application through a coroutine that first waits 0.2 seconds of scaled time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class BtnLoadScene : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BtnLoadTheScene(string scenestring)
    {
        SceneManager.LoadScene(scenestring);
    }

    public void ClickSound()
    {
        GetComponent<AudioSource>().Play();

    }

    public void quitGame()
    {
        StartCoroutine(exitToDesk());
    }

    IEnumerator exitToDesk()
    {
        yield return new WaitForSeconds(0.2f);
        Application.Quit();
    }
}
