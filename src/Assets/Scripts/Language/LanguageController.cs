/*
 * Keeps the current menu language in static fields that other code reads, and shows the matching
 * description texture on a plane in the scene. Start finds the plane, reads the saved language
 * name from PlayerPrefs and calls SetLanguage. SetLanguage copies one language class's constants
 * into the statics, saves the enum name back to PlayerPrefs, then calls updateTexture. The plane
 * must be found before any SetLanguage call, because updateTexture dereferences it.
 */
using UnityEngine;
using System;

public class LanguageController : MonoBehaviour {

    /// <summary>
    /// Member names are saved to PlayerPrefs with ToString and read back with Enum.Parse, so
    /// renaming a member makes an already saved value fail to parse in Start.
    /// </summary>
    public enum LanguageType { CHINESE, ENGLISH, FRENCH, JAPANESE, KOREAN, POLISH, RUSSIAN, THAI, UKRAINIAN };

    //menu
    public static GameObject menuPlaneDescription;
    /// <summary>
    /// Current menu texts. They stay null until SetLanguage runs for the first time, so readers
    /// that run before Start have nothing to show.
    /// </summary>
    public static string MENU_STRING_START_RESEARCH;
    public static string MENU_STRING_RESTART_RESEARCH;
    public static string MENU_STRING_CONTINUE_RESEARCH;
    public static string MENU_STRING_SETTINGS;
    public static string MENU_STRING_QUALITY;
    public static string MENU_STRING_BACK;

    //global textures
    public static string MENU_TEXTURE_NAME;

