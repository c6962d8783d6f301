/*
 * Holds notification text set in the Inspector; it has no behaviour of its own.
 */
using UnityEngine;

[AddComponentMenu("XLibrary/Notification/Local/XLocalNotification")]
public class XLocalNotification : MonoBehaviour 
{
    public string[] m_notifMessage = null;
    public string m_title = string.Empty;
    public string m_energyNotifMessage = string.Empty;
}
