/*
 * Saves the blood colour in PlayerPrefs under "BLOOD_KEY" as JSON of its red, green and blue
 * channels, and reads it back, giving red when nothing is saved.
 */
using UnityEngine;
using UnityEngine.UI;
public class ColorBloodStore 
{
    public static Color mColor
    {
        set
        {
            // Alpha is not stored, so the getter always rebuilds an opaque colour.
            ColorWrapper _wrapper = new ColorWrapper(value.r, value.g, value.b);
            string value_json = JsonUtility.ToJson(_wrapper);
            PlayerPrefs.SetString("BLOOD_KEY", value_json);
        }
        get
        {
            var savedata = PlayerPrefs.GetString("BLOOD_KEY", string.Empty);
            if (savedata == string.Empty) return Color.red;
            var _wrapper = JsonUtility.FromJson<ColorWrapper>(savedata);
            return new Color(_wrapper.r, _wrapper.g, _wrapper.b);
        }
    }
}
[System.Serializable]
public class ColorWrapper
{
    public float r;
    public float g;
    public float b;
    public ColorWrapper(float r, float g, float b)
    {
        this.r = r;
        this.g = g;
        this.b = b;
    }
}
