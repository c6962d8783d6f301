/*
 * Destroys its own GameObject m_time seconds after Start, through a coroutine started by name.
 */
using UnityEngine;
using System.Collections;


public class XSuicide : MonoBehaviour 
{
    public float m_time = 3.0f;
	void Start () 
    {
        StartCoroutine("Suicide");
	}

    private IEnumerator Suicide()
    {
        yield return new WaitForSeconds(m_time);
        Destroy(gameObject);
    }
}
