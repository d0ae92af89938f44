/*
 * Sends a three-field signup form as a POST to linkUrl once, when the component starts, then logs
 * either the response text or the error.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SignupFormSubmitter : MonoBehaviour
{
    public string linkUrl;

    public string firstName;

    public string lastName;

    public string email;

    public SignupFormSubmitter()
    {
        linkUrl = "http://localhost:3000";
        firstName = "Albeto1";
        lastName = "Privolix1";
        email = "test156@example.com";
    }

    /// <summary>
    /// Start runs as a coroutine, so yielding the request pauses here until the response arrives
    /// without blocking frames.
    /// </summary>
    public IEnumerator Start()
    {
        var form = new WWWForm();
        form.AddField("first_name", firstName);
        form.AddField("last_name", lastName);
        form.AddField("email", email);
        var download = new WWW(linkUrl, form);
        Debug.Log(download);
        yield return download;
        // A null or empty error means success; both paths dispose the request before finishing.
        if (!string.IsNullOrEmpty(download.error))
        {
            print("Error downloading: " + download.error);
            download.Dispose();
            yield break;
        }
        Debug.Log(download.text);
        download.Dispose();
    }
}
