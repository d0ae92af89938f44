using UnityEngine;

public class contentBtnF : MonoBehaviour
{
	// Управляем bool в animator-е для смены фильтра
	public virtual void changeState ()
	{
		// Each call flips the animator's "contentShow" bool.
		transform.GetComponent<Animator> ().SetBool ("contentShow", !transform.GetComponent<Animator> ().GetBool ("contentShow"));
	}
}
