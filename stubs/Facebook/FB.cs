// Plain stand-in for the Facebook sign-in SDK (FB, FBResult): no network; Login logs in at once and
// answers the callback with {"is_logged_in":true}.
using UnityEngine;

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public string Text { get; private set; }

	internal FBResult(string text) { Text = text; }
}

public static class FB
{
	public static bool IsLoggedIn { get; private set; }

	public static void Login(string scope, FacebookDelegate callback)
	{
		IsLoggedIn = true;
		UnityPlayer.print("[fb] logged in (" + scope + ")");
		callback?.Invoke(new FBResult("{\"is_logged_in\":true}"));
	}

	public static void Logout()
	{
		IsLoggedIn = false;
		UnityPlayer.print("[fb] logged out");
	}
}
