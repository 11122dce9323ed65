using UnityEngine;

/// <summary>
/// The SetLanguage POLISH case copies these constants; a new key here needs a matching assignment
/// in that case.
/// </summary>
public class Polish : MonoBehaviour
{

            public const string MENU_LANGUAGE_NAME = "Polski";

            public const string MENU_STRING_START_RESEARCH = "Zacznij Badania";
            public const string MENU_STRING_RESTART_RESEARCH = "Rozpocząć nowe badania";
            public const string MENU_STRING_CONTINUE_RESEARCH = "Kontynuować badania";
            public const string MENU_STRING_SETTINGS = "Opcje";
            public const string MENU_STRING_QUALITY = "Jakość";
            public const string MENU_STRING_BACK = "Z powrotem";

            public const string MENU_TEXTURE_NAME = "Textures/Description/SCP-167_description_pl";



}
