/*
 * Draws the immediate-mode GUI each frame. It shows the main menu, an options screen with language
 * and quality buttons, or, during play, a pause button on mobile. It reads game state from the
 * GlobalClass instance and calls its startNewGame, startOrContinueGame and showMenu. Sizes are
 * scaled from a 2048-pixel-wide reference. The Thai font replaces the default one whenever the
 * active menu texture name matches Thai's.
 */
using UnityEngine;

public class GuiController : MonoBehaviour {
	/// <summary>
	/// Reference width for the fixed sizes below; Start scales them by the ratio of the real screen
	/// width to this value.
	/// </summary>
	private const float		DEFAULT_SCREEN_WIDTH 	= 2048f;	// IPAD RETINA //
	public Texture2D pauseImageTexture;
	
	public Font defaultThaiFont;
	public Font defaultFont;
	
	
	private float 			DEFAULT_PAUSE_BUTTON_WIDTH 	= 80f;	// IPAD RETINA //
	private const int 		DEFAULT_FONT_SIZE 		= 54;	// IPAD RETINA //
	private Font 			currentFont;
	
	private int 				currentFontSize;
	private float 			DEFAULT_LEFT_MARGIN 	= 10f;	// IPAD RETINA //	// 2048(10px) --> ipad retina; 1024(5px) --> ipad 1 and 801*480(4px) --> Nexus 7
	/// <summary>
	/// Menu width and height are set once from the screen size when the component is created.
	/// </summary>
	private float 			DEFAULT_MENU_WIDTH 	= Screen.width * 2f / 5f;
	private float 			DEFAULT_MENU_HEIGHT = Screen.height / 3f;
	
	private GlobalClass 	globalClass;
	private bool 				isSafe 		= true;
	private Rect 				joystickPosition;
	
	private Rect				windowRect;
	private float 				screenCoefficient;
	
	private bool				isOptionsMenu;

