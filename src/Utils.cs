using UnityEngine;

public static class Utils
{
    //"RRGGBB", two hex digits a channel
    public static string ColorToHex(Color _color){
        return ((int)(_color.r * 255)).ToString("X2") + ((int)(_color.g * 255)).ToString("X2") + ((int)(_color.b * 255)).ToString("X2");
    }
}
