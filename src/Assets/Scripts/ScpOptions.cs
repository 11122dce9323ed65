/*
 * Drops room objects from the scene as the map grows. Each frame, it compares its room's map
 * position with the map size and with the last room on the map. When the room is a sibling of the
 * last room, or lies more than one position beyond the map size, it first finds the parent room's
 * object by room id. It then re-enables the parent's door flag toward this room, choosing left,
 * central or right from the parent's orientation, and then destroys itself. Rooms more than two
 * positions behind the map size are destroyed without touching any door.
 */
using UnityEngine;

public class ScpOptions : MonoBehaviour {

    public GlobalClass.ScpRoom scpRoom;
    private GlobalClass globalClass;


	// Use this for initialization
	void Awake () {
	    globalClass = GlobalClass.instance;
	}

    void Start() {
        
    }
	
	// Update is called once per frame
	void Update () {
        if (scpRoom != null) {
            // Example: with map size 10, a room at position 7 gives 3 > 2 and is destroyed. A room
            // at position 8 or 9 is kept unless a later branch applies.
            if (globalClass.getMapSize() - scpRoom.getPositionOnMap() > 2) {
                Destroy(this.gameObject);
            }
            else if (scpRoom.getParentRoomId() == globalClass.getScpRoomFromMap(globalClass.getMapSize() - 1).getParentRoomId()
            && scpRoom.getRoomId() != globalClass.getScpRoomFromMap(globalClass.getMapSize() - 1).getRoomId()) {
                // Reached when this room shares a parent with the last room on the map but is not
                // that room. The parent's GameObject is found by its room id, and its ScpOptions
                // supplies the parent's ScpRoom, whose orientation picks the door.
                GlobalClass.ScpRoom parentScpRoom = GameObject.Find(scpRoom.getParentRoomId()).GetComponentInChildren<ScpOptions>().scpRoom;
                reactivateTriggerForDoor(parentScpRoom, scpRoom.getDirectionFromParent());
                Destroy(this.gameObject);
            }
            else if (scpRoom.getPositionOnMap() - globalClass.getMapSize() > 1) {
                // The door is reactivated before Destroy, and the parent's object must still exist
                // under its room id for the lookup to succeed.
                GlobalClass.ScpRoom parentScpRoom = GameObject.Find(scpRoom.getParentRoomId()).GetComponentInChildren<ScpOptions>().scpRoom;
                reactivateTriggerForDoor(parentScpRoom, scpRoom.getDirectionFromParent());
                Destroy(this.gameObject);
            }
        }
	}


    /// <summary>
    /// Maps the direction from the parent to this room onto one of the parent's three doors,
    /// according to the parent's rotation. For example, SCP_90 maps UP to left, LEFT to central and
    /// DOWN to right. Each orientation lists three directions, and any other direction, or an
    /// unlisted orientation, changes nothing.
    /// </summary>
    private void reactivateTriggerForDoor(GlobalClass.ScpRoom parentScpRoom, GlobalClass.MAZE_DIRECTIONS directionToCurentRoom) {
        switch (parentScpRoom.getRoomOrientation()) {
            case GlobalClass.SCP_ORIENTATION.SCP_0:
                switch (directionToCurentRoom) {
                    case GlobalClass.MAZE_DIRECTIONS.LEFT:
                        reactivateLeftDoorTrigger(parentScpRoom);
                        break;
                    case GlobalClass.MAZE_DIRECTIONS.DOWN:
                        reactivateCentralDoorTrigger(parentScpRoom);
                        break;
                    case GlobalClass.MAZE_DIRECTIONS.RIGHT:
                        reactivateRightDoorTrigger(parentScpRoom);
                        break;
                }
                break;
            case GlobalClass.SCP_ORIENTATION.SCP_90:
                switch (directionToCurentRoom) {
                    case GlobalClass.MAZE_DIRECTIONS.LEFT:
                        reactivateCentralDoorTrigger(parentScpRoom);
                        break;
                    case GlobalClass.MAZE_DIRECTIONS.DOWN:
                        reactivateRightDoorTrigger(parentScpRoom);
                        break;
                    case GlobalClass.MAZE_DIRECTIONS.UP:
                        reactivateLeftDoorTrigger(parentScpRoom);
                        break;
                }
                break;
            case GlobalClass.SCP_ORIENTATION.SCP_180:
                switch (directionToCurentRoom) {
                    case GlobalClass.MAZE_DIRECTIONS.LEFT:
                        reactivateRightDoorTrigger(parentScpRoom);
                        break;
                    case GlobalClass.MAZE_DIRECTIONS.RIGHT:
                        reactivateLeftDoorTrigger(parentScpRoom);
                        break;
                    case GlobalClass.MAZE_DIRECTIONS.UP:
                        reactivateCentralDoorTrigger(parentScpRoom);
                        break;
                }
                break;
            case GlobalClass.SCP_ORIENTATION.SCP_270:
                switch (directionToCurentRoom) {
                    case GlobalClass.MAZE_DIRECTIONS.UP:
                        reactivateRightDoorTrigger(parentScpRoom);
                        break;
                    case GlobalClass.MAZE_DIRECTIONS.DOWN:
                        reactivateLeftDoorTrigger(parentScpRoom);
                        break;
                    case GlobalClass.MAZE_DIRECTIONS.RIGHT:
                        reactivateCentralDoorTrigger(parentScpRoom);
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Finds the parent room by its id, then the child wall named "WallWithDoorL", and sets
    /// isLeftDoor on the first DoorController under it. The central and right versions below differ
    /// only in the wall name and flag.
    /// </summary>
    private void reactivateLeftDoorTrigger(GlobalClass.ScpRoom parentScpRoom) {
        GameObject room = GameObject.Find(parentScpRoom.getRoomId());
        Transform wallWithDoor = room.transform.FindChild("WallWithDoorL");
        wallWithDoor.gameObject.GetComponentInChildren<DoorController>().isLeftDoor = true;
    }

    private void reactivateCentralDoorTrigger(GlobalClass.ScpRoom parentScpRoom) {
        GameObject room = GameObject.Find(parentScpRoom.getRoomId());
        Transform wallWithDoor = room.transform.FindChild("WallWithDoorC");
        wallWithDoor.gameObject.GetComponentInChildren<DoorController>().isCentralDoor = true;
    }

    private void reactivateRightDoorTrigger(GlobalClass.ScpRoom parentScpRoom) {
        GameObject room = GameObject.Find(parentScpRoom.getRoomId());
        Transform wallWithDoor = room.transform.FindChild("WallWithDoorR");
        wallWithDoor.gameObject.GetComponentInChildren<DoorController>().isRightDoor = true;
    }
}
