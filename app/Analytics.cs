using UnityEngine;

/// <summary>
/// The app's event tracker. No analytics service is rebuilt, so each event is written to the log.
/// </summary>
public class Analytics : MonoBehaviour
{
	public void actionScreenChange(string screen)
	{
		Debug.Log("Analytics: screen " + screen);
	}

	public void actionStartWorkout(string campaignId)
	{
		Debug.Log("Analytics: start workout, campaign " + campaignId);
	}
}
