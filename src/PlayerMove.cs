/*
 * Drives the player each frame from keys: W and S move forward and back while swapping between two
 * leg pairs and toggling the body Animator, A and D rotate, and P calls PushButton. Trigger enter
 * and exit set flags and show or hide a tooltip for objects named Button and WrongDoorButton, and
 * PushButton reads those flags to swap doors through OpenDoor or play a sound. Touching Finish
 * shows the completed panel and deactivates the player, and GameOverCollider loads LevelSelect.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMove : MonoBehaviour
{

    public float walkSpeed = 40;
    public float backSpeed = 0.2f;
    public GameObject body;
    public GameObject leg1;
    public GameObject leg2;
    public GameObject leg1_2;
    public GameObject leg2_2;
    public GameObject pressButtonTooltip;
    public bool insideBtnCollider = false;
    public bool insideWrongDoorCollider = false;
    public GameObject doorController;

    public GameObject completedPanel;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Walk
        if (Input.GetKey(KeyCode.W))
        {
            // Translate works in local space by default, so forward follows the current facing; at
            // the default 40 and 60 fps (about 0.0167 s a frame), that is about 0.67 units per
            // frame.
            transform.Translate(Vector3.forward * walkSpeed * Time.deltaTime);
            body.GetComponent<Animator>().enabled = true;
            leg1.SetActive(false);
            leg2.SetActive(false);
            leg1_2.SetActive(true);
            leg2_2.SetActive(true);
        }
        if (Input.GetKey(KeyCode.S))
        {
            // Backing up uses its own speed: at the default 0.2 it is 200 times slower than
            // walking.
            transform.Translate(Vector3.back * backSpeed * Time.deltaTime);
            body.GetComponent<Animator>().enabled = true;
            leg1.SetActive(false);
            leg2.SetActive(false);
            leg1_2.SetActive(true);
            leg2_2.SetActive(true);
        }
        // Releasing either key restores the idle legs even while the other key is held, until the
        // next frame's GetKey switches them back.
        if (Input.GetKeyUp(KeyCode.W))
        {
            body.GetComponent<Animator>().enabled = false;
            leg1_2.SetActive(false);
            leg2_2.SetActive(false);
            leg1.SetActive(true);
            leg2.SetActive(true);
        }

        if (Input.GetKeyUp(KeyCode.S))
        {
            body.GetComponent<Animator>().enabled = false;
            leg1_2.SetActive(false);
            leg2_2.SetActive(false);
            leg1.SetActive(true);
            leg2.SetActive(true);
        }


        // Turn
        if (Input.GetKey(KeyCode.A))
        {
            // Turning is a fixed 0.7 degrees per frame with no deltaTime, so at 60 fps it is 42
            // degrees per second.
            transform.Rotate(0, -0.7f, 0);
        }
        if (Input.GetKey(KeyCode.D))
        {
            transform.Rotate(0, +0.7f, 0);
        }

        // Interact with devices
        if (Input.GetKeyDown(KeyCode.P))
        {
            PushButton();
        }
    }

    public void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.name == "Button")
        {
            pressButtonTooltip.SetActive(true);
            insideBtnCollider = true;
        }
        if (coll.gameObject.name == "WrongDoorButton")
        {
            pressButtonTooltip.SetActive(true);
            insideWrongDoorCollider = true;
        }
        if(coll.gameObject.name == "Finish")
        {
            GameObject.Find("CompletedSound").GetComponent<AudioSource>().Play();
            completedPanel.SetActive(true);

            // Deactivating the player stops its Update, so no further input is read.
            this.gameObject.SetActive(false);
        }
        if(coll.gameObject.name == "GameOverCollider")
        {
            SceneManager.LoadScene("LevelSelect");
        }
    }

    public void OnTriggerExit(Collider coll)
    {
        if (coll.gameObject.name == "Button")
        {
            pressButtonTooltip.SetActive(false);
            insideBtnCollider = false;
        }
        if (coll.gameObject.name == "WrongDoorButton")
        {
            pressButtonTooltip.SetActive(false);
            insideWrongDoorCollider = false;
        }
    }

    public void  PushButton()
    {
        if (insideBtnCollider)
        {
            doorController.GetComponent<OpenDoor>().door1.SetActive(false);
            doorController.GetComponent<OpenDoor>().door2.SetActive(true);
            GameObject.Find("DoorSound").GetComponent<AudioSource>().Play();
            pressButtonTooltip.SetActive(false);
            GameObject.Find("Button").SetActive(false);
            // Hiding it fires no trigger exit, so the flag is cleared here.
            insideBtnCollider = false;
        }
        // The wrong-door flag is not cleared here, so each press inside that trigger replays the
        // sound.
        if (insideWrongDoorCollider)
        {
            GameObject.Find("WrongDoorSound").GetComponent<AudioSource>().Play();
        }
    }
}
