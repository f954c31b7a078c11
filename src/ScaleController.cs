using UnityEngine;

public class ScaleController
{
    public static float yDivValue;
    public static float yValue;

    // Scales a rect laid out for a 1280x800 screen to the screen in use.
    public static Rect scaledRect(float x, float y, float width, float height)
    {
        float scaleX = Screen.width / 1280f;
        float scaleY = Screen.height / 800f;
        return new Rect(x * scaleX, y * scaleY, width * scaleX, height * scaleY);
    }

    // Sets the divisors that turn Screen.width into the width and height of a rect laid out
    // baseWidth wide, so both keep the rect's shape.
    public static void scaledRected(float width, float height, float baseWidth, float baseHeight)
    {
        yDivValue = baseWidth / width;
        yValue = baseWidth / height;
    }
}
