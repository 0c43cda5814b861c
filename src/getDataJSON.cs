/*
 * Holds an integer error code, a message and a data string, set together or separately.
 */
using UnityEngine;

public class getDataJSON {
	public getDataJSON(){}
	public getDataJSON(int _c, string _m, string _d){
		errorCode = _c;
		msg = _m;
		data = _d;
	}
	public int errorCode {get;set;}
	public string msg { get; set;}
	public string data { get; set; }
}
