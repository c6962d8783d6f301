/*
 * Spawns a copy of the selected particle prefab at the world point of each new touch, parented to
 * this camera's object. In the editor it also spawns one where the left mouse button is released.
 * Start picks the first prefab, and SwitchFXPrefab changes it while ignoring out-of-range indices.
 */
using UnityEngine;

public class XTouchFX : MonoBehaviour
{
    public ParticleSystem[] m_touchFXPrefabs;
    private Camera m_cam;
    private ParticleSystem _m_touchFXPrefab;

    public void SwitchFXPrefab(int index)
    {
        if (index >= 0 && index < m_touchFXPrefabs.Length)
        {
            _m_touchFXPrefab = m_touchFXPrefabs[index];
        }
    }
    void Start()
    {
        m_cam = GetComponent<Camera>();
        // Start needs at least one entry in m_touchFXPrefabs, because an empty array throws here.
        _m_touchFXPrefab = m_touchFXPrefabs[0];
    }

    void Update()
    {
        if (m_cam != null)
        {
            // mobile
            if (Input.touchCount > 0)
            {
                foreach (Touch touch in Input.touches)
                {
                    if (touch.phase == TouchPhase.Began)
                    {
                        // The z of 0 is the distance from the camera passed to ScreenToWorldPoint,
                        // which suits an orthographic camera. The mouse path below also passes z
                        // 0, since Input.mousePosition has z 0.
                        Vector3 worldPos = m_cam.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 0));

                        if (_m_touchFXPrefab!= null)
                        {
                            ParticleSystem fx = Instantiate(_m_touchFXPrefab) as ParticleSystem;
                            if (fx != null)
                            {
                                // The parent is set before the world position, and localScale is
                                // reset so the parent's scale does not change the effect's size.
                                fx.transform.parent = transform;
                                fx.transform.position = worldPos;
                                fx.transform.localScale = Vector3.one;
                            }
                        }
                    }
                }
            }
            // pc
            if ((Application.isEditor) && (Input.GetMouseButtonUp(0)))
            {
                Vector3 worldPos = m_cam.ScreenToWorldPoint(Input.mousePosition);
                if (_m_touchFXPrefab != null)
                {
                    ParticleSystem fx = Instantiate(_m_touchFXPrefab) as ParticleSystem;
                    if (fx != null)
                    {
                        fx.transform.parent = transform;
                        fx.transform.position = worldPos;
                        fx.transform.localScale = Vector3.one;
                    }
                }
            }
        }
    }
}
