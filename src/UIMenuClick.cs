/*
 * When clicked, posts OnPlayerClickOutMenu to the global dispatcher with a null payload.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIMenuClick : MonoBehaviour
{

    public void OnClick()
    {
        EventDispatcher.Instance.PostEvent(EventID.OnPlayerClickOutMenu, null);
    }
}