	//=======================================================//
	// Найстройка графического интерфейса для разных платформ, исходя из разрешения экрана //
	private void Start () {
		// Example: a 1024-wide screen gives a coefficient of 0.5, so the margin becomes 5 and the
		// pause button 40 pixels. Start runs once, so these values are not recomputed if the
		// resolution changes later.
		globalClass 			= GlobalClass.instance;
		screenCoefficient 		= Screen.width / DEFAULT_SCREEN_WIDTH;
		DEFAULT_LEFT_MARGIN 	= DEFAULT_LEFT_MARGIN 			* screenCoefficient;
		DEFAULT_PAUSE_BUTTON_WIDTH 		= DEFAULT_PAUSE_BUTTON_WIDTH 	* screenCoefficient;
	}//END method
	//-------------------------------------------------------//	
	// Создание текселей на экране //
	private void OnGUI () {
		// Both branches give the same size, 54 times the coefficient (27 at width 1024); only the
		// font differs. Fonts are reapplied on every OnGUI call because the options screen changes
		// them while drawing.
		if(LanguageController.MENU_TEXTURE_NAME.Equals(Thai.MENU_TEXTURE_NAME)) {
			currentFont 		= defaultThaiFont;
			currentFontSize = (int)(DEFAULT_FONT_SIZE * screenCoefficient);
		} else {
			currentFont 		= defaultFont;
			currentFontSize 		= (int)(DEFAULT_FONT_SIZE * screenCoefficient);
		}
		setFontName(currentFont);
		setFontSize(currentFontSize);
		
		
		GUI.skin.label.alignment 	= TextAnchor.MiddleCenter;
		// The menu flag from GlobalClass chooses between menu and play; isOptionsMenu only picks
		// which menu page is shown.
		if(globalClass.isNowShowedGameMenu()) {
			if(isOptionsMenu) {
				showOptionsMenu();
			} else {
				showGameMenu();	// Инициализация меню //
			}
		} else {
			showInGameGui();
		}
	}//END method
	//--------------------------------------------------------//
	// Установить имя шрифта //
	private void setFontName(Font fontName) {
		GUI.skin.button.font 		= fontName;
		GUI.skin.label.font 		= fontName;
	}//END method
	//--------------------------------------------------------//
	// Установить размер шрифта //
	private void setFontSize(int fontSize) {
		GUI.skin.button.fontSize 	= fontSize;
		GUI.skin.toggle.fontSize 	= fontSize;
		GUI.skin.label.fontSize 	= fontSize;
	}//END method
	//--------------------------------------------------------//
	// Показ меню опций //
	private void showOptionsMenu() {
		GUILayout.BeginArea (new Rect(DEFAULT_LEFT_MARGIN, Screen.height / 4, Screen.width / 2, Screen.height*0.75f));	
			GUILayout.BeginHorizontal();
				GUILayout.BeginVertical();	// Первая колонка с языками //
					// Language names use the default font except Thai, which needs the Thai font,
					// so the font is switched for that button and then switched back.
					setFontName(defaultFont);
					if(GUILayout.Button(Chinese.MENU_LANGUAGE_NAME)) {
						LanguageController.SetLanguage(LanguageController.LanguageType.CHINESE);
					}
					if(GUILayout.Button(English.MENU_LANGUAGE_NAME)) {
						LanguageController.SetLanguage(LanguageController.LanguageType.ENGLISH);
					}
					if(GUILayout.Button(French.MENU_LANGUAGE_NAME)) {
						LanguageController.SetLanguage(LanguageController.LanguageType.FRENCH);
					}
					if(GUILayout.Button(Japanese.MENU_LANGUAGE_NAME)) {
						LanguageController.SetLanguage(LanguageController.LanguageType.JAPANESE);
					}
					if(GUILayout.Button(Korean.MENU_LANGUAGE_NAME)) {
						LanguageController.SetLanguage(LanguageController.LanguageType.KOREAN);
					}
					if(GUILayout.Button(Polish.MENU_LANGUAGE_NAME)) {
						LanguageController.SetLanguage(LanguageController.LanguageType.POLISH);
					}
					if(GUILayout.Button(Russian.MENU_LANGUAGE_NAME)) {
						LanguageController.SetLanguage(LanguageController.LanguageType.RUSSIAN);
					}
					setFontName(defaultThaiFont);
					if(GUILayout.Button(Thai.MENU_LANGUAGE_NAME)) {
						LanguageController.SetLanguage(LanguageController.LanguageType.THAI);
					}
					setFontName(defaultFont);
					if(GUILayout.Button(Ukrainian.MENU_LANGUAGE_NAME)) {
						LanguageController.SetLanguage(LanguageController.LanguageType.UKRAINIAN);
					}
				GUILayout.EndVertical();
				GUILayout.BeginVertical();
					showQualitySettings();
				GUILayout.EndVertical();
			GUILayout.EndHorizontal();
			// The back button uses the Thai font only while Thai is active, and the default font
			// is restored afterwards for the rest of the frame.
			if(LanguageController.MENU_TEXTURE_NAME.Equals(Thai.MENU_TEXTURE_NAME)) {
				setFontName(defaultThaiFont);
			}
			if(GUILayout.Button(LanguageController.MENU_STRING_BACK)) {
				isOptionsMenu = false;
			}
			setFontName(defaultFont);
		GUILayout.EndArea();
	}
	//--------------------------------------------------------//
	// Показ меню опций графики //
	private void showQualitySettings() {
		string[] names = QualitySettings.names;
		int i = 0;
		if(LanguageController.MENU_TEXTURE_NAME.Equals(Thai.MENU_TEXTURE_NAME)) {
			setFontName(defaultThaiFont);
		}
		GUILayout.Label(LanguageController.MENU_STRING_QUALITY);
		setFontName(defaultFont);
		
		// One button per quality level. The chosen index is applied and saved under Quality, which
		// firstApplicationInit reads on the next launch.
		for(; i < names.Length; i++) {
			if(GUILayout.Button(names[i])) {
				QualitySettings.SetQualityLevel(i, true);
				PlayerPrefs.SetInt("Quality", i);
			}
		}
	}//END method
	//--------------------------------------------------------//
	// Показ меню //
	private void showGameMenu() {
		GUILayout.BeginArea (new Rect(DEFAULT_LEFT_MARGIN, Screen.height / 2, DEFAULT_MENU_WIDTH, DEFAULT_MENU_HEIGHT));	
		
		string cameraButtonLabel = LanguageController.MENU_STRING_START_RESEARCH;
		// Restart is offered only once a game has started, and the main button then reads continue
		// instead of start.
		if(globalClass.isGameWasStart()) {
			cameraButtonLabel = LanguageController.MENU_STRING_CONTINUE_RESEARCH;
			// RepeatButton returns true on every frame it is held, so these actions can run on
			// several frames during one press.
			if(GUILayout.RepeatButton(LanguageController.MENU_STRING_RESTART_RESEARCH, GUILayout.MinWidth(Screen.width / 4), 
				GUILayout.MaxWidth(DEFAULT_MENU_WIDTH))) {
				globalClass.startNewGame();
			}
		}
		GUILayout.FlexibleSpace();
		if(GUILayout.RepeatButton(cameraButtonLabel, GUILayout.MinWidth(Screen.width / 4), 
			GUILayout.MaxWidth(DEFAULT_MENU_WIDTH))) {
			globalClass.startOrContinueGame();
		}
		GUILayout.FlexibleSpace();
		if(GUILayout.RepeatButton(LanguageController.MENU_STRING_SETTINGS, GUILayout.MinWidth(Screen.width / 4), 
			GUILayout.MaxWidth(DEFAULT_MENU_WIDTH))) { 
				isOptionsMenu = true;
		}
		GUILayout.EndArea();
	}
	//------------------------------------------------------//
	// Показ меню игры //
	private void showInGameGui() {		
		// Only mobile devices get the pause button, drawn at the scaled margin with the scaled
		// size and no style. Otherwise Escape or C in GlobalClass.Update opens the menu.
		if(globalClass.isMobileDevice()) {	// Кнопка паузы для телефонов //
			if (GUI.Button (new Rect (DEFAULT_LEFT_MARGIN, DEFAULT_LEFT_MARGIN, DEFAULT_PAUSE_BUTTON_WIDTH, DEFAULT_PAUSE_BUTTON_WIDTH), pauseImageTexture, GUIStyle.none)) {
				globalClass.showMenu ();
			}	
		}
	}//END method
}//END class
