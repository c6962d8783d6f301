/*
 * Switches the fielder and pitcher areas of a team view on and off from UIToggle callbacks, and
 * logs each change.
 */
using UnityEngine;
using ServerUtils.VO;

public class TeamViewWindow : MonoBehaviour {

	#region 變數
    // GUI Var
    public GameObject FielderArea;
    public GameObject PitcherArea;
    // Other Var
    private TeamVOExt viewData;
    #endregion

    #region Mono Method
    // Use this for initialization
	
	void Start () {
	
       Debug.Log("...");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    #endregion

    #region GUI OnClick
    

    #endregion

    #region 初始方法
    public void Show(TeamVOExt vo)
    {
    }

    /// <summary>
    /// The area's active state follows toggle.value on every call, so the area is shown while the
    /// toggle is on and hidden once it turns off.
    /// </summary>
    public void OnFielderActive(UIToggle toggle)
    {
        FielderArea.SetActive(toggle.value);
        if (toggle.value)
        {
            Debug.Log("FielderTagActive Active");
        }
        else
        {
            Debug.Log("FielderTagActive Non-Active");
        }
    }

    /// <summary>
    /// Works like OnFielderActive, but for PitcherArea.
    /// </summary>
    public void OnPitcherActive(UIToggle toggle)
    {
        PitcherArea.SetActive(toggle.value);
        if (toggle.value)
        {
            Debug.Log("PitcherTagActive Active");
        }
        else
        {
            Debug.Log("PitcherTagActive Non-Active");
        }
    }

    public void CloseButtonOnClick()
    {
        
    }
    #endregion

    #region 一般方法
    
    #endregion
}
