/*
 * Holds the Chinese menu texts and description texture path as constants, which
 * LanguageController.SetLanguage copies into its static fields when this language is chosen.
 */
using UnityEngine;

public class Chinese : MonoBehaviour
{

            public const string MENU_LANGUAGE_NAME = "中国语文";

            public const string MENU_STRING_START_RESEARCH = "启动研究";
            public const string MENU_STRING_RESTART_RESEARCH = "开始新的研究";
            public const string MENU_STRING_CONTINUE_RESEARCH = "继续研究";
            public const string MENU_STRING_SETTINGS = "选项";
            public const string MENU_STRING_QUALITY = "质量";
            public const string MENU_STRING_BACK = "后面";

            /// <summary>
            /// Resources-relative path, without extension, that LanguageController.updateTexture
            /// passes to Resources.Load.
            /// </summary>
            public const string MENU_TEXTURE_NAME = "Textures/Description/SCP-167_description_zn";



}
