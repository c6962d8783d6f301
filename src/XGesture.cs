/*
 * Detects single-finger swipes that start and end on this object's BoxCollider and reports them
 * through m_onGestureDel. Update records the screen position where the touch begins and ends, each
 * only if the ray through the pointer hits the collider, then CheckGesture classifies the movement
 * by its dominant axis.
 */
using UnityEngine;

/// <summary>
/// 제스쳐 모니터
/// </summary>
[AddComponentMenu("XLibrary/UI/XGesture")]
public class XGesture : MonoBehaviour 
{    
    public enum GesturePhase
    {
        LEFT,
        RIGHT,
        UP,
        DOWN,
        NON,
    };
    
    public delegate void OnGesture(GesturePhase phase);
    /// <summary>
    /// Receives NON as well, when the swipe is shorter than m_gestureSensitive.
    /// </summary>
    public OnGesture m_onGestureDel = null;
	
	/// <summary>
	/// Minimum movement in screen pixels along the dominant axis for a direction to be reported.
	/// </summary>
	public float m_gestureSensitive = 100.0f;
    
    private BoxCollider _m_collider = null;
    
    private GesturePhase _m_curGesture = GesturePhase.NON;
    
    private Vector2 _m_beginPos = Vector2.zero;
    private Vector2 _m_endPos = Vector2.zero;	
	
    // Use this for initialization
    void Awake () 
    {
        _m_collider = GetComponent<BoxCollider>();
    }
	
    // Update is called once per frame
    void Update () 
    {
        if( Input.touchCount == 1 ) 
        {
            Touch touch = Input.touches[0];
            if (touch.phase == TouchPhase.Began)
            {
                RaycastHit hitInfo;			
                Ray ray = Camera.main.ScreenPointToRay(new Vector2(Input.mousePosition.x, Input.mousePosition.y) );
                // Vector2.zero marks no valid start, so a touch that began off the collider is
                // ignored at release.
                _m_beginPos = Vector2.zero;
                
                if( _m_collider.Raycast (ray, out hitInfo, 1000.0f) )
                { 
                    _m_beginPos = touch.position;
                }
            }
            else if (touch.phase == TouchPhase.Ended)
            {
                RaycastHit hitInfo;			
                Ray ray = Camera.main.ScreenPointToRay(new Vector2(Input.mousePosition.x, Input.mousePosition.y) );
                
                if( _m_collider.Raycast (ray, out hitInfo, 1000.0f) )
                { 
                    _m_endPos = touch.position;
                    CheckGesture();
                }
            }
        }
    }
    
    private void CheckGesture()
    {
        if( _m_beginPos == Vector2.zero )
            return;
        
        float x = Mathf.Abs(_m_endPos.x - _m_beginPos.x);
        float y = Mathf.Abs(_m_endPos.y - _m_beginPos.y);
        
        // Ties go to the vertical branch. Example: begin (100,100), end (250,140) gives x 150 and
        // y 40, so horizontal, and with the default threshold of 100 the result is RIGHT.
        if(x > y)
        {
            if(_m_endPos.x - _m_beginPos.x > 0 &&  x > m_gestureSensitive ) //right
            {
                _m_curGesture = GesturePhase.RIGHT;
            }
            else if(_m_endPos.x - _m_beginPos.x < 0 && x > m_gestureSensitive)// left
            {
                _m_curGesture = GesturePhase.LEFT;
            }
            else
            {
                _m_curGesture = GesturePhase.NON;
            }
        }
        else
        {
            if(_m_endPos.y - _m_beginPos.y > 0 &&  y > m_gestureSensitive) //up
            {
                _m_curGesture = GesturePhase.UP;
            }
            else if(_m_endPos.y - _m_beginPos.y <0 && y > m_gestureSensitive)// down
            {
                _m_curGesture = GesturePhase.DOWN;
            }
            else
            {
                _m_curGesture = GesturePhase.NON;
            }
        }
        
        // Cleared before the callback so a later release cannot reuse this start.
        _m_beginPos = _m_endPos = Vector2.zero;
        
 		if(m_onGestureDel != null)
 			m_onGestureDel(_m_curGesture);
        
        _m_curGesture = GesturePhase.NON;
    }
}
