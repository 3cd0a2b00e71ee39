using UnityEngine;
using Assets.Scripts.Singleton;

[CreateAssetMenu(fileName = "JumpType", menuName = "JalbeTor/JumpType")]
public class JumpTypeObjectableScript : ScriptableObject {

   
    /// <summary>
    /// Lookup key for JumpTypeManager.GetJumpTypeByID; a duplicate hides later assets.
    /// </summary>
    public string NameJump=string.Empty;
    public string ContentJump = string.Empty;
    public int Cost;
    public Sprite Icon;
    public Sprite Icon_Spin;
}
