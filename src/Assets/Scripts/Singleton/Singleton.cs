using UnityEngine;

namespace Assets.Scripts.Singleton
{
    /// <summary>
    /// Instance is the live T in the scene, else a new GameObject holding T that is kept across
    /// scene loads.
    /// </summary>
    public class Singleton<T> : MonoBehaviour where T : Component
    {
        static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<T>();
                }
                if (_instance == null)
                {
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    DontDestroyOnLoad(_instance.gameObject);
                }
                return _instance;
            }
        }
    }
}
