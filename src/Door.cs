/*
 * Moves the player and the camera to an adjoining room when the player touches a door. On contact
 * it plays a sound and shifts the player by the offsets stored on the camera's Camera_Master in
 * the door's direction. It then starts a coroutine that steps the camera toward its target each
 * frame. The cooldown flag blocks re-entry from contact until the camera arrives.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Door : Entity{

    /// <summary>
    /// Matched against "north", "south", "west" and "east". Any other value leaves both the camera
    /// and the player where they are.
    /// </summary>
    public string direction;

    public Vector3 targetPositionCamera;
    public Vector3 targetPositionPlayer;
    public float timeX;
    public float deltaInterval = 1f;
    public Vector3 vel;
    public GameObject camera;
    public GameObject player;
    public Camera_Master cameraInfo;
    public bool cooldown;
    public float deltaCooldown;
    private float currentT;



    // Use this for initialization
    void Start() {
        base.Start();
        camera = GameObject.FindGameObjectWithTag("MainCamera");
        player = GameObject.FindGameObjectWithTag("Player");
        // Both calculations below and the camera speed depend on the main camera carrying a
        // Camera_Master.
        cameraInfo = camera.GetComponent<Camera_Master>();
        cooldown = false;
        currentT = 0;

    }
	
	// Update is called once per frame
	void Update () {
        base.Update();
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject == player && !cooldown)
        {
            cooldown = true;
            Sound_Master_.audioSource.PlayOneShot(Sound_Master_.doorEnter);
            // teleport player to new position
            player.transform.position = calculateTargetPositionPlayer(direction);
            // initiate camera transition
            StartCoroutine("moveCamera");
        }
    }

    IEnumerator moveCamera()
    {
        // The target is computed once, from the camera's position when the coroutine starts, so
        // each transition spans exactly one room offset.
        targetPositionCamera = calculateTargetPositionCamera(direction);
        Debug.Log(targetPositionCamera);
        // Unity's Vector3 comparison is approximate, and MoveTowards never overshoots, so the loop
        // ends on arrival. At cameraSpeed 20 and 60 frames per second, the camera moves about 0.33
        // units per frame.
        while (camera.transform.position != targetPositionCamera)
        {
            camera.transform.position = Vector3.MoveTowards(camera.transform.position, targetPositionCamera, Time.deltaTime * cameraInfo.cameraSpeed);
            yield return null;
        }
        cooldown = false;
    }

    // take current position of camera, add delta distance calculated from given direction
    Vector3 calculateTargetPositionCamera(string d)
    {
        switch(d)
        {
            case "north":
                return new Vector3(camera.transform.position.x,camera.transform.position.y + cameraInfo.deltaVerticalCamera,camera.transform.position.z);
            case "south":
                return new Vector3(camera.transform.position.x, camera.transform.position.y - cameraInfo.deltaVerticalCamera, camera.transform.position.z);
            case "west":
                // West adds deltaHorizontalCamera to x and east subtracts it, so the signs of the
                // Camera_Master deltas decide which way the camera actually moves.
                return new Vector3(camera.transform.position.x + cameraInfo.deltaHorizontalCamera, camera.transform.position.y, camera.transform.position.z);
            case "east":
                return new Vector3(camera.transform.position.x - cameraInfo.deltaHorizontalCamera, camera.transform.position.y, camera.transform.position.z);
            default:
                return camera.transform.position;
        }
    }

    // take current position of Player, add delta distance calculated from given direction
    Vector3 calculateTargetPositionPlayer(string d)
    {
        switch (d)
        {
            case "north":
                return new Vector3(player_.transform.position.x, player_.transform.position.y + cameraInfo.deltaVerticalPlayer, player_.transform.position.z);
            case "south":
                return new Vector3(player_.transform.position.x, player_.transform.position.y - cameraInfo.deltaVerticalPlayer, player_.transform.position.z);
            case "west":
                return new Vector3(player_.transform.position.x + cameraInfo.deltaHorizontalPlayer, player_.transform.position.y, player_.transform.position.z);
            case "east":
                return new Vector3(player_.transform.position.x - cameraInfo.deltaHorizontalPlayer, player_.transform.position.y, player_.transform.position.z);
            default:
                return player.transform.position;
        }
    }
}
