/*
 * Hops its object up and down m_countOfStep times. Each 180 degrees of an advancing angle is one
 * step, and the height is the absolute sine of that angle. Every completed step is reported
 * through m_onStepCountDel, and the position saved in Start is restored at the end.
 */
using UnityEngine;

public class XShakeOfWalk : MonoBehaviour
{

    public delegate void OnStepCountDel(int step);
    public OnStepCountDel m_onStepCountDel;

    private float _m_deg = 0;
    private int _m_count = 0;
    public float m_stepSpeed = 100 * 4;
    public float m_stepHight = 55;
    public int m_countOfStep = 4;

    private Vector3 _m_tempPos = Vector3.zero;
    /// <summary>
    /// Play only resets the counters and enables; the start position is captured in Start.
    /// </summary>
    public void Play()
    {
        enabled = true;
        _m_count = 0;
        _m_deg = 0.0f;
    }
    protected void Start()
    {
        _m_tempPos = transform.localPosition;
        enabled = false;
    }

    protected void Update()
    {
        float height = Mathf.Abs(Mathf.Sin(Mathf.Deg2Rad * _m_deg)) * m_stepHight;
        Vector3 temp = transform.localPosition;
        temp.y = height;
        transform.localPosition = temp;

        _m_deg += m_stepSpeed * Time.deltaTime;

        // Example: at a speed of 400 per second each step takes 0.45 s, so four steps end at 720
        // degrees, after about 1.8 s.
        int count = (int)(_m_deg / 180);
        if (count - _m_count >= 1)
        {
            _m_count = count;

            if (m_onStepCountDel != null)
            {
                m_onStepCountDel(_m_count);
            }

        }

        if (count == m_countOfStep)
        {
            transform.localPosition = _m_tempPos;
            enabled = false;
        }
    }

}
