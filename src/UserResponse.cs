/*
 * Parses a response body into user and team records under the "User" and "Team" keys, after the
 * base class has handled any error text.
 */
using UnityEngine;
using ServerUtils.VO;

public class UserResponse : ResponseBase {

	//JSON Keys
	public const string JSON_USER		= "User";
	public const string JSON_TEAM 		= "Team";
	
	public UserVO userVo;
	public TeamVO teamVo;
	
	public UserResponse(string responseText, string errorText) : base(responseText, errorText)
	{
		JsonObject mJson = new JsonObject(responseText);
		
		// Exceptions are swallowed, leaving any field that failed to build null.
		try{
			userVo = new UserVO(mJson.OptJsonObject(JSON_USER));
			teamVo = new TeamVO(mJson.OptJsonObject(JSON_TEAM));
		}
		catch(System.Exception)
		{
		}	
	}
}
