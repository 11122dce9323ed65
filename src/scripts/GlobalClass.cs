/*
 * Central scene controller: it binds to the scene's menu, player and camera objects, switches
 * between menu and play, fades the flashlight, and tracks the player's path through a chain of
 * generated maze rooms. GlobalClass forwards map calls to a nested MazeWayController, whose static
 * list holds the rooms from the entry room to the current one. openRoom builds the data for a new
 * room beside the last one, and enterToRoom pushes or pops rooms as the player moves. Stepping
 * back re-creates the room two steps behind by cloning the SCP-167_base object. restartGame clears
 * that list and the cloned rooms before startOrContinueGame shows the player again.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlobalClass : MonoBehaviour {
	/// <summary>
	/// Length in seconds of a flashlight fade: off fades over 0.1 s and on fades back over 30 s.
	/// Update divides the remaining time by these values.
	/// </summary>
	private const float FLASHLIGHT_OFF_SPEED = 0.1f;
	private const float FLASHLIGHT_ON_SPEED  = 30f;
	
	/// <summary>
	/// Copy of the path length, rewritten each time getMapSize is called.
	/// </summary>
	public int mazeSize;
	
	/// <summary>
	/// Side a room was opened on, relative to its parent. invertDirection swaps UP with DOWN and
	/// LEFT with RIGHT, and maps MAIN_NODE to UP.
	/// </summary>
	public	enum MAZE_DIRECTIONS {
		MAIN_NODE = 0, 
		DOWN = 1, 
		UP = 2, 
		LEFT = 3, 
		RIGHT = 4
	}
	/// <summary>
	/// Data for one room on the path: its rotation, which side of its parent it was opened on,
	/// which wall to remove when it is rebuilt, its id (also the name of its scene object), its
	/// 1-based place on the path, its world position and its parent's id. A room made with the
	/// empty constructor keeps the default id, place 1 and the fixed position. openRoom returns
	/// such a room when the path is empty.
	/// </summary>
	public class ScpRoom {
		private 	SCP_ORIENTATION scpOrientation;
		private 	MAZE_DIRECTIONS directionFromParent;
		private 	WALL_FOR_DELETE deletedWall;
		
		
		private string scpRoomId 		= "SCP-167_Main_Room";
		private int positionOnMap 		= 1;
		private Vector3 roomPosition	= new Vector3(-25.2438f, 100.7663f, 7.583544f);
		private string parentScpRoomId	= string.Empty;
		
		public ScpRoom(){}
	 
		public ScpRoom(SCP_ORIENTATION roomOrientation, MAZE_DIRECTIONS directionFromParentRoom, string roomId, int roomMapPosition, string scpParentRoomId) {
			scpOrientation					= roomOrientation;
			directionFromParent			= directionFromParentRoom;
			scpRoomId						= roomId;
			positionOnMap					= roomMapPosition;
			parentScpRoomId				= scpParentRoomId;
		}
		
		/// <summary>
		/// Debug text of every field except the parent id.
		/// </summary>
		public string toString() {
			return "Orientation: " + scpOrientation + ";\ndirectionFromParent: " + directionFromParent + ";\nscpRoomId: " + scpRoomId + ";\npositionOnMap: " + positionOnMap + ";\nroomPosition: " + roomPosition + ";\ndeletedWall: " + deletedWall;
		}
		public WALL_FOR_DELETE getWallForDelete() {
			return deletedWall;
		}
		public string getParentRoomId() {
			return parentScpRoomId;
		}
		public void setParentRoomId(string scpParentRoomId) {
			parentScpRoomId = scpParentRoomId;
		}
		public void setWallForDelete(WALL_FOR_DELETE wallForDelete) {
			deletedWall = wallForDelete;
		}
		public Vector3 getRoomPosition() {
			 return roomPosition;
		}
		public void setRoomPosition(Vector3 position) {
			roomPosition = position;
		}
		public int getPositionOnMap() {
			return positionOnMap;
		}
		public void setPositionOnMap(int roomMapPosition) {
			positionOnMap = roomMapPosition;
		}
		public MAZE_DIRECTIONS getDirectionFromParent() {
			return directionFromParent;
		}
		public SCP_ORIENTATION getRoomOrientation() {
			return scpOrientation;
		} 
		public string getRoomId() {
			return scpRoomId;
		}
		
		public void setDirectionFromParent(MAZE_DIRECTIONS directionFromParentRoom) {
			directionFromParent = directionFromParentRoom;
		}
		public void setRoomOrientation(SCP_ORIENTATION roomOrientation) {
			scpOrientation = roomOrientation;
		}
		public void setRoomId(string roomId) {
			scpRoomId = roomId;
		}
	}
	
	/// <summary>
	/// Keeps the path as a list in which index 0 is the first room and the last item is the room
	/// the player is in. The list is static, so all instances share one path until clearMap
	/// replaces it.
	/// </summary>
	private class MazeWayController {
		// MAIN REFERENCE //
		private static List<ScpRoom> fullWayArray = new List<ScpRoom>();
		// END MAIN REFERENCE //
		public MazeWayController(){}
		 
		//=============================================================//
		// 				==		PUBLIC FUNCTIONS		==				//
		//=============================================================//
		/** Method clear map. */
		public void clearMap() {
			// The list is cleared and then replaced, so a reference to the old list held elsewhere
			// ends up empty.
			if(fullWayArray != null) {
				fullWayArray.Clear();
			}
			fullWayArray = new List<ScpRoom>();
		}
		//=============================================================//
		// 				==		PRIVATE FUNCTIONS		==				//
		//=============================================================//
		/** Method invertDirection. */
		private MAZE_DIRECTIONS invertDirection(MAZE_DIRECTIONS enumDirection) {
			switch(enumDirection) {
				case MAZE_DIRECTIONS.DOWN:
					return MAZE_DIRECTIONS.UP;
				case MAZE_DIRECTIONS.RIGHT:
					return MAZE_DIRECTIONS.LEFT;
				case MAZE_DIRECTIONS.LEFT:
					return MAZE_DIRECTIONS.RIGHT;
				case MAZE_DIRECTIONS.UP:
					return MAZE_DIRECTIONS.DOWN;
				default:
					return MAZE_DIRECTIONS.UP;
			}
		}
		/** Method addRoomToMap. */
		private void addRoomToMap(ScpRoom scpRoom) {
			fullWayArray.Add(scpRoom);
		}
		//=============================================================//
		// 				==		PUBLIC FUNCTIONS		==				//
		//=============================================================//
		/** Method getScpRoom. */
		public ScpRoom getScpRoom(int roomPositionInMap) {
			// Returns null instead of throwing for a negative index or for one at or past the path
			// length.
			if(fullWayArray == null || roomPositionInMap >= getMapSize() || roomPositionInMap < 0) {
				return null;
			}
			return fullWayArray[roomPositionInMap];
		}
		/** Method getMapSize. */
		public int getMapSize() {
			if(fullWayArray == null) {
				return 0;
			}
			return fullWayArray.Count;
		}
		/** Method getLastRoomId. */
		public string getLastRoomId() {
			// An empty path gives an empty id, so on the first enterToRoom call a room with a
			// non-empty id is appended.
			if(fullWayArray == null || getMapSize() == 0) {
				return string.Empty;
			}
			return fullWayArray[getMapSize() - 1].getRoomId();
		}		
		/** Method enterToRoom. */
		public void enterToRoom(ScpRoom enteredRoom) {
			if(fullWayArray != null) {
				// There are three cases. Re-entering the current room changes nothing. Entering
				// the room just before it means the player stepped back, so the last room is
				// dropped. Anything else is a new room and is appended. Example: with path A,B,C,D
				// the player enters C, D is removed, the path becomes A,B,C, and because 3 > 2 the
				// room at index 0, A, is rebuilt.
				if(getLastRoomId() == enteredRoom.getRoomId()) {
					return;
				} else if(getMapSize() > 1 && enteredRoom.getRoomId() == fullWayArray[getMapSize() - 2].getRoomId()) {	// back to parent
					fullWayArray.RemoveAt(getMapSize() - 1);
					// This check runs after the removal, so at least three rooms remain and index
					// Count-3 is valid. restoreParentScpRoom also reads index Count-2.
					if(getMapSize() > 2) {
						restoreParentScpRoom(fullWayArray[getMapSize() - 3]);
					}
				} else {
					addRoomToMap(enteredRoom);
				}
			} else {
				// A null list is rebuilt with the entered room as its only entry.
				fullWayArray = new List<ScpRoom>();
				addRoomToMap(enteredRoom);
			}
		}//END method
		/** Method openRoom. */
		public ScpRoom openRoom(MAZE_DIRECTIONS directionOpenDoor) {
			// With an empty path, this default room is returned unchanged.
			ScpRoom openedScpRoom = new ScpRoom();
			if(fullWayArray != null && getMapSize() > 0) {
				SCP_ORIENTATION randomOrientation = SCP_ORIENTATION.SCP_0;
				// Seeds Unity's shared generator from the path length, so a given length always
				// yields the same orientation. For example, length 16 seeds 16 + 16 % 15 = 17. The
				// new seed also drives any later Random calls, including the dead doctor roll
				// below.
				Random.seed = getMapSize() + (getMapSize() % 15);
				int range;
				bool isFindedRandomOrientation = false;
				do {
					// Integer Range excludes its upper bound, so range is 0, 1 or 2. Each door
					// direction maps these to three of the four orientations and leaves one out:
					// SCP_0 for DOWN, SCP_180 for UP, SCP_90 for LEFT and SCP_270 for RIGHT. The
					// flag is set at the end of the first pass, so the body runs once.
					range = Random.Range(0, 3);
					switch(directionOpenDoor) {
						case MAZE_DIRECTIONS.DOWN:
							switch(range) {
								case 0:
									randomOrientation = SCP_ORIENTATION.SCP_180;
									break;
								case 1:
									randomOrientation = SCP_ORIENTATION.SCP_90;
									break;
								case 2:
									randomOrientation = SCP_ORIENTATION.SCP_270;
									break;
							}
							break;
						case MAZE_DIRECTIONS.UP:
							switch(range) {
								case 0:
									randomOrientation = SCP_ORIENTATION.SCP_0;
									break;
								case 1:
									randomOrientation = SCP_ORIENTATION.SCP_90;
									break;
								case 2:
									randomOrientation = SCP_ORIENTATION.SCP_270;
									break;
							}
							break;
						case MAZE_DIRECTIONS.LEFT:
							switch(range) {
								case 0:
									randomOrientation = SCP_ORIENTATION.SCP_0;
									break;
								case 1:
									randomOrientation = SCP_ORIENTATION.SCP_180;
									break;
								case 2:
									randomOrientation = SCP_ORIENTATION.SCP_270;
									break;
							}
							break;
						case MAZE_DIRECTIONS.RIGHT:
							switch(range) {
								case 0:
									randomOrientation = SCP_ORIENTATION.SCP_0;
									break;
								case 1:
									randomOrientation = SCP_ORIENTATION.SCP_90;
									break;
								case 2:
									randomOrientation = SCP_ORIENTATION.SCP_180;
									break;
							}
							break;
					}
					isFindedRandomOrientation = true;
				} while(!isFindedRandomOrientation);				
				// The id joins the path length with the enum names; for example, length 3, UP and
				// SCP_90 give SCP-167_3UPSCP_90. As the name of the cloned object, this id is what
				// restoreParentScpRoom looks up.
				string scpRoomId = "SCP-167_" + getMapSize() + directionOpenDoor + randomOrientation;
				string parentScpRoomId = fullWayArray[getMapSize() - 1].getRoomId();
				// The new room's place is the path length plus one, and its parent is the current
				// last room.
				openedScpRoom = new ScpRoom(randomOrientation, directionOpenDoor, scpRoomId, getMapSize() + 1, parentScpRoomId);
				
				// Once the path holds more than 21 rooms and no room has the dead doctor yet, each
				// new room has a 49 in 1000 chance (values 951 to 999) of being picked. The pick
				// stays in the static field until restartGame clears it.
				if(getMapSize() > 21 && GlobalClass.deadDoctorIdRoom.Length == 0 && Random.Range(0, 1000) > 950) {
					GlobalClass.deadDoctorIdRoom = openedScpRoom.getRoomId();
				}
			}
			return openedScpRoom;
		}//END method
		/** Method restoreParentScpRoom. */
		private void restoreParentScpRoom(ScpRoom scpRoom) {
			// Nothing is rebuilt if a scene object already carries this room's id as its name.
			if(GameObject.Find(scpRoom.getRoomId()) != null) {		// if this room has been already create
				return;
			}
			// The room is rebuilt by cloning the SCP-167_base object at the stored position,
			// turned about the Y axis by the orientation's degrees.
			GameObject scp167RoomObject = GameObject.Find("SCP-167_base");
			Vector3  rotateVector = new Vector3();
			switch(scpRoom.getRoomOrientation()) {
				case SCP_ORIENTATION.SCP_0:
					rotateVector = new Vector3(0f, 0 ,0f);
					break;
				case SCP_ORIENTATION.SCP_90:
					rotateVector = new Vector3(0f, 90 ,0f);
					break;
				case SCP_ORIENTATION.SCP_180:
					rotateVector = new Vector3(0f, 180 ,0f);
					break;
				case SCP_ORIENTATION.SCP_270:
					rotateVector = new Vector3(0f, 270 ,0f);
					break;
			}
			GameObject scp167Clone = (GameObject)Instantiate(scp167RoomObject, scpRoom.getRoomPosition(), Quaternion.Euler(rotateVector));
			scp167Clone.name = scpRoom.getRoomId();
			// Hands the room data to the clone's ScpOptions component, and shows the dead_dr child
			// only in the room picked by openRoom.
			scp167Clone.GetComponent<ScpOptions>().scpRoom = scpRoom;
			if(scpRoom.getRoomId() == deadDoctorIdRoom) {
				scp167Clone.transform.FindChild("dead_dr").gameObject.SetActive(true);
			}
			
			// Door triggers are switched off on two sides: the side given by the direction stored
			// on the second-to-last path entry, and the inverse of the side this room was opened
			// on, which is the door back to its own parent.
			MAZE_DIRECTIONS parentDirection = fullWayArray[getMapSize() - 2].getDirectionFromParent();
			MAZE_DIRECTIONS childDirection  = invertDirection(scpRoom.getDirectionFromParent());
			turnOffTrigers(scpRoom.getRoomOrientation(), parentDirection, scp167Clone);
			turnOffTrigers(scpRoom.getRoomOrientation(), childDirection, scp167Clone);
			// Removes the wall recorded for this room. With NONE the central wall stays, and its
			// door is marked not central and as teleporting inside.
			switch(scpRoom.getWallForDelete()) {
				case WALL_FOR_DELETE.CENTER:
					Destroy(scp167Clone.transform.Find("WallWithDoorC").gameObject);
					break;
				case WALL_FOR_DELETE.LEFT:
					Destroy(scp167Clone.transform.Find("WallWithDoorL").gameObject);
					break;
				case WALL_FOR_DELETE.RIGHT:
					Destroy(scp167Clone.transform.Find("WallWithDoorR").gameObject);
					break;
				case WALL_FOR_DELETE.NONE:
					DoorController doorController = scp167Clone.transform.FindChild("WallWithDoorC").gameObject.GetComponentInChildren<DoorController>();
					doorController.isCentralDoor = false;
					doorController.isTeleportInside	= true;
					break;
			}
		}//END method
		/** Method turnOffTrigers. */
		private void turnOffTrigers(SCP_ORIENTATION orientationRoom, MAZE_DIRECTIONS directionFromRoom, GameObject roomObject) {
			// Translates a maze direction into one of the room's three door walls (C, L or R) for
			// the given orientation. Each orientation handles three directions. The fourth
			// switches nothing off: UP for SCP_0, RIGHT for SCP_90, DOWN for SCP_180 and LEFT for
			// SCP_270.
			switch(orientationRoom) {
				case SCP_ORIENTATION.SCP_0:
					switch(directionFromRoom) {
						case MAZE_DIRECTIONS.DOWN:
							turnOffAllScriptsOffCentralDoor(roomObject);
							break;
						case MAZE_DIRECTIONS.LEFT:
							turnOffAllScriptsOffLeftDoor(roomObject);
							break;
						case MAZE_DIRECTIONS.RIGHT:
							turnOffAllScriptsOffRightDoor(roomObject);
							break;
					}
					break;
				case SCP_ORIENTATION.SCP_90:
					switch(directionFromRoom) {
						case MAZE_DIRECTIONS.DOWN:
							turnOffAllScriptsOffRightDoor(roomObject);
							break;
						case MAZE_DIRECTIONS.UP:
							turnOffAllScriptsOffLeftDoor(roomObject);
							break;
						case MAZE_DIRECTIONS.LEFT:
							turnOffAllScriptsOffCentralDoor(roomObject);
							break;
					}
					break;
				case SCP_ORIENTATION.SCP_180:
					switch(directionFromRoom) {
						case MAZE_DIRECTIONS.UP:
							turnOffAllScriptsOffCentralDoor(roomObject);
							break;
						case MAZE_DIRECTIONS.LEFT:
							turnOffAllScriptsOffRightDoor(roomObject);
							break;
						case MAZE_DIRECTIONS.RIGHT:
							turnOffAllScriptsOffLeftDoor(roomObject);
							break;
					}
					break;
				case SCP_ORIENTATION.SCP_270:
					switch(directionFromRoom) {
						case MAZE_DIRECTIONS.DOWN:
							turnOffAllScriptsOffLeftDoor(roomObject);
							break;
						case MAZE_DIRECTIONS.UP:
							turnOffAllScriptsOffRightDoor(roomObject);
							break;
						case MAZE_DIRECTIONS.RIGHT:
							turnOffAllScriptsOffCentralDoor(roomObject);
							break;
					}
					break;
			}//END switch(orientationRoom)
		}
		/** Method turnOffAllScriptsOffCentralDoor. */
		private void turnOffAllScriptsOffCentralDoor(GameObject scp167Object) { 
			// Finds the named wall child and the first DoorController under it, then switches off
			// its triggers. The left and right versions below do the same for WallWithDoorL and
			// WallWithDoorR.
			DoorController doorControllerScript = scp167Object.transform.FindChild("WallWithDoorC").gameObject.GetComponentInChildren<DoorController>();
			doorControllerScript.turnOffAllTrigers();
		}
		
		/** Method turnOffAllScriptsOffLeftDoor. */
		private void turnOffAllScriptsOffLeftDoor(GameObject scp167Object) { 
			DoorController doorControllerScript = scp167Object.transform.FindChild("WallWithDoorL").gameObject.GetComponentInChildren<DoorController>();
			doorControllerScript.turnOffAllTrigers();
		}
		/** Method turnOffAllScriptsOffRightDoor. */
		private void turnOffAllScriptsOffRightDoor(GameObject scp167Object) { 
			DoorController doorControllerScript = scp167Object.transform.FindChild("WallWithDoorR").gameObject.GetComponentInChildren<DoorController>();
			doorControllerScript.turnOffAllTrigers();
		}
	}//END class MazeWayController
	
	public enum SCP_ORIENTATION {
		SCP_0 = 0, 
		SCP_90 = 90, 
		SCP_180 = 180, 
		SCP_270 = 270
	}
	public enum WALL_FOR_DELETE {
		NONE = 0,
		LEFT = 1,
		CENTER = 2,
		RIGHT = 3
	}
	
	private static 				bool isShowedAd;
	
	public 				GUITexture[] texturesForHideInPcMode;
	
	private static Camera 	cameraPlayer;
	private static GameObject	cameraLabView;
	
	public GameObject trigerOfMainDoor;
	public GameObject deadDoctor;
	
	public GameObject flashLightSpot;
	public GameObject flashLightPoint;
	private float flashLightLerpTime;
	private Vector3 playerPosition;
	private bool isFlashlightOn = true;
	
		
	private MazeWayController wayController = new MazeWayController();
	private static GameObject gameMenu;
	private static GameObject player;
	private static bool isGameMenu;
	/// <summary>
	/// Id of the room that openRoom picked to show the dead doctor; an empty string means none has
	/// been picked yet.
	/// </summary>
	private static string deadDoctorIdRoom = string.Empty;
	
	
	private static GlobalClass s_Instance;
	/// <summary>
	/// Initialises on first access. firstApplicationInit is tried a second time if the first call
	/// left the instance unset.
	/// </summary>
	public static GlobalClass instance {
	    get {
	        if (s_Instance == null) {
				firstApplicationInit();
	        }
			if (s_Instance == null) {
				firstApplicationInit();
		    }
			return s_Instance;
	    }
	}
	/// <summary>
	/// Puts the scene into its menu state: player camera off, lab view camera on, player hidden,
	/// menu flags set, and the saved quality level applied (PlayerPrefs returns 0 if none was
	/// stored). It only acts while no instance is bound, so the call from restartGame does nothing
	/// once s_Instance is set.
	/// </summary>
	private static void firstApplicationInit() {
		if(s_Instance == null) {
			gameMenu 							= GameObject.Find("GameMenu");
			isGameWasStarted					= false;
			isGameMenu							= true;
			player							= GameObject.Find("Player");
			cameraPlayer						= GameObject.Find("Main Camera").camera;
			cameraLabView						= GameObject.Find("ViewCamera");
			
			cameraPlayer.enabled								= false;
			cameraLabView.SetActive(true);
			player.SetActive(false);
			int quality = PlayerPrefs.GetInt("Quality");
			QualitySettings.SetQualityLevel(quality, true);
			
			// The instance is the GlobalClass component on the GlobalContainer object, whichever
			// object's code first called this.
			s_Instance = GameObject.Find("GlobalContainer").GetComponent<GlobalClass>();
		}
	}
	
	private void Awake() {
	}
	
	// Метод turnOffFlashlight.
	public void turnOffFlashlight() {
		// The fade ends 0.1 s from now, and Update measures progress against this time.
		flashLightLerpTime 	= Time.time + FLASHLIGHT_OFF_SPEED;
		isFlashlightOn 	= false;
	}
	//----------------------------------------------//
	// Метод turnOnFlashlight.
	public void turnOnFlashlight() {
		// The fade in ends 30 s from now.
		flashLightLerpTime 	= Time.time + FLASHLIGHT_ON_SPEED;
		isFlashlightOn 	= true;
	}
	//----------------------------------------------//
	// Метод flashlightIsOn.
	public bool flashlightIsOn() {
		return isFlashlightOn;
	}
	//----------------------------------------------//
	// Метод getDeadDoctorIdRoom.
	public string getDeadDoctorIdRoom() {
		return deadDoctorIdRoom;
	}
	//----------------------------------------------//
	// Сіход у меню //
	public void showMenu() {
		// Shows the menu: player camera off, lab view on, cursor shown and banner shown.
		// startOrContinueGame below reverses each of these.
		cameraPlayer.enabled				= false;
		cameraLabView.SetActive(true);
		gameMenu.SetActive(true);	
		player.SetActive(false);
		Screen.showCursor 		= true;		
		isGameMenu							= true;
		AdMobPlugin.ShowBannerView();
	}
	//--------------------------------------------------------------//
	public void startNewGame() {
		// The player is reset and the maze cleared before play is entered.
		restartGame();
		startOrContinueGame();
	}
	//--------------------------------------------------------------//
	public void startOrContinueGame() {
		// Marks the game as started, so the menu offers continue and restart.
		isGameWasStarted					= true;
		player.SetActive(true);
		cameraPlayer.enabled				= true;
		cameraLabView.SetActive(false);
		gameMenu.SetActive(false);
		Screen.showCursor 		= false;		
		isGameMenu 							= false;
		AdMobPlugin.HideBannerView();
	}
	
	// Методи для визначення платформи //
	public enum PLATFORM {
		UNITY_EDITOR,		// 0
		IPHONE,				// 1
		OSX,				// 2
		WINDOWS,			// 3
		ANDROID,			// 4
		BLACKBERRY, 		// 5
		WEBPLAYER,			// 6
		WINDOWSPHONE8		// 7
	};
	
	public static PLATFORM currentPlatform;
	
	private static bool isGameWasStarted;
	private static bool isEuclidObject;
	private static bool isMobile;
	//-----------------------------------------------------------//
	// Настройка платформ // 
	private void Start() {
		// Start takes only the mobile path: the platform is set to ANDROID, and components on this
		// object are sent DisableDesktop. configureDescktop is not called here.
		isMobile = false;
		currentPlatform 		= PLATFORM.ANDROID;
		configureMobile();
	}
	//-----------------------------------------------------------//
	// Функція конфигурации РС игры //
	private void configureDescktop() {	
		hideGuiTextures();
		disableMobileScripts();
	}
	//-----------------------------------------------------------//
	// Функція конфигурации мобильной игры // 
	private void configureMobile() { 
		isMobile = true;
		disableDesktopScripts();
	}
	//-----------------------------------------------------------//
	// Функція отключения скриптов для мобильной игры //
	private void disableMobileScripts() {
		// SendMessage calls a method of this name on the components of this GameObject.
		SendMessage("DisableMobile");
	}
	//-----------------------------------------------------------//
	// Функція отключения скриптов для РС игры //
	private void disableDesktopScripts() {
		SendMessage("DisableDesktop");
	}
	//-----------------------------------------------------------//
	// Метод isMobileDevice.
	public bool isMobileDevice() {
		return isMobile;
	}
	//----------------------------------------------//
	// Прячем текстуры для РС //
	private void hideGuiTextures() {
		// Hides each GUI texture assigned in the inspector.
		foreach(GUITexture texture in texturesForHideInPcMode) {
			texture.enabled = false;
		}
	}
	
	public void setIsEuclid(bool euclid){
		isEuclidObject = euclid;
	}
	
	// Методи для визначення платформи END // 
	
	// Метод gameIsEuclid.
	public bool gameIsEuclid() {
		return isEuclidObject;
	}
	// --------------------------------------------//
	// Метод isGameWasStart.
	public bool isGameWasStart() {
		return isGameWasStarted;
	}
	// Метод isNowShowedGameMenu.
	public bool isNowShowedGameMenu() {
		return isGameMenu;
	}
	//-----------------------------------------------------------//
	public void Update () {
		
		
		// Escape moves from play to the menu, and from the menu quits. Play is detected by the
		// player camera being enabled.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(cameraPlayer.enabled) {	// Вход из игры в меню //
				showMenu();
			} else {	// Выход из игры //
				Application.Quit();
			}
		}
		
		// C toggles between menu and play.
		if(Input.GetKeyDown (KeyCode.C)) {
			if(cameraPlayer.enabled) {	// Вход из игры в меню //
				showMenu();
			} else {
				startOrContinueGame();
			}
		}
		
		// Falling below y = -100 restarts the game with a fresh maze.
		if(player != null) {		// Перезапуск игры при падении //
			if(player.transform.position.y < -100f) {
				startNewGame();
			}
		}
		
		// Опускание фонаря //
		if(isFlashlightOn) {
			// Progress runs from 0 to 1 as time reaches flashLightLerpTime. Turning on at t = 10
			// sets the end at 40; at t = 25, lerp = 1 - 15/30 = 0.5, giving spot intensity 0.735
			// and point intensity 0.025. Before any call the end time is 0, so lerp clamps to 1
			// and the light is at full strength. A fade in always starts from zero, whatever the
			// current intensity.
			float lerp 							= Mathf.Clamp ( 1.0f - ( flashLightLerpTime - Time.time ) / FLASHLIGHT_ON_SPEED, 0.0f, 1.0f );
			flashLightSpot.light.intensity 		= Mathf.Lerp(0f, 1.47f, lerp);
			flashLightPoint.light.intensity 	= Mathf.Lerp(0f, 0.05f, lerp);
		} else {
			// Same formula over 0.1 s, from full intensity down to zero.
			float lerp 							= Mathf.Clamp ( 1.0f - ( flashLightLerpTime - Time.time ) / FLASHLIGHT_OFF_SPEED, 0.0f, 1.0f );
			flashLightSpot.light.intensity 		= Mathf.Lerp(1.47f, 0f, lerp);
			flashLightPoint.light.intensity 	= Mathf.Lerp(0.05f, 0f, lerp);
		}
		// Опускание фонаря END //
				
	}//END method Update
	//============================================================//
	// 						== PRIVATE METHODS ==				//
	//============================================================//
	/** Method restartGame. */
	private void restartGame() {
		// The player is activated so its transform and MouseLookScp can be reset, then hidden
		// again until startOrContinueGame shows it.
		Vector3 playerPos						= new Vector3(-8.9f, -0.75f, 0f);
		player.SetActive(true);		
		player.transform.position 				= playerPos;
		player.transform.rotation				= Quaternion.identity;
		player.GetComponent<MouseLookScp>().initDefaultValues();
		cameraPlayer.transform.rotation			= Quaternion.identity;
		player.SetActive(false);
		// Clears the rooms and path, closes the main door, and empties the dead doctor room so the
		// next run can pick a new one.
		clearMap();
		trigerOfMainDoor.transform.GetComponent<DoorController>().closeTheDoor();	// Каждый запуск игры закрывает дверь //
		firstApplicationInit();
		deadDoctorIdRoom = string.Empty;
	}//END method
	//============================================================//
	// 						== PUBLIC METHODS ==				//
	//============================================================//
	/** Method getMapSize. */
	public int getMapSize() {
		// Copies the length into mazeSize before returning it.
		mazeSize = wayController.getMapSize();
		return wayController.getMapSize();
	}
	/** Method getLastRoomId. */
	public string getLastRoomId() {
		return wayController.getLastRoomId();
	}
	/** Method getScpRoomFromMap. */
	public ScpRoom getScpRoomFromMap(int roomPositionInMap) {
		return wayController.getScpRoom(roomPositionInMap);
	}
	/** Method openRoom. */
	public ScpRoom openRoom(MAZE_DIRECTIONS directionOpenDoor) {
		return wayController.openRoom(directionOpenDoor);
	}
	/** Method enterToRoom. */
	public void enterToRoom(ScpRoom enteredRoom) {
		wayController.enterToRoom(enteredRoom);
	}//END method
	/** Method clearMap. */
	public void clearMap() {
		destroyRooms();
		wayController.clearMap();
	}
	/** Method destroyRooms. */
	private void destroyRooms() {
		// Destroys every object tagged ClonedRoom except the SCP-167_base template that
		// restoreParentScpRoom clones.
		GameObject[] clonedRooms = GameObject.FindGameObjectsWithTag("ClonedRoom");
		foreach(GameObject room in clonedRooms) {
			if(room.name != "SCP-167_base"){
				Destroy(room);
			}
		}
	}	
	//============================================================//
}//END class GlobalClass
