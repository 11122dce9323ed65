/*
 * Holds the Korean menu texts and description texture path as constants, which
 * LanguageController.SetLanguage copies into its static fields when this language is chosen.
 */
using UnityEngine;

public class Korean : MonoBehaviour
{

            public const string MENU_LANGUAGE_NAME = "한국의";

            public const string MENU_STRING_START_RESEARCH = "연구 시작하기";
            public const string MENU_STRING_RESTART_RESEARCH = "연구 다시시작";
            public const string MENU_STRING_CONTINUE_RESEARCH = "연구 계속하기";
            public const string MENU_STRING_SETTINGS = "설정";
            public const string MENU_STRING_QUALITY = "품질";
            public const string MENU_STRING_BACK = "돌아가기";

            /// <summary>
            /// Resources-relative path, without extension, that LanguageController.updateTexture
            /// loads.
            /// </summary>
            public const string MENU_TEXTURE_NAME = "Textures/Description/SCP-167_description_kr";



}
