/*
 * Sizes an NGUI clipping panel and a scroll bar from the vertical distance between two marker
 * transforms, measured in this object's local space. The panel's clip height becomes that distance
 * and its y offset moves down by half of it. Every sprite under the slider gets that distance as
 * its width.
 */
using UnityEngine;

public class XScrollAdjust : MonoBehaviour
{
    public UIPanel m_panel;
    public UISlider m_scrollBar;
    public Transform m_begin;
    public Transform m_end;

    private void Start()
    {
        Vector3 beginLocal = transform.InverseTransformPoint(m_begin.position);
        Vector3 endLocal = transform.InverseTransformPoint(m_end.position);
        float heightOfClipping = Mathf.Abs(beginLocal.y - endLocal.y);
        
        if(m_panel != null)
        {
            Vector2 offset = m_panel.clipOffset;
            // Example: markers 400 units apart give a clip height of 400 and a y offset of -200.
            offset.y = -(heightOfClipping * 0.5f);
            m_panel.clipOffset = offset;
            
            Vector4 range = m_panel.clipRange;
            range.w = heightOfClipping;
            m_panel.clipRange = range;
        }

        if(m_scrollBar != null)
        {
            UISprite[] sprites = m_scrollBar.GetComponentsInChildren<UISprite>();
            foreach(UISprite sp in sprites)
            {
                Vector2 size = sp.localSize;
                size.x = heightOfClipping;
                sp.SetDimensions((int)size.x, (int)size.y);
            }
        }
    }
}
