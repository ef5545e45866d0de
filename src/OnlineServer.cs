/*
 * Asks the server for the online count: OnInit starts a coroutine that posts the player's UID to
 * SelectAPI.url plus url and parses the reply text as JSON. The parsed tree is walked recursively,
 * and every number in it, at any depth, is handed to MenuAgregator.Online.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OnlineServer : MonoBehaviour {
    public WWWForm form;
    private string selectkey = "FirstGender";
    public string url = "/api/v2_0/online";
    /// <summary>
    /// Set in Awake, so callers can reach OnInit through it once this object has awoken.
    /// </summary>
    public static OnlineServer instance;
    void Awake()
    {
        instance = this;
    }

    public void OnInit()
    {
        StartCoroutine(RequestOnline());
    }

    IEnumerator RequestOnline()
    {
        form = new WWWForm();
        form.AddField("UID", GameStats.GetUID());
        WWW download = new WWW(SelectAPI.url+url, form);
        yield return download;
        if (!string.IsNullOrEmpty(download.error)) 
        {
            print("Error downloading: " + download.error);
            // The request is retried at once with no delay or limit, so a server that keeps
            // failing gets a new request after each failure.
            StartCoroutine(RequestOnline());
        } 
        else 
        {
            CreateJson(download.text);
        }


    }

    public void CreateJson(string text)
    {
        accessData(new WebUtils.JSONObject(text, false));
    }

    /// <summary>
    /// Objects and arrays are descended into value by value; strings, booleans and nulls are
    /// ignored.
    /// </summary>
    void accessData(WebUtils.JSONObject obj)
    {
        switch (obj.type)
        {
            case WebUtils.JSONObject.Type.OBJECT:
                for (int i = 0; i < obj.list.Count; i++)
                {
                    string key = obj.keys[i];
                    accessData(obj.list[i]);
                }
                break;
            case WebUtils.JSONObject.Type.ARRAY:
                foreach(WebUtils.JSONObject j in obj.list)
                {
                    accessData(j);
                }
                break;
            case WebUtils.JSONObject.Type.STRING:
                break;
            case WebUtils.JSONObject.Type.NUMBER:
                // The cast drops any fraction, so 12.9 reports 12.
                MenuAgregator.Online((int)obj.n);
                break;
            case WebUtils.JSONObject.Type.BOOL:
                break;
            case WebUtils.JSONObject.Type.NULL:
                break;
        }
    }
}
