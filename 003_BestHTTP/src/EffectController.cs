/*
 * Hides its GameObject timer seconds after each enable, so every re-enable starts a fresh
 * countdown.
 */
using System.Collections;
using UnityEngine;

public class EffectController : MonoBehaviour
{
	public float timer = 1f;
	
	void OnEnable()
	{
		StartCoroutine(Hide ());
	}
	
	IEnumerator Hide()
	{
		yield return new WaitForSeconds(timer);
		this.gameObject.SetActive(false);
	}
}
