/*
 * Scrolls a child UILabel to the left with iTween in an endless loop, showing each message of an
 * array for a set number of passes. SetupMessage stores the array and shows its first message but
 * does not start the motion; Play starts one pass. At the end of each pass, iTween calls
 * OnFinished, which counts passes, moves to the next message after m_timsOfOneMsg passes and calls
 * Play again.
 */
using UnityEngine;

public class XScrollingText : MonoBehaviour
{
    UILabel _m_label;
    public Vector3 m_start = Vector3.zero;
    public Vector3 m_end = Vector3.zero;
    public float m_speed = 10.0f;
    
    public int m_timsOfOneMsg = 6;
    private string[] _m_msgs;
    
    private int _m_count = 0;
    private int _m_msgIndex = 0;
    
    public string text
    {
        set
        {
            if (_m_label == null)
            {
                _m_label = GetComponentInChildren<UILabel>();
            }
            _m_label.text = value;
            // Places the end point further left for wider text: a printed width of 200 puts
            // m_end.x at -520.
            m_end = new Vector3(-320.0f - _m_label.printedSize.x, m_end.y, m_end.z);
        }
    }
    
    public void SetupMessage(string[] msgs)
    {
        if(msgs.Length > 0)
        {
            _m_msgs = msgs;
            SwitchMsg();
        }
    }
    
    public void Play()
    {

        if (_m_label == null)
        {
            _m_label = GetComponentInChildren<UILabel>();
        }

        // The pass length is the start-to-end distance times a factor t, plus the label width.
        // Example: start x 0, end x -520 and width 200 give length 520 and t = (int)(200/520) = 0,
        // raised to 1, so newlength is 720 and the label moves from x 0 to x -720.
        float length = (m_end - m_start).magnitude;
        float t = (int)(_m_label.printedSize.x / length);
        
        if(t<1.0f) t = 1.0f;
        
        float newlength = length * t + _m_label.printedSize.x;

        // The end point always lies to the left of m_start along x, whichever way m_end points;
        // because the tween uses "speed", a longer pass takes more time.
        Vector3 newend = m_start - (new Vector3(newlength,0,0));
        _m_label.transform.localPosition = m_start;
        iTween.MoveTo(_m_label.gameObject, iTween.Hash( "position", newend,
                                                        "speed", m_speed,
                                                        "easetype", "linear",
                                                        "islocal", true,
                                                        "oncomplete", "OnFinished",
                                                        "oncompletetarget", this.gameObject));
    }
    
    void Awake()
    {
        _m_label = GetComponentInChildren<UILabel>();
    }
    
    void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(this.transform.TransformPoint(m_start), 0.1f);
        Gizmos.DrawWireSphere(this.transform.TransformPoint(m_end), 0.1f);
        Gizmos.DrawLine(this.transform.TransformPoint(m_start), this.transform.TransformPoint(m_end));
    }
    
    void OnFinished()
    {
        _m_count++;
        
        // With the default of 6, each message is shown for six full passes before SwitchMsg moves
        // on.
        if(_m_count >= m_timsOfOneMsg)
        {
            SwitchMsg();
            _m_count = 0;
        }
        
        Play();
    }
    
    /// <summary>
    /// The index wraps with modulo: with three messages the order is 0, 1, 2, 0. A single message
    /// is set again without moving the index, and a null array leaves the text unchanged.
    /// </summary>
    void SwitchMsg()
    {
        if(_m_msgs != null)
        {
            if(_m_msgs.Length==1)
            {
                text = _m_msgs[0];
            }
            else
            {
                text = _m_msgs[_m_msgIndex];
                _m_msgIndex = (_m_msgIndex + 1) % _m_msgs.Length;
            }
        }
    }
}
