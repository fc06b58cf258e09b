/*
 * Shows a hand marker and slides it from one anchor to the other through AIS.Animation2D, over and
 * over, until StopIndication hides it and stops both loops. After each pass the hand jumps back to
 * its first anchor. The loops are started and stopped by string name, so the coroutine names must
 * match those strings. Start stores the component in the static instance field.
 */
using UnityEngine;
using System.Collections;

public class HandIndication : MonoBehaviour
{

	public static HandIndication instance;
	public Transform Hand;
	public Transform UpPos, DownPos;

	[HideInInspector]
	public AIS.AISAnimationCurve ac;
	public float len = 1f;

	void Start()
	{
		instance = this;
	}

	void Update()
	{
	}

	public void DownToUp()
	{
		Hand.gameObject.SetActive(true);
		StartCoroutine("downtoup");
	}

	public void UpToDown()
	{
		Hand.gameObject.SetActive(true);
		StartCoroutine("uptodown");
	}

	public void StopIndication()
	{
		Hand.gameObject.SetActive(false);
		AIS.Animation2D.StopAndRemoveAllAnimations(Hand);
		StopCoroutine("downtoup");
		StopCoroutine("uptodown");
	}

	IEnumerator downtoup()
	{
		Hand.transform.localPosition = DownPos.localPosition;

		while (true)
		{
			AIS.Animation2D.DoAnimate(Hand, UpPos.localPosition, AIS.Animation2D.AnimationMode.LocalPosition,
				false, 0f, ac, len, new Vector3(1, 1, 0));

			// Waiting len plus 0.01 s lets the tween finish before it is cleared and the hand
			// snapped back; with len 1 each pass takes 1.01 s.
			yield return new WaitForSeconds(len + 0.01f);
			AIS.Animation2D.StopAndRemoveAllAnimations(Hand);
			Hand.transform.localPosition = DownPos.localPosition;
		}
	}

	IEnumerator uptodown()
	{
		Hand.transform.localPosition = UpPos.localPosition;
		while (true)
		{
			AIS.Animation2D.DoAnimate(Hand, DownPos.localPosition, AIS.Animation2D.AnimationMode.LocalPosition,
				false, 0f, ac, len, new Vector3(1, 1, 0));

			yield return new WaitForSeconds(len + 0.01f);
			AIS.Animation2D.StopAndRemoveAllAnimations(Hand);
			Hand.transform.localPosition = UpPos.localPosition;
		}
	}
}
