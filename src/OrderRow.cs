/*
 * Shows one player row with its bat order number, name and strength. It passes presses to a
 * callback given to SetData, together with the player and the order. It also keeps a position to
 * return to and can highlight its labels.
 */
using UnityEngine;

/// <summary>
/// This script is used by Management-Batorder. 
/// </summary>
public class OrderRow : MonoBehaviour {
    public delegate void OnOrderRowClick(PlayerVOExt playerVO, BatOrder selectedOrder);

    public UISprite Background;
    public UILabel BatOrder;
    public UILabel PlayerName;
    public UILabel Strength;

    private PlayerVOExt playerVO;
    private BatOrder rowOrder;

    private OnOrderRowClick onRowClickDelegate;
    private UIToggle rowToggle;
    private Vector3 originalPosition;

    public Vector3 OriginalPosition {
        get { return originalPosition; }
        set { originalPosition = value; }
    }

	void Start() {
        // IsChecked reads this toggle, so it needs a UIToggle on the same GameObject, found here
        // in Start.
        if (gameObject.GetComponent<UIToggle>() == true) {
            rowToggle = gameObject.GetComponent<UIToggle>();
        }
	}
	
	void Update() {
	
	}
    
    
    private void OnClick() {

    }

    private void OnPress(bool isPress) {
        //this event dose not work well, so I use OnPress now.
        if (isPress && onRowClickDelegate != null) {
            onRowClickDelegate(playerVO, rowOrder);
        }
    }


    public void SetData(PlayerVOExt vo, BatOrder batOrder, OnOrderRowClick dele) {
        playerVO = vo;
        PlayerName.text = vo.PlayerName;
        rowOrder = batOrder;
        // The shown order is one-based: a batOrder whose GetHashCode() is 0 is formatted as 1 into
        // the localized management_batorder_orders string.
        BatOrder.text = string.Format(Localization.Get("management_batorder_orders"),(batOrder.GetHashCode()+1));
        Strength.text = vo.StrengthValue.ToString();
        SetBackground((int)vo.Star);
        
        if (dele != null) {
            onRowClickDelegate = dele;
        }
        else {
            onRowClickDelegate = null;
        }
    }

    public bool IsChecked() {
        return rowToggle.value;
    }
    
    private void SetBackground(int stars) {
        if (stars == 0) {
            
        }
    }

    private void SetPlayerPhoto(string code) {

    }

    public void BackToOriginalPosition() {
        // Restores the value stored through OriginalPosition; the row never sets that value
        // itself.
        transform.localPosition = originalPosition;
    }

    public void SetOrderRowState(bool val) {
        // true makes all three labels bold red; false returns them to normal white.
        if (val) {
            BatOrder.fontStyle = FontStyle.Bold;
            BatOrder.color = Color.red;
            PlayerName.fontStyle = FontStyle.Bold;
            PlayerName.color = Color.red;
            Strength.fontStyle = FontStyle.Bold;
            Strength.color = Color.red;
        }
        else {
            BatOrder.fontStyle = FontStyle.Normal;
            BatOrder.color = Color.white;
            PlayerName.fontStyle = FontStyle.Normal;
            PlayerName.color = Color.white;
            Strength.fontStyle = FontStyle.Normal;
            Strength.color = Color.white;
        }        
    }
}
