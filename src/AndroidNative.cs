/*
 * Wraps a Java plugin object, created in Awake, to show Android toasts and schedule local
 * notifications.
 */
using UnityEngine;
using System;

public class AndroidNative : MonoBehaviour
{
    public Texture2D notificationIcon;
    private static AndroidNative _instance = null;

    private AndroidJavaObject jo;
    private string javaClass = "com.dralenia.androidnativeplugin.AndroidNative";
    public static AndroidNative getInstance {
        get{
            if(_instance== null)
            {
                _instance=FindObjectOfType<AndroidNative>();
            }
            return _instance;

        }
    }

    void Awake()
    {
        _instance=this;
        // Created here, so ShowToast and ScheduleNotification work only after Awake has run on an
        // Android device.
        jo = new AndroidJavaObject(javaClass);
    }

	public void ShowToast(string msg)
	{
        jo.Call("ShowToast", msg);
	}

    public void ScheduleNotification(string title, string msg, int seconds, int messageid, string smalliconname, bool vibration, bool showifAppisforground, Texture2D icontexture)
	{
        // The Java method takes only strings: the flags become "1" or "0" and the numbers their
        // decimal text. The icon must be a readable, non-null texture, since it is encoded to PNG
        // and sent as base64.
        string isVibrate = "0";
        string isShowifAppisforground = "0";
		if(vibration)
		{
            isVibrate="1";
		}
		if(showifAppisforground)
		{
			isShowifAppisforground="1";
		}
        byte[] bytes = icontexture.EncodeToPNG();
            // Encoding to a base64 string to pass it as a parameter.
        string base64ImageString = Convert.ToBase64String(bytes);
        jo.Call("ScheduleNotification", title, msg, seconds.ToString(), messageid.ToString(), smalliconname, isVibrate, isShowifAppisforground, base64ImageString);
	}



}
