/*
 * Once at Start, scales the GUITexture's pixel inset by screen width relative to a 2048-pixel
 * reference and moves the inset origin to 0,0.
 */
using UnityEngine;

public class GuiTextureAutoSize : MonoBehaviour {

    private const float DEFAULT_SCREEN_WIDTH = 2048;
    
    private Rect texturePosition;

    void Start() {
        // Float division because the constant is a float. A 1024-wide screen gives 0.5, so a
        // 200x200 inset becomes 100x100.
        float screenSizeMultiplier = Screen.width / DEFAULT_SCREEN_WIDTH;

        texturePosition = guiTexture.pixelInset;
        Debug.Log("Joystick width before: " + texturePosition);
        texturePosition.width *= screenSizeMultiplier;
        texturePosition.height *= screenSizeMultiplier;
        texturePosition.x = 0;
        texturePosition.y = 0;
        Debug.Log("Joystick width after: " + texturePosition);
        guiTexture.pixelInset = texturePosition;
    }

    void Update() {

    }
}
