using UnityEngine;

/// <summary>
/// Declares no members, so it adds no behaviour beyond being a component.
/// </summary>
public class XPageAnimatorBlocker : MonoBehaviour
{  
}
