/*
 * Empty component that only adds an entry under the XLibrary menu.
 */
using UnityEngine;

[AddComponentMenu("XLibrary/Notification/Remote/XRemoteNotification")]
public class XRemoteNotifiction : MonoBehaviour {

}
