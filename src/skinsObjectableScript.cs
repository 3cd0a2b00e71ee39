/*
 * Data asset for one player skin, created from the asset menu. SkinsManager finds it by Key and,
 * when isactive is set, marks its costume state true at load. The sprites hold the icons, the
 * avatar and the per-limb art.
 */
using UnityEngine;
using Assets.Scripts.Singleton;

[CreateAssetMenu(fileName = "Skin", menuName = "JalbeTor/SkinPlayer")]
public class skinsObjectableScript : ScriptableObject {

    public string Key;
    public string Name;
    public string description;
    public int Cost;
    public bool isactive;

    public Sprite Icon;
    public Sprite AvatarPlayer;
    public Sprite Icon_Spin;
    // skins 
    public Sprite Head;
    public Sprite Neck;
    public Sprite BodyTop;
    public Sprite BodyBot;
    public Sprite HandLeft1;
    public Sprite HandLeft2;
    public Sprite HandRight1;
    public Sprite HandRight2;
    public Sprite LegLeft1;
    public Sprite LegLeft2;
    public Sprite LegRight1;
    public Sprite LegRight2;

    public Sprite InStepLeft;
    public Sprite InstepRight;

}
