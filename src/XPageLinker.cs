/*
 * A click asks the shared XPageManager, when one exists, to switch to m_nameOfPage with no
 * argument.
 */
using UnityEngine;

[AddComponentMenu("CocosPlay/PageAnimator/PageLinker")]
public class XPageLinker : MonoBehaviour {
	public string m_nameOfPage = string.Empty;
	
	public void OnClick(){
		if(XPageManager.instance != null){
			XPageManager.instance.OnSwitchPage(m_nameOfPage, null, true);
 		}
	}
}
