/*
 * Holds the Japanese menu texts and description texture path as constants, which
 * LanguageController.SetLanguage copies into its static fields when this language is chosen.
 */
using UnityEngine;

public class Japanese : MonoBehaviour
{

            public const string MENU_LANGUAGE_NAME = "日本語";

            public const string MENU_STRING_START_RESEARCH = "研究を開始";
            public const string MENU_STRING_RESTART_RESEARCH = "新しい研究を開始";
            public const string MENU_STRING_CONTINUE_RESEARCH = "研究を続ける";
            public const string MENU_STRING_SETTINGS = "オプション";
            public const string MENU_STRING_QUALITY = "品質";
            public const string MENU_STRING_BACK = "バック";

            /// <summary>
            /// Resources-relative path, without extension, that LanguageController.updateTexture
            /// loads.
            /// </summary>
            public const string MENU_TEXTURE_NAME = "Textures/Description/SCP-167_description_jp";



}
