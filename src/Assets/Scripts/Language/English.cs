/*
 * Holds the English menu texts and description texture path as constants.
 * LanguageController.SetLanguage copies them from its default branch, which serves ENGLISH and any
 * unmatched value.
 */
using UnityEngine;

public class English : MonoBehaviour
{

            public const string MENU_LANGUAGE_NAME = "English";


            public const string MENU_STRING_START_RESEARCH = "Start Research";
            public const string MENU_STRING_RESTART_RESEARCH = "Restart Research";
            public const string MENU_STRING_CONTINUE_RESEARCH = "Continue Research";
            public const string MENU_STRING_SETTINGS = "Settings";
            public const string MENU_STRING_QUALITY = "Quality";
            public const string MENU_STRING_BACK = "Back";


            /// <summary>
            /// Resources-relative path, without extension, that LanguageController.updateTexture
            /// loads.
            /// </summary>
            public const string MENU_TEXTURE_NAME = "Textures/Description/SCP-167_description_en";



}
