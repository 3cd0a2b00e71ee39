/*
 * Colours the blood label every frame with the colour saved by ColorBloodStore; setting color
 * saves it, while reading color always gives red.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIHealthPanel: MonoBehaviour
{
    public Text txtBlood;
    public Color color
    {
        get
        {
            return Color.red;
        }
        set
        {
            ColorBloodStore.mColor = value;
        }
    }

    // Update is called once per frame
    void Update()
    {
        txtBlood.color = ColorBloodStore.mColor;
    }
}
