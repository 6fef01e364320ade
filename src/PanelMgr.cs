using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The UI root: a canvas with a background and one child per PanelLayer; panels come from their bundles.
/// </summary>
public class PanelMgr : MonoBehaviour
{
    private static PanelMgr _instance;
    private Canvas _canvas;
    private GameObject _bg;
    private Transform[] _layers;

    /// <summary>
    /// Canvas size in UI units: 750 wide (the design width), high as the screen's shape gives.
    /// </summary>
    public float CanvasWidth = 750f;
    public float CanvasHeight;
    /// <summary>
    /// Panels whose bundles are loading; a second CreatePanel for one of them is ignored.
    /// </summary>
    public List<string> _loadingPanelList = new List<string>();

    public static PanelMgr Instance
    {
        get { return _instance; }
    }

    public Transform Parent
    {
        get { return _canvas.transform; }
    }

    void Awake()
    {
        _instance = this;
        CanvasHeight = Screen.height * CanvasWidth / Screen.width;
        GameObject root = NewRect("Canvas", transform);
        _canvas = root.AddComponent<Canvas>();
        _canvas.renderMode = RenderMode.ScreenSpaceOverlay;
        // Scaled to the design width, as a width-matching canvas scaler does.
        _canvas.scaleFactor = Screen.width / CanvasWidth;
        _bg = NewRect("BG", Parent);
        _bg.AddComponent<Image>().color = Color.black;
        _bg.SetActive(false);
        string[] names = Enum.GetNames(typeof(PanelLayer));
        _layers = new Transform[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            _layers[i] = NewRect(names[i], Parent).transform;
        }
        // Pointer events and IsPointerOverGameObject need one.
        if (EventSystem.current == null)
        {
            GameObject eventSystem = new GameObject("EventSystem");
            eventSystem.transform.SetParent(transform, false);
            eventSystem.AddComponent<EventSystem>();
        }
    }

    GameObject NewRect(string name, Transform parent)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent, false);
        ((RectTransform)go.transform).sizeDelta = new Vector2(CanvasWidth, CanvasHeight);
        return go;
    }

    /// <summary>
    /// "login" -> "LoginPanel": the prefab in bundle "login" and the Lua table of its LuaBehaviour.
    /// </summary>
    static string PanelName(string name)
    {
        return char.ToUpper(name[0]) + name.Substring(1) + "Panel";
    }

    /// <summary>
    /// Loads bundle name, puts its panel in the Basis layer with a LuaBehaviour, then calls func(panel).
    /// </summary>
    public void CreatePanel(string name, LuaFunction func)
    {
        string panelName = PanelName(name);
        if (_loadingPanelList.Contains(panelName))
        {
            return;
        }
        _loadingPanelList.Add(panelName);
        ResourcesMgr.Instance.LoadAssetBundle(name, () =>
        {
            _loadingPanelList.Remove(panelName);
            GameObject prefab = ResourcesMgr.Instance.Load<GameObject>(name, panelName);
            if (prefab == null)
            {
                Debug.LogError("panel not found:" + panelName);
                return;
            }
            GameObject go = Instantiate(prefab);
            // Named before LuaBehaviour wakes, as it finds its Lua table by name.
            go.name = panelName;
            SetParent(go, PanelLayer.Basis);
            go.AddComponent<LuaBehaviour>();
            if (func != null)
            {
                func.Call(go);
                func.Dispose();
            }
        });
    }

    /// <summary>
    /// Destroys the panel; isUnload says whether its bundle is unloaded with it.
    /// </summary>
    public void ClosePanel(string name, bool isUnload)
    {
        string panelName = PanelName(name);
        foreach (Transform layer in _layers)
        {
            Transform panel = layer.Find(panelName);
            if (panel != null)
            {
                LuaBehaviour behaviour = panel.GetComponent<LuaBehaviour>();
                if (behaviour != null) behaviour.IsUnload = isUnload;
                Destroy(panel.gameObject);
                return;
            }
        }
    }

    public void SetParent(GameObject go, PanelLayer layer)
    {
        go.transform.SetParent(_layers[(int)layer], false);
    }

    /// <summary>
    /// The topmost UI object under the pointer, or null.
    /// </summary>
    public GameObject GetRaycastObjList()
    {
        // Later in the hierarchy is drawn on top.
        Graphic[] graphics = Parent.GetComponentsInChildren<Graphic>();
        for (int i = graphics.Length - 1; i >= 0; i--)
        {
            Graphic graphic = graphics[i];
            if (graphic.raycastTarget && RectTransformUtility.RectangleContainsScreenPoint(graphic.rectTransform, Input.mousePosition, null))
            {
                return graphic.gameObject;
            }
        }
        return null;
    }

    public void ShowCanvas(bool show)
    {
        _canvas.enabled = show;
    }

    public void ShowBG(bool show)
    {
        _bg.SetActive(show);
    }
}
