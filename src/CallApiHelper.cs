/*
 * Sends a GET request in one coroutine and runs a ten-second timer in another, with isSuccess
 * shared between them. Success stops the timer and passes the response text to the success
 * callback. An error passes req.error to the fail callback and leaves the timer running. If the
 * timer ends first, it stops every coroutine on this component, including the pending request, and
 * calls onTimeOut.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.Networking;


[RequireComponent(typeof(CallApiHelper))]
public class CallApiHelper : MonoBehaviour {
	
	public Action onTimeOut;
	bool isSuccess;

	public void startCallApi(string url, Action<string> onSuccessCallback, Action<string> onFailCallback){
		StartCoroutine (callApi (url, onSuccessCallback, onFailCallback));
		// The timer is started by name so callApi can stop it by name; onTimeOut is read here, so
		// assign it before calling.
		StartCoroutine ("setTimeOut", onTimeOut);
	}

	/// <summary>
	/// Keys are added as given and values are escaped; with {a:1, b:2} the url becomes
	/// url?a=1&amp;b=2.
	/// </summary>
	public void startCallApi(string url,Dictionary<string,string> param ,Action<string> onSuccessCallback, Action<string> onFailCallback){

		// The trailing '&' is trimmed, so an empty dictionary leaves the url ending in '?'.
		url += "?";

		foreach (KeyValuePair<string,string> kvp in param) {
			url += kvp.Key +"=" + WWW.EscapeURL (kvp.Value) +"&";
		}
		url = url.Trim (new char[]{'&'});

		StartCoroutine (callApi (url, onSuccessCallback, onFailCallback));
		StartCoroutine ("setTimeOut", onTimeOut);
	}


	private IEnumerator callApi(string url, Action<string> onSuccessCallback, Action<string> onFailCallback){

		isSuccess = false;

		UnityWebRequest req = UnityWebRequest.Get (url);

		yield return req.Send ();

		if (req.isError) {
			if(onFailCallback != null)
				onFailCallback (req.error);
		} else {
			isSuccess = true;
			StopCoroutine ("setTimeOut");
			if (onSuccessCallback != null) {
				onSuccessCallback (req.downloadHandler.text);
			}
		}
		req.Dispose ();

	}


	private IEnumerator setTimeOut(Action onTimeOut){
		
		yield return new WaitForSeconds (10f); 
		if (!isSuccess) {
			StopAllCoroutines ();
			Debug.Log ("Time out");
			if (onTimeOut != null) {
				onTimeOut ();
			}
		}
	}


}
