/*
 * Holds one shared instance of an otherwise empty class.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MyAssetBundleD
{
    public MyAssetBundleD()
    {
    }

    //资源对象实例
    public static MyAssetBundleD Instance = new MyAssetBundleD();
}
