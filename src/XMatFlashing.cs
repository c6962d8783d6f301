/*
 * Flashes the materials of renderers on this object and its children from black to a colour and
 * back, then removes itself. Play stores the duration and colour and starts FlashingProcessEx,
 * which spends half the time on each direction by swapping the lerp endpoints.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("XLibrary/FX/XMatFlashing")] 
public class XMatFlashing : MonoBehaviour 
{
    private float _m_time = 0.2f;
    private Color _m_color = Color.white;
    
    public void Play(float time, Color color)
    {
        _m_time = time;
        _m_color = color;
        StartCoroutine(FlashingProcessEx());
    }
    
    private IEnumerator FlashingProcessEx()
	{
        Renderer[] rds = GetComponentsInChildren<Renderer>();
        
		Color from = Color.black;
		Color to = _m_color;
        
        for(int i = 0; i < 2; ++i)
        {
            float time = Time.time;
            
            while(Time.time - time < _m_time*0.5f)
		    {
                // t runs from 0 to 1 over half the duration: with time 0.2, each direction takes
                // 0.1 seconds.
                float t = (Time.time - time)/(_m_time*0.5f);

                foreach(Renderer rd in rds)
                {
                    // Only renderers whose first material uses this shader name are animated, but
                    // all of their materials are set.
                    if(rd != null && rd.material.shader.name == "TalroLor/Sprite Add Color")
                    {    
                        foreach(Material mat in rd.materials)
                        {
                            mat.SetColor("_Color", Color.Lerp(from, to, t));    
                        }
                    }
                }
                yield return null;
            }
            Color temp = from;
            from = to;
            to = temp;
        }

        // After the two passes from holds black again, and it is written to every renderer found,
        // whatever its shader.
        foreach(Renderer rd in rds)
        { 
            foreach(Material mat in rd.materials)
            {    
                mat.SetColor("_Color", from);
            }
		}            
        // Removes only this component, not the GameObject; another flash needs the component added
        // again.
        Destroy(this);
	}
    
	/// <summary>
	/// Single-renderer variant: uses only the first renderer found and just removes itself if that
	/// renderer's shader does not match.
	/// </summary>
	private IEnumerator FlashingProcess()
	{
        Renderer rd = GetComponentInChildren<Renderer>();
        
		Color from = Color.black;
		Color to = _m_color;
        
        if(rd != null && rd.material.shader.name == "TalroLor/Sprite Add Color")
        {
            for(int i = 0; i < 2; ++i)
            {
                float time = Time.time;
                
                while(Time.time - time < _m_time*0.5f)
    		    {
                    float t = (Time.time - time)/(_m_time*0.5f);
                    
                    foreach(Material mat in rd.materials)
                    {    
                        mat.SetColor("_Color", Color.Lerp(from, to, t));    
                    }
                    yield return null;
                }
                Color temp = from;
                from = to;
                to = temp;
            }
            
            foreach(Material mat in rd.materials)
            {    
                mat.SetColor("_Color", from);
    		}
        }
            
        Destroy(this);
	}
}
