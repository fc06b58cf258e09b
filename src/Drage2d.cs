/*
 * Lets the player drag an object with the mouse and, on release, tweens it back to where it was
 * picked up with a spin, unless it was first dropped on its matching target. A press stores the
 * object's local position and the offset between cursor and object. The drag moves the object
 * along with the cursor. The release switches off InputX and the object's collider while
 * RotateObject animates it home, then switches both back on. While the object moves, each trigger
 * contact compares the name of the dragged object's second child with the touched collider's name.
 * A matching pair sets isdrag, which stops the drag and release handling for the rest of that
 * press, and sends the slot index to PlayAreaScript.
 */
using UnityEngine;
using System.Collections;
using AIS;

public class Drage2d : MonoBehaviour {

	/// <summary>
	/// Set in Awake; if several objects carry this component, the one whose Awake runs last is the
	/// one stored here.
	/// </summary>
	public static Drage2d instance;

	/// <summary>
	/// Screen position of the object at press time, with z replaced by the fixed depth used for
	/// every cursor conversion during the drag.
	/// </summary>
	Vector3 screenPoint;
	/// <summary>
	/// World-space gap between the object and the cursor point, added back on every drag frame so
	/// the object does not jump to the cursor.
	/// </summary>
	Vector3 offset;
	/// <summary>
	/// Local position captured on press and used by RotateObject as the return target; being
	/// static, it is shared by every instance and overwritten by each new press.
	/// </summary>
	public static Vector3 OriginPos;
	/// <summary>
	/// Cached own transform, moved directly by OnMouseDrag.
	/// </summary>
	Transform _currTrans;
	/// <summary>
	/// Must be assigned before Start runs, because Start and every mouse handler convert points
	/// through it.
	/// </summary>
	public Camera cam;
	/// <summary>
	/// When true, OnMouseDrag and OnMouseUp do nothing; only a matched trigger in OnTriggerEnter
	/// sets it, and OnMouseDown clears it again.
	/// </summary>
	public bool isdrag;

	/// <summary>
	/// Transform of the most recently pressed object, shared by all instances; OnTriggerEnter and
	/// RotateObject act on this rather than on their own transform, so a press must happen before
	/// either one runs.
	/// </summary>
	public static Transform _CurrTransForm;
	public static int no;
	/// <summary>
	/// Name of the last collider any instance entered, whether or not it matched.
	/// </summary>
	public static string CldrObj;

	/// <summary>
	/// Easing curve passed to every Animation2D call in RotateObject.
	/// </summary>
	public AIS.AISAnimationCurve curve;
	void Awake()
	{
		instance = this;
	}
	void Start ()
	{
		// Cached once so the drag does not fetch the transform each frame.
		_currTrans = transform;
		// This value is replaced on every press before OnMouseDrag reads it.
		screenPoint = cam.ScreenToWorldPoint (Vector3.zero);
	}
	void OnMouseDown ()
	{
		// Because isdrag is cleared here, the branch below runs on every press, even after an
		// earlier match.
		isdrag=false;
		if(!isdrag)
		{
			_CurrTransForm = transform; 
			OriginPos = _currTrans.localPosition;
			// The depth is forced to 5 so that the press and the drag use the same plane. For a
			// camera at z = -10 facing +z, cursor points map to z = -5. An object at z = 0 then
			// gets an offset z of 5, and adding the offset during the drag puts it back at z = 0.
			screenPoint = cam.WorldToScreenPoint (gameObject.transform.position);
			screenPoint.z = 5;
			offset = gameObject.transform.position - cam.ScreenToWorldPoint (new Vector3 (InputX.mousePosition.x, InputX.mousePosition.y, screenPoint.z));
			
			HandIndication.instance.StopIndication ();
			// Raises the object half a unit above the grab point. For example, if the object sits
			// at y = 2 and the cursor maps to y = 1.8, the offset becomes 0.2 + 0.5 = 0.7, so the
			// object is drawn 0.7 above the cursor while dragging.
			offset.y += 0.5f;

			// Turns UIInput on and SettingPanel off for the length of the drag; OnMouseUp reverses
			// both.
			PlayAreaScript.instance.UIInput.SetActive (true);
			SoundManager._Instance.PlayingFxSoundsWithoutForce(PlayAreaScript.instance.OtherButton);
			PlayAreaScript.instance.SettingPanel.SetActive (false);
		}
	}
	void OnMouseDrag ()
	{
		if(!isdrag)
		{
			// Uses the depth stored in screenPoint so each frame converts at the same plane as the
			// press.
			Vector3 CurrScreen = new Vector3 (InputX.mousePosition.x, InputX.mousePosition.y, screenPoint.z);
			Vector3 cursorPosition  = cam.ScreenToWorldPoint (CurrScreen) + offset;
			_currTrans.position = cursorPosition;
		}
	}
	void OnMouseUp()
	{
		if(!isdrag)
		{
			// InputX and the collider stay off until RotateObject finishes, so the object cannot
			// be pressed again and cannot fire triggers while it travels back over the targets.
			InputX.enabled = false;
			_CurrTransForm.GetComponent<Collider>().enabled = false;
			StartCoroutine (RotateObject ());

			// The hand hint only runs until PlayAreaScript reports _FirstDone.
			if(!PlayAreaScript._FirstDone)
			{
				HandIndication.instance.DownToUp();
			}

			PlayAreaScript.instance.UIInput.SetActive (false);
			PlayAreaScript.instance.SettingPanel.SetActive (true);
		}
	}