    /// <summary>
    /// The plane has to be found first, because SetLanguage ends in updateTexture, which writes to
    /// this object's material.
    /// </summary>
    void Start() {
        menuPlaneDescription = GameObject.Find("PlaneScp167Description");

        // PlayerPrefs.GetString returns an empty string when the key is absent, so a first run
        // with nothing saved falls through to English.
        String lastChoosenLang = PlayerPrefs.GetString("Language");
        if (lastChoosenLang == string.Empty) {
            SetLanguage(LanguageType.ENGLISH);
        }
        else {
            // Enum.Parse is case-sensitive and throws ArgumentException for a name that is not a
            // LanguageType member. Every value SetLanguage saves is an exact member name, for
            // example "POLISH".
            SetLanguage((LanguageType)Enum.Parse(typeof(LanguageType), lastChoosenLang));
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Resources.Load returns null for a missing path, and the "as Texture" cast gives null for an
    /// asset that is not a texture. Either way, the plane's main texture is set to null.
    /// </summary>
    static void updateTexture() {
        Texture resource = Resources.Load(MENU_TEXTURE_NAME) as Texture;
        menuPlaneDescription.renderer.material.mainTexture = resource;
    }

    /// <summary>
    /// Each case copies the seven per-language values and saves the language name under "Language".
    /// The switch ends in updateTexture, which loads the new path. For example, SetLanguage(POLISH)
    /// saves "POLISH", and the next Start parses it back to POLISH.
    /// </summary>
    public static void SetLanguage(LanguageType language) {

        switch (language) {
            case LanguageType.CHINESE:
                MENU_STRING_START_RESEARCH = Chinese.MENU_STRING_START_RESEARCH;
                MENU_STRING_RESTART_RESEARCH = Chinese.MENU_STRING_RESTART_RESEARCH;
                MENU_STRING_CONTINUE_RESEARCH = Chinese.MENU_STRING_CONTINUE_RESEARCH;
                MENU_TEXTURE_NAME = Chinese.MENU_TEXTURE_NAME;
                MENU_STRING_SETTINGS = Chinese.MENU_STRING_SETTINGS;
                MENU_STRING_QUALITY = Chinese.MENU_STRING_QUALITY;
                MENU_STRING_BACK = Chinese.MENU_STRING_BACK;
                PlayerPrefs.SetString("Language", LanguageType.CHINESE.ToString());
                break;
            case LanguageType.FRENCH:
                MENU_STRING_START_RESEARCH = French.MENU_STRING_START_RESEARCH;
                MENU_STRING_RESTART_RESEARCH = French.MENU_STRING_RESTART_RESEARCH;
                MENU_STRING_CONTINUE_RESEARCH = French.MENU_STRING_CONTINUE_RESEARCH;
                MENU_TEXTURE_NAME = French.MENU_TEXTURE_NAME;
                MENU_STRING_SETTINGS = French.MENU_STRING_SETTINGS;
                MENU_STRING_QUALITY = French.MENU_STRING_QUALITY;
                MENU_STRING_BACK = French.MENU_STRING_BACK;
                PlayerPrefs.SetString("Language", LanguageType.FRENCH.ToString());
                break;
            case LanguageType.JAPANESE:
                MENU_STRING_START_RESEARCH = Japanese.MENU_STRING_START_RESEARCH;
                MENU_STRING_RESTART_RESEARCH = Japanese.MENU_STRING_RESTART_RESEARCH;
                MENU_STRING_CONTINUE_RESEARCH = Japanese.MENU_STRING_CONTINUE_RESEARCH;
                MENU_TEXTURE_NAME = Japanese.MENU_TEXTURE_NAME;
                MENU_STRING_SETTINGS = Japanese.MENU_STRING_SETTINGS;
                MENU_STRING_QUALITY = Japanese.MENU_STRING_QUALITY;
                MENU_STRING_BACK = Japanese.MENU_STRING_BACK;
                PlayerPrefs.SetString("Language", LanguageType.JAPANESE.ToString());
                break;
            case LanguageType.KOREAN:
                MENU_STRING_START_RESEARCH = Korean.MENU_STRING_START_RESEARCH;
                MENU_STRING_RESTART_RESEARCH = Korean.MENU_STRING_RESTART_RESEARCH;
                MENU_STRING_CONTINUE_RESEARCH = Korean.MENU_STRING_CONTINUE_RESEARCH;
                MENU_TEXTURE_NAME = Korean.MENU_TEXTURE_NAME;
                MENU_STRING_SETTINGS = Korean.MENU_STRING_SETTINGS;
                MENU_STRING_QUALITY = Korean.MENU_STRING_QUALITY;
                MENU_STRING_BACK = Korean.MENU_STRING_BACK;
                PlayerPrefs.SetString("Language", LanguageType.KOREAN.ToString());
                break;

            case LanguageType.POLISH:
                MENU_STRING_START_RESEARCH = Polish.MENU_STRING_START_RESEARCH;
                MENU_STRING_RESTART_RESEARCH = Polish.MENU_STRING_RESTART_RESEARCH;
                MENU_STRING_CONTINUE_RESEARCH = Polish.MENU_STRING_CONTINUE_RESEARCH;
                MENU_TEXTURE_NAME = Polish.MENU_TEXTURE_NAME;
                MENU_STRING_SETTINGS = Polish.MENU_STRING_SETTINGS;
                MENU_STRING_QUALITY = Polish.MENU_STRING_QUALITY;
                MENU_STRING_BACK = Polish.MENU_STRING_BACK;
                PlayerPrefs.SetString("Language", LanguageType.POLISH.ToString());
                break;
            case LanguageType.RUSSIAN:
                MENU_STRING_START_RESEARCH = Russian.MENU_STRING_START_RESEARCH;
                MENU_STRING_RESTART_RESEARCH = Russian.MENU_STRING_RESTART_RESEARCH;
                MENU_STRING_CONTINUE_RESEARCH = Russian.MENU_STRING_CONTINUE_RESEARCH;
                MENU_TEXTURE_NAME = Russian.MENU_TEXTURE_NAME;
                MENU_STRING_SETTINGS = Russian.MENU_STRING_SETTINGS;
                MENU_STRING_QUALITY = Russian.MENU_STRING_QUALITY;
                MENU_STRING_BACK = Russian.MENU_STRING_BACK;
                PlayerPrefs.SetString("Language", LanguageType.RUSSIAN.ToString());
                break;
            case LanguageType.THAI:
                MENU_STRING_START_RESEARCH = Thai.MENU_STRING_START_RESEARCH;
                MENU_STRING_RESTART_RESEARCH = Thai.MENU_STRING_RESTART_RESEARCH;
                MENU_STRING_CONTINUE_RESEARCH = Thai.MENU_STRING_CONTINUE_RESEARCH;
                MENU_TEXTURE_NAME = Thai.MENU_TEXTURE_NAME;
                MENU_STRING_SETTINGS = Thai.MENU_STRING_SETTINGS;
                MENU_STRING_QUALITY = Thai.MENU_STRING_QUALITY;
                MENU_STRING_BACK = Thai.MENU_STRING_BACK;
                PlayerPrefs.SetString("Language", LanguageType.THAI.ToString());
                break;
            case LanguageType.UKRAINIAN:
                MENU_STRING_START_RESEARCH = Ukrainian.MENU_STRING_START_RESEARCH;
                MENU_STRING_RESTART_RESEARCH = Ukrainian.MENU_STRING_RESTART_RESEARCH;
                MENU_STRING_CONTINUE_RESEARCH = Ukrainian.MENU_STRING_CONTINUE_RESEARCH;
                MENU_TEXTURE_NAME = Ukrainian.MENU_TEXTURE_NAME;
                MENU_STRING_SETTINGS = Ukrainian.MENU_STRING_SETTINGS;
                MENU_STRING_QUALITY = Ukrainian.MENU_STRING_QUALITY;
                MENU_STRING_BACK = Ukrainian.MENU_STRING_BACK;
                PlayerPrefs.SetString("Language", LanguageType.UKRAINIAN.ToString());
                break;
            // ENGLISH has no case of its own and lands here, as does any integer cast to
            // LanguageType outside the named values. Both save "ENGLISH".
            default:
                MENU_STRING_START_RESEARCH = English.MENU_STRING_START_RESEARCH;
                MENU_STRING_RESTART_RESEARCH = English.MENU_STRING_RESTART_RESEARCH;
                MENU_STRING_CONTINUE_RESEARCH = English.MENU_STRING_CONTINUE_RESEARCH;

                MENU_TEXTURE_NAME = English.MENU_TEXTURE_NAME;
                MENU_STRING_SETTINGS = English.MENU_STRING_SETTINGS;
                MENU_STRING_QUALITY = English.MENU_STRING_QUALITY;
                MENU_STRING_BACK = English.MENU_STRING_BACK;
                PlayerPrefs.SetString("Language", LanguageType.ENGLISH.ToString());
                break;
        }
        // Runs after the switch, so MENU_TEXTURE_NAME already holds the newly chosen path.
        updateTexture();
        
    }
}
