using UnityEngine;

/// <summary>
/// Holds the two door objects that PlayerMove swaps when the player presses a button.
/// </summary>
public class OpenDoor : MonoBehaviour
{
    public GameObject door1;
    public GameObject door2;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
