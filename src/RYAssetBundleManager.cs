/// <summary>
/// Where the game's asset bundles are. The bundles' art is not in this code: each path names a
/// folder of Resources, whose assets are blank placeholders.
/// </summary>
public class RYAssetBundleManager
{
    static RYAssetBundleManager mGlobalRef;

    public static RYAssetBundleManager SharedInstance()
    {
        if (mGlobalRef == null)
        {
            mGlobalRef = new RYAssetBundleManager();
        }
        return mGlobalRef;
    }

    public UnityEngine.Object getAssetFromAssetBundle(RemyAssetBundleType bundleType, string assetName)
    {
        return UnityEngine.Resources.Load<UnityEngine.Texture2D>(GetPathForAssetBundle(bundleType) + "/" + assetName);
    }

    public string GetPathForAssetBundle(RemyAssetBundleType bundleType)
    {
        return "AssetBundles/" + bundleType;
    }
}
