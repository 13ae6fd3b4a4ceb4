// Stand-in for the Facebook SDK, a sign-in service not rebuilt: it logs in at once and prints each post.
using System;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod
	{
		POST
	}
}

public class FBResult
{
	public string Error;
}

public static class FB
{
	public static bool IsLoggedIn;

	public static void Init(Action onInitComplete, Action<bool> onHideUnity)
	{
		onInitComplete();
	}

	public static void Login(string scope, Action<FBResult> callback)
	{
		IsLoggedIn = true;
		callback(new FBResult());
	}

	public static void API(string query, Facebook.HttpMethod method, Action<FBResult> callback, WWWForm form)
	{
		Debug.Log(method + " " + query + ": " + form.fields["message"]);
		callback(new FBResult());
	}
}
