/*
 * Slides a door open while the player is in its trigger and, on the first entry through a side or
 * central door, spawns the neighbouring maze room next to this one. The open methods ask
 * GlobalClass.openRoom for the neighbour's record in the matching maze direction.
 * getNewScpObjectToScene turns that record's orientation into a rotation and a wall to remove.
 * placeScpObject clones the shared base room into newGameObject, which the callers read right
 * afterwards. The teleport flags move the player 100 units down or up between the maze and a copy
 * placed above it, keyed on EnterToRoom's static inside flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoorController : MonoBehaviour
{    
    public Transform door;
    private Vector3 initialDoor;

    /// <summary>
    /// Each flag picks what entering or leaving the trigger does; the three door flags are cleared
    /// once used, so each door spawns its neighbour only once.
    /// </summary>
    public bool isTeleportOutside;
    public bool isTeleportInside;
    public bool isRightDoor;
    public bool isLeftDoor;
    public bool isCentralDoor;
    /// <summary>
    /// Static, so every door shares one base room, looked up by name only while it is still null.
    /// </summary>
    private static GameObject baseScpObject;
    private GameObject parentScpObject;
    /// <summary>
    /// Last clone made by placeScpObject; callers read it right after that call, so the call must
    /// come first.
    /// </summary>
    private GameObject newGameObject;
    private GlobalClass globalClass;

    private int count = 0;
    /// <summary>
    /// Open fraction eased by Update: toward 0.9 while opening, toward 0 otherwise.
    /// </summary>
    private float point = 0;
    private bool opening = false;
    private float speed = 2f;
    private float openDistance = 2f;
    // Use this for initialization
    void Start ()
    {
        initialDoor = door.localPosition;
    }

    private void Awake()
    {
        if (baseScpObject == null)
            baseScpObject = GameObject.Find("SCP-167_base");

        globalClass = GlobalClass.instance;
        // The room root sits three levels above this door; it carries the ScpOptions read for
        // orientation and anchors every new room's position.
        parentScpObject = this.transform.parent.parent.parent.gameObject;
    }

    /// <summary>
    /// Clearing every flag leaves a plain sliding door with no spawning or teleport.
    /// </summary>
    public void turnOffAllTrigers()
    {
        isTeleportOutside = false;
        isTeleportInside = false;
        isRightDoor = false;
        isLeftDoor = false;
        isCentralDoor = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Player")
        {
            opening = true;
            if (isTeleportInside)
            {
                GameObject playerObject = GameObject.FindWithTag("Player");
                // Drops the player 100 units, matching the 100 unit lift in
                // teleportPlayerInsideObject that takes them into the copy above.
                playerObject.transform.position += new Vector3(0, -100f, 0);
            }
            if (isRightDoor)
                openRightDoor();
            
            if(isLeftDoor)
                openLeftDoor();

            if (isCentralDoor)
                openCentralDoor();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "Player")
        {
            closeTheDoor();
            // Teleports only if EnterToRoom still reports the player inside the room object at the
            // moment they leave this trigger.
            if (isTeleportOutside && EnterToRoom.isPlayerInsideObject)
            {
                teleportPlayerInsideObject();
            }
        }
    }

    public void closeTheDoor()
    {
        opening = false;
    }

    private void teleportPlayerInsideObject()
    {
        // Clones the base room 100 units above this room, unrotated and with no wall removed; no
        // room record is attached to it.
        placeScpObject(new Vector3(0, 100f, 0), new Vector3(), GlobalClass.WALL_FOR_DELETE.NONE);

        // The copy's central door becomes a teleport back down instead of a spawner, so passing it
        // opens no new maze room.
        DoorController doorController = newGameObject.transform.FindChild("WallWithDoorC").gameObject.GetComponentInChildren<DoorController>();
        doorController.isCentralDoor = false;
        doorController.isTeleportInside = true;

        GameObject playerObject = GameObject.FindWithTag("Player");
		playerObject.transform.position += new Vector3(0, 100f, 0);

    }


    // Update is called once per frame
    void Update ()
    {
        if (opening)
        {
            // Lerp with t = Time.deltaTime * speed closes a fraction of the remaining gap each
            // frame: at 50 frames per second t is 0.04, so point goes 0, 0.036, 0.071 and nears
            // 0.9 without reaching it.
            point = Mathf.Lerp(point, 0.9f, Time.deltaTime * speed);
        }
        else
        {
            point = Mathf.Lerp(point, 0, Time.deltaTime * speed);
        }
        // Moves along the parent's negative x axis; at point 0.9 and openDistance 2 the door sits
        // 1.8 units from its closed spot.
        door.localPosition = initialDoor + (-Vector3.right) * point * openDistance;
    }

    private void openRightDoor()
    {
        // Cleared first so re-entering the trigger does not spawn a second neighbour.
        isRightDoor = false;
        GlobalClass.SCP_ORIENTATION orientation = parentScpObject.GetComponent<ScpOptions>().scpRoom.getRoomOrientation();
        Vector3 newPosition = new Vector3();
        GlobalClass.MAZE_DIRECTIONS direction = GlobalClass.MAZE_DIRECTIONS.RIGHT;

        // This room's orientation sets the door's maze direction and the clone's offset from the
        // room root: at SCP_0 it leads RIGHT, 9.95 units along x; at SCP_90 it leads DOWN.
        switch (orientation)
        {
            case GlobalClass.SCP_ORIENTATION.SCP_0:
                newPosition = new Vector3(9.95f, 0, 0);
                break;
            case GlobalClass.SCP_ORIENTATION.SCP_90:
                newPosition = new Vector3(-12.8f, 0, -27.65f);
                direction = GlobalClass.MAZE_DIRECTIONS.DOWN;
                break;
            case GlobalClass.SCP_ORIENTATION.SCP_180:
                newPosition = new Vector3(-40.45f, 0, -4.75f);
                direction = GlobalClass.MAZE_DIRECTIONS.LEFT;
                break;
            case GlobalClass.SCP_ORIENTATION.SCP_270:
                newPosition = new Vector3(-17.7f, 0, 22.8f);
                direction = GlobalClass.MAZE_DIRECTIONS.UP;
                break;
        }
        // openRoom returns the neighbour's record; that record's own orientation then decides how
        // the clone is rotated.
        GlobalClass.ScpRoom newRoom = globalClass.openRoom(direction);
        getNewScpObjectToScene(newRoom, newPosition);
    }

    private void openLeftDoor()
    {
        isLeftDoor = false;
        GlobalClass.SCP_ORIENTATION orientation = parentScpObject.GetComponent<ScpOptions>().scpRoom.getRoomOrientation();
        Vector3 newPosition = new Vector3();
        GlobalClass.MAZE_DIRECTIONS direction = GlobalClass.MAZE_DIRECTIONS.LEFT;

        // Same scheme as openRightDoor with left-side offsets: at SCP_0 the door leads LEFT, 9.95
        // units along negative x.
        switch (orientation)
        {
            case GlobalClass.SCP_ORIENTATION.SCP_0:
                newPosition = new Vector3(-9.95f, 0, 0);
                break;
            case GlobalClass.SCP_ORIENTATION.SCP_90:
                newPosition = new Vector3(-12.8f, 0, -7.7f);
                direction = GlobalClass.MAZE_DIRECTIONS.UP;
                break;
            case GlobalClass.SCP_ORIENTATION.SCP_180:
                newPosition = new Vector3(-20.5f, 0, -4.75f);
                direction = GlobalClass.MAZE_DIRECTIONS.RIGHT;
                break;
            case GlobalClass.SCP_ORIENTATION.SCP_270:
                newPosition = new Vector3(-17.7f, 0, 2.85f);
                direction = GlobalClass.MAZE_DIRECTIONS.DOWN;
                break;
        }
        GlobalClass.ScpRoom newRoom = globalClass.openRoom(direction);
        getNewScpObjectToScene(newRoom, newPosition);
        // Reads the clone just placed, so these lookups must follow getNewScpObjectToScene.
        GameObject ghostGameObject = newGameObject.transform.FindChild("Ghost_dr_0").gameObject;
        GameObject ghost2GameObject = newGameObject.transform.FindChild("Ghost_dr_29").gameObject;
        // Started on globalClass, so the sequence runs on that component rather than on this door.
        globalClass.StartCoroutine(Wait(0.5f, ghostGameObject, ghost2GameObject));
    }

    /// <summary>
    /// With duration 0.5 the first object shows for 1 second and the second for 0.5 seconds, then
    /// the flashlight stays off for 1.5 seconds.
    /// </summary>
    private IEnumerator Wait(float duration, GameObject objectForChangeState, GameObject objectForChangeStateAfter)
    {
		objectForChangeState.SetActive (true);

		yield return new WaitForSeconds (duration * 2f);

		objectForChangeState.SetActive (false);
        objectForChangeStateAfter.SetActive(true);

		yield return new WaitForSeconds (duration);

		objectForChangeStateAfter.SetActive (false);

		globalClass.turnOffFlashlight ();
		yield return new WaitForSeconds (duration * 3f);
		globalClass.turnOnFlashlight ();
    }

    private void openCentralDoor()
    {
        isCentralDoor = false;
        GlobalClass.SCP_ORIENTATION orientation = parentScpObject.GetComponent<ScpOptions>().scpRoom.getRoomOrientation();
        Vector3 newPosition = new Vector3();
        GlobalClass.MAZE_DIRECTIONS direction = GlobalClass.MAZE_DIRECTIONS.DOWN;

        // Defaults to DOWN with the clone 9.95 units along negative z at SCP_0; the other
        // orientations turn both direction and offset.
        switch (orientation)
        {
            case GlobalClass.SCP_ORIENTATION.SCP_0:
                newPosition = new Vector3(0, 0, -9.95f);
                break;
            case GlobalClass.SCP_ORIENTATION.SCP_90:
                newPosition = new Vector3(-22.8f, 0, -17.7f);
                direction = GlobalClass.MAZE_DIRECTIONS.LEFT;
                break;
            case GlobalClass.SCP_ORIENTATION.SCP_180:
                newPosition = new Vector3(-30.5f, 0, 5.15f);
                direction = GlobalClass.MAZE_DIRECTIONS.UP;
                break;
            case GlobalClass.SCP_ORIENTATION.SCP_270:
                newPosition = new Vector3(-7.7f, 0, 12.8f);
                direction = GlobalClass.MAZE_DIRECTIONS.RIGHT;
                break;
        }
        GlobalClass.ScpRoom newRoom = globalClass.openRoom(direction);
        getNewScpObjectToScene(newRoom, newPosition);
    }

    //Private methods
    private void getNewScpObjectToScene(GlobalClass.ScpRoom scpRoom, Vector3 objectPosition)
    {
        // The move direction and the child's orientation together pick which child wall faces back
        // to this room so it can be removed.
        GlobalClass.MAZE_DIRECTIONS moveDirection = scpRoom.getDirectionFromParent();
        GlobalClass.SCP_ORIENTATION childOrientation = scpRoom.getRoomOrientation();
        GlobalClass.WALL_FOR_DELETE wallForDelete = calculateWallForDeleteFromScene(moveDirection, childOrientation);

        switch (childOrientation)
        {
            case GlobalClass.SCP_ORIENTATION.SCP_0:
                placeScpObject(objectPosition, new Vector3(), wallForDelete);		
			    break;
		    case GlobalClass.SCP_ORIENTATION.SCP_90:
                placeScpObject(objectPosition, new Vector3(0, 90, 0), wallForDelete);
			    break;
		    case GlobalClass.SCP_ORIENTATION.SCP_180:
                placeScpObject(objectPosition, new Vector3(0, 180, 0), wallForDelete);
			    break;
		    case GlobalClass.SCP_ORIENTATION.SCP_270:
                placeScpObject(objectPosition, new Vector3(0, 270, 0), wallForDelete);
			    break;
        }

        // Stores the final position and removed wall on the record, links the clone to it and
        // names the clone by room id.
        scpRoom.setRoomPosition(newGameObject.transform.position);
        scpRoom.setWallForDelete(wallForDelete);
        newGameObject.GetComponent<ScpOptions>().scpRoom = scpRoom;
        newGameObject.name = scpRoom.getRoomId();
        // Only the room whose id matches GlobalClass's chosen id shows its dead_dr child.
        if (scpRoom.getRoomId() == globalClass.getDeadDoctorIdRoom())
		{
            newGameObject.transform.FindChild("dead_dr").gameObject.SetActive(true);
		}
    }

	/// <summary>
	/// Maps the move into the child and the child's orientation to the child wall facing its
	/// parent. Example: moving RIGHT into a child at SCP_0 removes its LEFT wall, at SCP_180 its
	/// RIGHT wall. Unlisted pairs, such as DOWN with SCP_0, return NONE and keep all walls.
	/// </summary>
	private GlobalClass.WALL_FOR_DELETE calculateWallForDeleteFromScene(GlobalClass.MAZE_DIRECTIONS moveDirection, GlobalClass.SCP_ORIENTATION child)
    {
        switch (moveDirection)
        {
            case GlobalClass.MAZE_DIRECTIONS.DOWN:
                switch (child)
                {
					case GlobalClass.SCP_ORIENTATION.SCP_90:
                        return GlobalClass.WALL_FOR_DELETE.LEFT;
                    case GlobalClass.SCP_ORIENTATION.SCP_180:
                        return GlobalClass.WALL_FOR_DELETE.CENTER;
					case GlobalClass.SCP_ORIENTATION.SCP_270:
                        return GlobalClass.WALL_FOR_DELETE.RIGHT;
                }
                break;
			case GlobalClass.MAZE_DIRECTIONS.UP:
                switch (child)
                {
					case GlobalClass.SCP_ORIENTATION.SCP_0:
                        return GlobalClass.WALL_FOR_DELETE.CENTER;
                    case GlobalClass.SCP_ORIENTATION.SCP_90:
                        return GlobalClass.WALL_FOR_DELETE.RIGHT;
                    case GlobalClass.SCP_ORIENTATION.SCP_270:
                        return GlobalClass.WALL_FOR_DELETE.LEFT;
                }
                break;
			case GlobalClass.MAZE_DIRECTIONS.LEFT:
                switch (child)
                {
					case GlobalClass.SCP_ORIENTATION.SCP_0:
                        return GlobalClass.WALL_FOR_DELETE.RIGHT;
                    case GlobalClass.SCP_ORIENTATION.SCP_180:
                        return GlobalClass.WALL_FOR_DELETE.LEFT;
					case GlobalClass.SCP_ORIENTATION.SCP_270:
						return GlobalClass.WALL_FOR_DELETE.CENTER;
                }        
                break;
			case GlobalClass.MAZE_DIRECTIONS.RIGHT:
                switch (child)
                {
                    case GlobalClass.SCP_ORIENTATION.SCP_0:
                        return GlobalClass.WALL_FOR_DELETE.LEFT;
                    case GlobalClass.SCP_ORIENTATION.SCP_90:
                        return GlobalClass.WALL_FOR_DELETE.CENTER;
                    case GlobalClass.SCP_ORIENTATION.SCP_180:
                        return GlobalClass.WALL_FOR_DELETE.RIGHT;
                }
                break;
        }
        return GlobalClass.WALL_FOR_DELETE.NONE;
    }

    private void placeScpObject(Vector3 position, Vector3 rotation, GlobalClass.WALL_FOR_DELETE wallForDelete)
    {
        // Spawned unrotated at the room root plus the offset, so the pivot can be measured before
        // rotating.
        newGameObject = Instantiate(baseScpObject,
        this.transform.parent.parent.parent.position + position,
        Quaternion.identity);
        Vector3 initialPivotPosition = newGameObject.transform.Find("PivotCube").position;
        newGameObject.transform.rotation = Quaternion.Euler(rotation);
        Vector3 differenceInHousePivot = newGameObject.transform.Find("PivotCube").position - initialPivotPosition;
        // Rotating about the clone's origin moves PivotCube; shifting back by that change makes
        // the turn happen about the pivot. Example: if the pivot moves by (2, 0, -3), the clone
        // moves by (-2, 0, 3).
        newGameObject.transform.position -= differenceInHousePivot;
        switch (wallForDelete)
        {
            case GlobalClass.WALL_FOR_DELETE.CENTER:
                Destroy(newGameObject.transform.Find("WallWithDoorC").gameObject);
                break;
            case GlobalClass.WALL_FOR_DELETE.LEFT:
                Destroy(newGameObject.transform.Find("WallWithDoorL").gameObject);
                break;
            case GlobalClass.WALL_FOR_DELETE.RIGHT:
                Destroy(newGameObject.transform.Find("WallWithDoorR").gameObject);                                                    
                break;
        }
    }
}
