/*
 * Computes x positions for num items spaced m_sectionWidth apart and centred on zero; y and z stay
 * 0.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("XLibrary/Position/XCenterAligment")]
public class XCenterAligment : MonoBehaviour 
{
    public float m_sectionWidth = 120.0f;
    
    public Vector3[] Aligment(int num)
    {
        List<Vector3> ret = new List<Vector3>();
        
        int sectionNum = num - 1;
        // Half the span from first to last item: num 3 with width 120 gives 120, so positions are
        // -120, 0 and 120.
        float halfSecWidth = m_sectionWidth * sectionNum * 0.5f;
        
        for(int i = 0; i < num; ++i)
        {
            Vector3 vPos = Vector3.zero;
            vPos.x = m_sectionWidth * i - halfSecWidth;
            
            ret.Add(vPos);
        }
        
        return ret.ToArray();
    }
}
