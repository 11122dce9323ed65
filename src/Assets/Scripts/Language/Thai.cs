using UnityEngine;

/// <summary>
/// Source for the THAI case of SetLanguage; each constant here must be copied there to take effect.
/// </summary>
public class Thai : MonoBehaviour
{

            public const string MENU_LANGUAGE_NAME = "ภาษาไทย";

            public const string MENU_STRING_START_RESEARCH = "เริ่มทำการค้นคว้า";
            public const string MENU_STRING_RESTART_RESEARCH = "เริ่มค้นคว้าใหม่";
            public const string MENU_STRING_CONTINUE_RESEARCH = "ทำการค้นคว้าต่อ";
            public const string MENU_STRING_SETTINGS = "การตั้งค่า";
            public const string MENU_STRING_QUALITY = "คุณภาพ";
            public const string MENU_STRING_BACK = "กลับ";

            public const string MENU_TEXTURE_NAME = "Textures/Description/SCP-167_description_th";


}
