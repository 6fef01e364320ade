/*
 * Saves an image into the Android gallery through a Java plugin object and reports the outcome
 * through a one-shot callback. The singleton creates its own GameObject on first access. The
 * plugin is given that object's name as its listener, so its answer comes back as a Unity message
 * to OnSave.
 */
using UnityEngine;

public class GalleryMgr : MonoBehaviour
{
    private static GalleryMgr _instance;

    public static GalleryMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject obj = new GameObject("galleryMgr");
                _instance = obj.AddComponent<GalleryMgr>();
            }

            return _instance;
        }
    }

    private AndroidJavaObject galleryJo;

    /// <summary>
    /// 保存完成回调
    /// </summary>
    private System.Action<bool> OnFinish;

    private readonly string galleryPlguinName = "com.unity3d.api.GalleryPlugin";

    private void InitGallery()
    {
        galleryJo = new AndroidJavaObject(galleryPlguinName);
        // Passing gameObject.name lets the Java side address OnSave on this object; that name is
        // "galleryMgr" when the instance came from Instance.
        galleryJo.Call("setListener", gameObject.name);
    }

    public void SaveImage(string path, System.Action<bool> finish)
    {
        // The Java object is made once; a second save before the first answer replaces the
        // callback.
        if (galleryJo == null)
        {
            InitGallery();
        }
        OnFinish = finish;
        galleryJo.Call("saveImageToGallery", path);
    }

    /// <summary>
    /// 安卓返回保存结果
    /// </summary>
    /// <param name="result"></param>
    private void OnSave(string result)
    {
        if (OnFinish != null)
        {
            // Only the exact reply "1" counts as success, so any other string, including an empty
            // one, gives false.
            OnFinish(result == "1");
        }

        // Cleared after each answer so a second reply cannot call the same callback again.
        OnFinish = null;
    }
}
