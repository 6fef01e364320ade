using UnityEngine;

namespace RFramework
{
    /// <summary>
    /// Kept component that runs coroutines for plain classes; its GameObject holds the managers.
    /// </summary>
    public class RCoroutine : MonoBehaviour
    {
        private static RCoroutine _instance;

        public static RCoroutine Instance
        {
            get
            {
                if (_instance == null)
                {
                    GameObject go = new GameObject("GameManager");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<RCoroutine>();
                }
                return _instance;
            }
        }

        public static GameObject Temporary
        {
            get { return Instance.gameObject; }
        }
    }
}
