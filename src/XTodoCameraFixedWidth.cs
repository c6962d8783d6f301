/*
 * Keeps an orthographic camera's visible width at m_width units, in edit mode too, by setting
 * orthographicSize to half of m_width times the screen's height over its width.
 */
using UnityEngine;


[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class XTodoCameraFixedWidth : MonoBehaviour
{
	private Camera m_camera;
	public float m_width = 640;

	void Awake ()
	{
		m_camera = camera;
	}

	void Update ()
	{
		if(m_camera == null)
		{
			return;
		}

		float heightWithoutSafeZone = m_width * (float)Screen.height/(float)Screen.width;
		m_camera.orthographicSize = heightWithoutSafeZone / 2.0f;
	}
}
