/*
 * Trigger volumes in a room object report the player to GlobalClass. The first-cube volume keeps
 * the static isPlayerInsideObject flag read by DoorController and clears the map on entry. Every
 * other volume registers its room through enterToRoom on each physics step the player stays, first
 * creating a MAIN_NODE record when the parent has none.
 */
using UnityEngine;

public class EnterToRoom : MonoBehaviour
{
    public bool isFirstCube;
    /// <summary>
    /// Static, so one value is shared by every instance and by DoorController.
    /// </summary>
    public static bool isPlayerInsideObject = false;
    private GameObject parentScpObject;
    private GlobalClass globalClass;

    // Use this for initialization
    void Start ()
    {
        
    }

    // Update is called once per frame
    void Update ()
    {
        
    }

    private void Awake()
    {
        if (parentScpObject == null)
        {
            this.parentScpObject = this.transform.parent.gameObject;
            this.globalClass = GlobalClass.instance;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Player" && isFirstCube)
        {
            isPlayerInsideObject = true;
            globalClass.clearMap();
        }        
    }

    void OnTriggerExit(Collider other)
    {        
        if (other.gameObject.name == "Player" && isFirstCube)
        {
            isPlayerInsideObject = false;
        }
    }

    void OnTriggerStay(Collider other)
    {
        if(other.gameObject.name == "Player")
        {
            if(isFirstCube)
            {
                isPlayerInsideObject = true;
            }
            else
            {
                GlobalClass.ScpRoom scpRoom = parentScpObject.GetComponent<ScpOptions>().scpRoom;
                // Rooms cloned by DoorController already carry a record, so this branch covers a
                // room placed without one; it is created once and named by its id.
                if (scpRoom == null)
                {
                    scpRoom = globalClass.openRoom(GlobalClass.MAZE_DIRECTIONS.MAIN_NODE);
                    scpRoom.setRoomPosition(parentScpObject.transform.position);
                    parentScpObject.GetComponent<ScpOptions>().scpRoom = scpRoom;
                    parentScpObject.name = scpRoom.getRoomId();
                }
                globalClass.enterToRoom(scpRoom);
            }
        }
    }
}