	/// <summary>
	/// Starts a 0.4f tween of local position back to OriginPos. It then requests the same z = -360
	/// local rotation three times, 0.1 s apart. After the third request it waits a further 0.1 s,
	/// so 0.3 s have passed in total. At that point InputX and the collider come back on, while the
	/// 0.4f position tween still has about 0.1 s to run.
	/// </summary>
	IEnumerator RotateObject()
	{
		Animation2D.DoAnimate (_CurrTransForm, OriginPos, Animation2D.AnimationMode.LocalPosition, false, 0, curve, 0.4f, Vector3.one);
		Animation2D.DoAnimate (_CurrTransForm, new Vector3 (0, 0, -360), Animation2D.AnimationMode.LocalEulerAngles, false, 0, curve, 0.1f, Vector3.one);
		
		yield return new WaitForSeconds (0.1f);
		Animation2D.DoAnimate (_CurrTransForm, new Vector3 (0, 0, -360), Animation2D.AnimationMode.LocalEulerAngles, false, 0, curve, 0.1f, Vector3.one);
		
		yield return new WaitForSeconds (0.1f);
		Animation2D.DoAnimate (_CurrTransForm, new Vector3 (0, 0, -360), Animation2D.AnimationMode.LocalEulerAngles, false, 0, curve, 0.1f, Vector3.one);
		
		yield return new WaitForSeconds (0.1f);
		InputX.enabled = true;
		_CurrTransForm.GetComponent<Collider>().enabled = true;
	}
	/// <summary>
	/// Asks Animation2D to stop and remove every animation on the last pressed transform, which
	/// ends both the return tween and the spin.
	/// </summary>
	void StopRotate()
	{
		Animation2D.StopAndRemoveAllAnimations(_CurrTransForm);
	}
	void Update () 
	{

	}
	/// <summary>
	/// Accepts a contact only when the touched collider's name and the name of child index 1 of the
	/// pressed object form one of the listed pairs. The pairs are EmObjectG_K with DragSpineG_K,
	/// for G from 1 to 10 and K from 1 to 8. For a match it sets isdrag and calls DoneView1 with K
	/// - 1 and the collider's transform. The group G is not passed on. For example, DragSpine3_5
	/// over EmObject3_5 sends index 4. Any other pairing, such as DragSpine3_5 over EmObject3_4 or
	/// over EmObject2_5, only records CldrObj and logs. The pressed object needs at least two
	/// children for GetChild(1) to succeed.
	/// </summary>
	void OnTriggerEnter (Collider cldr)
	{
		// Recorded before any matching, so it also holds the names of colliders that did not
		// match.
		CldrObj = cldr.name;
		Debug.Log ("Collide"+cldr.name + "Curr"+_CurrTransForm.GetChild (1).transform.name);
		 if (_CurrTransForm.GetChild (1).transform.name == "DragSpine1_1" && cldr.name == "EmObject1_1") {
						// Setting isdrag stops OnMouseDrag from moving the object for the rest of
						// the press. OnMouseUp then skips the return animation, so the object
						// stays where it was dropped.
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (0, cldr.transform);
						
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine1_2" && cldr.name == "EmObject1_2") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (1, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine1_3" && cldr.name == "EmObject1_3") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (2, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine1_4" && cldr.name == "EmObject1_4") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (3, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine1_5" && cldr.name == "EmObject1_5") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (4, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine1_6" && cldr.name == "EmObject1_6") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (5, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine1_7" && cldr.name == "EmObject1_7") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (6, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine1_8" && cldr.name == "EmObject1_8") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (7, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine2_1" && cldr.name == "EmObject2_1") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (0, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine2_2" && cldr.name == "EmObject2_2") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (1, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine2_3" && cldr.name == "EmObject2_3") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (2, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine2_4" && cldr.name == "EmObject2_4") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (3, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine2_5" && cldr.name == "EmObject2_5") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (4, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine2_6" && cldr.name == "EmObject2_6") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (5, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine2_7" && cldr.name == "EmObject2_7") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (6, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine2_8" && cldr.name == "EmObject2_8") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (7, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine3_1" && cldr.name == "EmObject3_1") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (0, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine3_2" && cldr.name == "EmObject3_2") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (1, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine3_3" && cldr.name == "EmObject3_3") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (2, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine3_4" && cldr.name == "EmObject3_4") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (3, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine3_5" && cldr.name == "EmObject3_5") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (4, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine3_6" && cldr.name == "EmObject3_6") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (5, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine3_7" && cldr.name == "EmObject3_7") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (6, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine3_8" && cldr.name == "EmObject3_8") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (7, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine4_1" && cldr.name == "EmObject4_1") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (0, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine4_2" && cldr.name == "EmObject4_2") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (1, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine4_3" && cldr.name == "EmObject4_3") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (2, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine4_4" && cldr.name == "EmObject4_4") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (3, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine4_5" && cldr.name == "EmObject4_5") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (4, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine4_6" && cldr.name == "EmObject4_6") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (5, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine4_7" && cldr.name == "EmObject4_7") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (6, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine4_8" && cldr.name == "EmObject4_8") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (7, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine5_1" && cldr.name == "EmObject5_1") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (0, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine5_2" && cldr.name == "EmObject5_2") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (1, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine5_3" && cldr.name == "EmObject5_3") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (2, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine5_4" && cldr.name == "EmObject5_4") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (3, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine5_5" && cldr.name == "EmObject5_5") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (4, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine5_6" && cldr.name == "EmObject5_6") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (5, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine5_7" && cldr.name == "EmObject5_7") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (6, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine5_8" && cldr.name == "EmObject5_8") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (7, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine6_1" && cldr.name == "EmObject6_1") {
						// Same pattern as the groups above: the suffix after the underscore, minus
						// one, becomes the index.
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (0, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine6_2" && cldr.name == "EmObject6_2") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (1, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine6_3" && cldr.name == "EmObject6_3") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (2, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine6_4" && cldr.name == "EmObject6_4") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (3, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine6_5" && cldr.name == "EmObject6_5") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (4, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine6_6" && cldr.name == "EmObject6_6") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (5, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine6_7" && cldr.name == "EmObject6_7") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (6, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine6_8" && cldr.name == "EmObject6_8") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (7, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine7_1" && cldr.name == "EmObject7_1") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (0, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine7_2" && cldr.name == "EmObject7_2") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (1, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine7_3" && cldr.name == "EmObject7_3") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (2, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine7_4" && cldr.name == "EmObject7_4") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (3, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine7_5" && cldr.name == "EmObject7_5") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (4, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine7_6" && cldr.name == "EmObject7_6") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (5, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine7_7" && cldr.name == "EmObject7_7") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (6, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine7_8" && cldr.name == "EmObject7_8") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (7, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine8_1" && cldr.name == "EmObject8_1") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (0, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine8_2" && cldr.name == "EmObject8_2") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (1, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine8_3" && cldr.name == "EmObject8_3") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (2, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine8_4" && cldr.name == "EmObject8_4") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (3, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine8_5" && cldr.name == "EmObject8_5") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (4, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine8_6" && cldr.name == "EmObject8_6") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (5, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine8_7" && cldr.name == "EmObject8_7") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (6, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine8_8" && cldr.name == "EmObject8_8") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (7, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine9_1" && cldr.name == "EmObject9_1") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (0, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine9_2" && cldr.name == "EmObject9_2") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (1, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine9_3" && cldr.name == "EmObject9_3") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (2, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine9_4" && cldr.name == "EmObject9_4") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (3, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine9_5" && cldr.name == "EmObject9_5") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (4, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine9_6" && cldr.name == "EmObject9_6") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (5, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine9_7" && cldr.name == "EmObject9_7") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (6, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine9_8" && cldr.name == "EmObject9_8") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (7, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine10_1" && cldr.name == "EmObject10_1") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (0, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine10_2" && cldr.name == "EmObject10_2") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (1, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine10_3" && cldr.name == "EmObject10_3") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (2, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine10_4" && cldr.name == "EmObject10_4") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (3, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine10_5" && cldr.name == "EmObject10_5") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (4, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine10_6" && cldr.name == "EmObject10_6") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (5, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine10_7" && cldr.name == "EmObject10_7") {
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (6, cldr.transform);
				} else if (_CurrTransForm.GetChild (1).transform.name == "DragSpine10_8" && cldr.name == "EmObject10_8") {
						// Last pair in the chain. DragSpine10_8 over EmObject10_8 sends index 7,
						// the highest index any match produces.
						isdrag = true;
						PlayAreaScript.instance.DoneView1 (7, cldr.transform);
		}
	}
}
