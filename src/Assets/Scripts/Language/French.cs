/*
 * Holds the French menu texts and description texture path as constants, which
 * LanguageController.SetLanguage copies into its static fields when FRENCH is chosen.
 */
using UnityEngine;

public class French : MonoBehaviour
{

            public const string MENU_LANGUAGE_NAME = "Français";

            public const string MENU_STRING_START_RESEARCH = "Lancer la recherche";
            public const string MENU_STRING_RESTART_RESEARCH = "Démarrer une nouvelle recherche";
            public const string MENU_STRING_CONTINUE_RESEARCH = "Continuer la recherche";
            public const string MENU_STRING_SETTINGS = "Paramètres";
            public const string MENU_STRING_QUALITY = "Qualité";
            public const string MENU_STRING_BACK = "Arrière";

            /// <summary>
            /// Resources-relative path, without extension, that LanguageController.updateTexture
            /// passes to Resources.Load.
            /// </summary>
            public const string MENU_TEXTURE_NAME = "Textures/Description/SCP-167_description_fr";



}
