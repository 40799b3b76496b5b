using UnityEngine;

/// <summary>
/// Keeps the camera at a fixed offset from the player each frame, without following its rotation.
/// </summary>
public class CameraFollow : MonoBehaviour
{

    public GameObject player;
    public float cameraHeight = 20;
    
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        Vector3 position = player.transform.position;
        // The offset is added on z, so the camera sits cameraHeight units along z from the player.
        position.z += cameraHeight;
        transform.position = position;

	}
}
