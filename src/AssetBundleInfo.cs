using UnityEngine;

/// <summary>
/// A loaded asset bundle and how many users hold it.
/// </summary>
public class AssetBundleInfo
{
    public AssetBundle assetBundle;
    public int referencedCount;

    public AssetBundleInfo(AssetBundle assetBundle)
    {
        this.assetBundle = assetBundle;
        referencedCount = 1;
    }
}
