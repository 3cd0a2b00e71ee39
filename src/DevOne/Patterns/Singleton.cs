/*
 * Generic base class that keeps one persistent instance of a MonoBehaviour type. The first Awake
 * stores the component in the static Instance, keeps its object alive across scene loads and calls
 * InitInAwake. A later object whose T differs from Instance is destroyed.
 */
using UnityEngine;

namespace DevOne.Patterns
{
    public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        public static T Instance;

        public abstract void InitInAwake();

        private void Awake()
        {
            if (Instance == null)
            {
                Instance = gameObject.GetComponent<T>();
                DontDestroyOnLoad(gameObject);
                InitInAwake();
            }
            else if (Instance != gameObject.GetComponent<T>())
            {
                Destroy(gameObject);
            }
        }
    }
}
