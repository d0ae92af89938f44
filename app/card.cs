using UnityEngine;

/// <summary>
/// Empty component with no behaviour of its own.
/// </summary>
public class card : MonoBehaviour
{
	// Use this for initialization
	public virtual void Start ()
	{
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	}
}
