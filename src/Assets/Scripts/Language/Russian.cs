using UnityEngine;

/// <summary>
/// Copied field by field in the RUSSIAN case of SetLanguage; keep the names the same as
/// LanguageController's static fields.
/// </summary>
public class Russian : MonoBehaviour
{

            public const string MENU_LANGUAGE_NAME = "Русский";

            public const string MENU_STRING_START_RESEARCH = "Начать исследование";
            public const string MENU_STRING_RESTART_RESEARCH = "Начать новое исследование";
            public const string MENU_STRING_CONTINUE_RESEARCH = "Продолжить исследование";
            public const string MENU_STRING_SETTINGS = "Настройки";
            public const string MENU_STRING_QUALITY = "Качество";
            public const string MENU_STRING_BACK = "Вернуться";

            public const string MENU_TEXTURE_NAME = "Textures/Description/SCP-167_description_ru";


}
