/*
 * Stores the camera and player room offsets and the camera speed that Door reads during room
 * transitions, and finds the main camera and the player by tag at start.
 */
using UnityEngine;

public class Camera_Master : Entity{
    public float deltaVerticalCamera;
    public float deltaHorizontalCamera;
    public float deltaHorizontalPlayer;
    public float deltaVerticalPlayer;
    public float cameraSpeed;

    public GameObject camera;
    public GameObject player;

    public Vector3 vel;
	
	void Start () {
        camera = GameObject.FindGameObjectWithTag("MainCamera");
        player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
        

    }
}
