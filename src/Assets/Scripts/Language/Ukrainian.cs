using UnityEngine;

/// <summary>
/// Used by the UKRAINIAN case of SetLanguage, which copies every string and the texture path into
/// LanguageController's static fields.
/// </summary>
public class Ukrainian : MonoBehaviour
{

            public const string MENU_LANGUAGE_NAME = "Українська";

            public const string MENU_STRING_START_RESEARCH = "Почати дослідження";
            public const string MENU_STRING_RESTART_RESEARCH = "Почати нове дослідження";
            public const string MENU_STRING_CONTINUE_RESEARCH = "Продовжити дослідження";
            public const string MENU_STRING_SETTINGS = "Налаштування";
            public const string MENU_STRING_QUALITY = "Якість";
            public const string MENU_STRING_BACK = "Повернутись";

            public const string MENU_TEXTURE_NAME = "Textures/Description/SCP-167_description_uk";


}
