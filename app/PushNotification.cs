/*
 * Holds topic name strings as public static fields for other code to read; Start and Update are
 * empty, so the component itself does nothing each frame.
 */
using UnityEngine;

public class PushNotification : MonoBehaviour
{

    public static string TOPIC_APP_USER = "APP_USER";
    public static string TOPIC_LOGIN_USER = "LOGIN_USER";
    public static string TOPIC_NON_LOGIN_USER = "NON_LOGIN_USER";
    public static string TOPIC_PURCHSED_USER = "PURCHSED_USER";
    public static string TOPIC_NON_PURCHSED_USER = "NON_PURCHSED_USER";
    public static string TOPIC_TS20_USER = "TS20_USER";
    public static string TOPIC_TS20X_USER = "TS20X_USER";


    void Start()
    {
    }






    // Update is called once per frame
    void Update()
    {

    }

}
