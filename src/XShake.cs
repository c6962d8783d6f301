/*
 * Moves its object around the local position it had at Awake. The x offset follows a sine and the
 * y offset a cosine of a growing angle, each scaled by its magnitude and by a temporary surge
 * multiplier. Play and Stop enable or disable the component, which starts or stops Update, and it
 * starts disabled unless m_autoPlay is set.
 */
using UnityEngine;

/// <summary>
/// 左右/上下晃動動畫
/// </summary>
public class XShake : MonoBehaviour
{
    public float m_xMagnitude = 1.0f;
    public float m_yMagnitude = 1.0f;
    private Vector3 _m_orgPos = Vector3.zero;
    public bool m_autoPlay = false;
    private Transform _m_trans;
    private float _m_deg = 0;
    public bool isPlaying { get { return enabled; } }
    //--------------------------------------------------
    // extend function
    //--------------------------------------------------
    private float _m_surgeMag = 1.0f;
    private float _m_surgeTime = 0;
    //--------------------------------------------------
    public void Play() { enabled = true; }
    public void Stop() { enabled = false; }
    /// <summary>
    /// Surge multiplies both offsets by mag for sec seconds, and after that Update resets the
    /// multiplier to 1.
    /// </summary>
    public void Surge(float mag,float sec)
    {
        _m_surgeMag = mag;
        _m_surgeTime = sec;
    }

    protected void Awake()
    {
        _m_trans = transform;
        _m_orgPos = _m_trans.localPosition;

        if (!m_autoPlay)
        {
            Stop();
        }
    }

    protected void Update()
    {
        if (_m_surgeTime > 0.0f)
        {
            _m_surgeTime -= Time.deltaTime;
        }
        else
        {
            _m_surgeMag = 1.0f;
        }
        Vector3 vec = Vector3.zero;

        if (m_xMagnitude!=0.0f )
        {
            vec.x += Mathf.Sin(_m_deg * Mathf.Rad2Deg) * m_xMagnitude * _m_surgeMag;
        }

        if (m_yMagnitude != 0.0f)
        {
            vec.y += Mathf.Cos(_m_deg * Mathf.Rad2Deg) * m_yMagnitude * _m_surgeMag;
        }
        _m_trans.localPosition = vec + _m_orgPos;
        // The angle advances by 0.5 per second and wraps at 360; Update multiplies it by
        // Mathf.Rad2Deg before taking Sin and Cos.
        _m_deg += 0.5f * Time.deltaTime;
        _m_deg %= 360;
    }
}
