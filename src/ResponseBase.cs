/*
 * Base class for parsed server responses: when error text is present, it builds an ErrorVO and
 * logs its code, text and message.
 */
using UnityEngine;

public class ResponseBase {
	
	public ErrorVO errorVO;
	protected long ServerTime;
	
	public ResponseBase()
	{
		
	}
	
	public ResponseBase(string responseText, string errorText)
	{
		// Error handle
		if(!string.IsNullOrEmpty(errorText) )
		{
			errorVO = new ErrorVO(errorText);
			Debug.Log ("ErrorCode: " + errorVO.ErrorCode);
			Debug.Log ("ErrorText: " + errorVO.ErrorText);
			Debug.Log ("ErrorMsg: " + errorVO.ErrorMsg);
		}
	}
}
