/*
 * Keeps one stack of inactive GameObjects per name. Remove deactivates a GameObject, parents it
 * under the manager and pushes it onto its name's stack. Get pops from that stack, skipping
 * destroyed entries, and reactivates the first live one. When none is left, Get instantiates the
 * Resources prefab of that name. Reuse is last in, first out.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pool of GameObjects by name: a returned one is reused, else one is made from Resources.
/// </summary>
public class ObjectPoolMgr : MonoBehaviour
{
    private static ObjectPoolMgr _instance;
    private Dictionary<string, Stack<GameObject>> _pool = new Dictionary<string, Stack<GameObject>>();

    public static ObjectPoolMgr Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        _instance = this;
    }

    public GameObject Get(string name)
    {
        Stack<GameObject> stack;
        if (_pool.TryGetValue(name, out stack))
        {
            while (stack.Count > 0)
            {
                GameObject go = stack.Pop();
                // Skips ones destroyed while pooled.
                if (go != null)
                {
                    go.SetActive(true);
                    return go;
                }
            }
        }
        // The instance is renamed to the key, which drops Unity's "(Clone)" suffix so the name
        // matches the pool key.
        GameObject obj = Instantiate(Resources.Load<GameObject>(name));
        obj.name = name;
        return obj;
    }

    public void Remove(string name, GameObject go)
    {
        if (go == null) return;
        go.SetActive(false);
        // With false, the object keeps its local position, rotation and scale under the manager.
        go.transform.SetParent(transform, false);
        Stack<GameObject> stack;
        if (!_pool.TryGetValue(name, out stack))
        {
            stack = new Stack<GameObject>();
            _pool.Add(name, stack);
        }
        stack.Push(go);
    }
}
