/*
 * Holds a serialized array of Unity objects on a component.
 */
using UnityEngine;

[System.Serializable]
public class AssetBundlePack : MonoBehaviour
{
    public Object[] objects;
}
