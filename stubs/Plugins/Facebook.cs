// Sign-in stand-ins: replacement for the Facebook plugin (Facebook.instance.accessToken) and for the project's FacebookMain sign-in helper, written from this project's callers. Login reports success at once for one fixed test user; nothing leaves the machine.
using System;

public class Facebook
{
	static Facebook s_instance;

	public static Facebook instance
	{
		get
		{
			if (s_instance == null)
				s_instance = new Facebook();
			return s_instance;
		}
	}

	public string accessToken;
}

public class FacebookMain
{
	public const string TestUserID = "test-user-1";
	public const string TestAccessToken = "test-token-1";

	static FacebookMain s_instance;

	public static FacebookMain Instance
	{
		get
		{
			if (s_instance == null)
				s_instance = new FacebookMain();
			return s_instance;
		}
	}

	public Action<bool, string> LoginCallback { get; set; }
	public string UserID { get; private set; }

	public void Login()
	{
		UserID = TestUserID;
		Facebook.instance.accessToken = TestAccessToken;
		System.Console.Error.WriteLine("[facebook] signed in as " + UserID);
		if (LoginCallback != null)
			LoginCallback(true, string.Empty);
	}
}
