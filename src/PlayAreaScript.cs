/*
 * Runs a matching game in which each view has eight draggable cards carrying shuffled spine
 * objects and eight targets shuffled over middle-panel positions. Selecting a view sets its
 * textures, deals the cards to the middle and enables only the lowest unplaced card. DoneView1
 * snaps a dropped card into place, detaches its spine and marks the next slot done. Progress is
 * kept in each view's isDoneObjectArr, which fills from index 0 upward, so a revisited view
 * resumes. Finishing all eight plays a random celebration, resets the view and moves on, going
 * from view 9 back to 0.
 */
using UnityEngine;
using System.Collections;
using AIS;
using AIS.Promotion;
using System.Collections.Generic;
using DH;
using AIS.Ads;

public class PlayAreaScript : MonoBehaviour 
{
    public static PlayAreaScript instance = null;
    public List<int> RandomNumber = new List<int>();
    public List<int> RandomNumberForDragSpine = new List<int>();

    public Material BG_Mat, Object_BG_Mat;
    public Texture2D[] BG_Textures,Object_BG_Textures;
    public DragableObjectViewClass[] Dragableclass;
    public MidPanelObjectClass[] midPanelViewArr;
    
    public GameObject[] PanelButtonsArr,ViewObjectArr,LastAnimation;
    public Transform[] midPosOfDragableObject,startPosOfDragableObject,PosOfMidPanel;
    public GameObject PlayAreaInput,UIInput,UpPosOfDrag,shadowImage,SettingPanel,LockLeft,LockRight;
    public ParticleSystem[] SmallEventParticle;
    public ParticleSystem FullScreenParticle;
    
    public AudioClip[] Vocal_ButtonArr,AnimBGSound;
    public AudioClip OtherButton,SFX_FullScreenParticle,SFX_SmallEventParticle,SFX_CardEntry;
   
    public AISAnimationCurve curve;
    
    private bool _isViewComplite = true , _hasOpenSlot;
    private bool _isFirst = true;
    /// <summary>
    /// Shared by every object and view, so ObjectSound alternates between name vocal and sound
    /// effect across all taps.
    /// </summary>
    bool isVocal = true;
    Coroutine dealRoutine;
    /// <summary>
    /// viewNo is the view on screen. prvViewNo holds the view shown before the latest
    /// Action_PanelButton, so its cards can be reset or hidden.
    /// </summary>
    private int viewNo,prvViewNo;

    /// <summary>
    /// Because this is static, once any card has been placed the hand hint is not started again,
    /// even after the scene reloads.
    /// </summary>
    public static bool _FirstDone;
    
	void Awake () 
    {
        instance = this;
	}


	// Use this for initialization
	IEnumerator Start () 
    {
        DH.GameHud.Instance.HideProcessingWithSuccess("Loading");
        yield return new WaitForSeconds(1.5f);
        FirstPanel(0);
        yield return new WaitForSeconds(0.5f);
        SoundManager._Instance.BG_AudioSource.clip = SoundManager._Instance.LevelScreen_Clip;
        SoundManager._Instance.BackGroudMusic();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (InputX.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel(1);
        }
	}

   
    void FirstPanel(int no)
    {
        BG_Mat.mainTexture = BG_Textures[no];
        Object_BG_Mat.mainTexture = Object_BG_Textures[no];
        ActivePanelButton(no);
    }
    public void Action_PanelButton(int no)
    {
        // This must come before ActivePanelButton, which overwrites viewNo; SetDragableObject
        // relies on prvViewNo to clear the old view.
        prvViewNo = viewNo;
        BG_Mat.mainTexture = BG_Textures[no];
        Object_BG_Mat.mainTexture = Object_BG_Textures[no];
        SoundManager._Instance.PlayingFxSoundsWithoutForce(OtherButton);
        SoundManager._Instance.PlayVocalForceWithForce(Vocal_ButtonArr[no]);
        

        ActivePanelButton(no);

    }
    void ActivePanelButton(int no)
    {
        viewNo = no;
        for (int i = 0; i < PanelButtonsArr.Length; i++)
        {
            PanelButtonsArr[i].SetActive(true);
        }
        PanelButtonsArr[no].SetActive(false);
        // Hides the eight targets of every view; the code below re-shows only those of the
        // selected view.
        for (int i = 0; i < midPanelViewArr.Length; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                midPanelViewArr[i].MidPanelObjectArr[j].SetActive(false);
            }
        }
        // Switching views mid-deal stops the old dealing coroutine and its pending shadow, so
        // neither acts on the new view.
        if (dealRoutine != null)
        {
            StopCoroutine(dealRoutine);
            CancelInvoke("ShowShadow");
        }
        dealRoutine = StartCoroutine(SetDragableObject(no));
        for (int j = 0; j < 8; j++)
        {
            if (Dragableclass[viewNo].isDoneObjectArr[j] == 0)
            {
                _hasOpenSlot = true;
                break;
            }
        }

        if (!_isFirst)
        {
            HandIndication.instance.StopIndication();
        }
        else
        {
            _isFirst = false;
        }
        // Done flags fill from index 0, so an open slot 0 means no card of this view is placed yet
        // and the view is shuffled anew.
        if (Dragableclass[viewNo].isDoneObjectArr[0] == 0)
        {
            // GetRandom(0, 8, 8) is a permutation of 0 to 7. Target i goes to panel position
            // RandomNumber[i], so [3,0,...] puts target 0 at position 3.
            RandomNumber = GetRandom(0, 8, 8);
            Dragableclass[no].SequenceOfPanelObject.Clear();
            for (int i = 0; i < 8; i++)
            {
                midPanelViewArr[no].MidPanelObjectArr[i].SetActive(true);
                midPanelViewArr[no].MidPanelObjectArr[i].transform.localPosition = PosOfMidPanel[RandomNumber[i]].localPosition;
                Dragableclass[no].SequenceOfPanelObject.Add(RandomNumber[i]);
            }

            RandomNumberForDragSpine = GetRandom(0, 8, 8);
            Dragableclass[no].SequenceOfDragableSpine.Clear();
            for (int i = 0; i < 8; i++)
            {
                Dragableclass[no].SequenceOfDragableSpine.Add(RandomNumberForDragSpine[i]);
            }
            // Card i carries spine RandomNumberForDragSpine[i], placed 0.1 in front of it with the
            // card's x and z rotation and a y rotation of 0.
            for (int i = 7; i >= 0; i--)
            {
                Dragableclass[no].dragableSpineArr[RandomNumberForDragSpine[i]].transform.parent = Dragableclass[no].dragableObjectArr[i].transform;
                Dragableclass[no].dragableSpineArr[RandomNumberForDragSpine[i]].transform.localPosition = new Vector3(0, 0, -0.1f );
                Dragableclass[no].dragableSpineArr[RandomNumberForDragSpine[i]].transform.localEulerAngles = new Vector3(Dragableclass[no].dragableObjectArr[i].transform.localEulerAngles.x, 0.00f, Dragableclass[no].dragableObjectArr[i].transform.localEulerAngles.z);
            }
        }
        else
        {
            // When resuming, cards 0..k-1 are done and card i carries spine
            // SequenceOfDragableSpine[i], so only the targets of unplaced spines reappear.
            for (int i = 0; i < 8; i++)
            {
                if (Dragableclass[no].isDoneObjectArr[i] == 0)
                {
                    midPanelViewArr[no].MidPanelObjectArr[Dragableclass[no].SequenceOfDragableSpine[i]].SetActive(true);
                }
            }
        }
    }
    IEnumerator SetDragableObject(int no)
    {
        // The old view goes back to its start positions only if it had no progress; otherwise its
        // cards and spines are hidden so that their placement is kept.
        if (Dragableclass[prvViewNo].isDoneObjectArr[0] == 0)
        {
            SetDefaultPositionOfDragableObject();

        }
        else
        {
            SetActiveDragableObject(prvViewNo, false);
        }
        yield return new WaitForSeconds(0.2f);
        if (Dragableclass[no].isDoneObjectArr[0] == 0)
        {
            SoundManager._Instance.PlayingFxSoundsWithForce(SFX_CardEntry);
            Invoke("ShowShadow", 0.4f);
            // Cards are dealt from 7 down to 0, 0.11 s apart and 0.4 s each, so card 0 starts 0.77
            // s into the loop.
            for (int i = 7; i >= 0; i--)
            {
                Animation2D.DoAnimate(Dragableclass[no].dragableObjectArr[i].transform, midPosOfDragableObject[i].position, Animation2D.AnimationMode.LocalPosition, false, 0, curve,0.4f, Vector3.one);
                yield return new WaitForSeconds(0.11f);
            }
            StartCoroutine(RotateDragableObject(0));
            // Places UpPosOfDrag over card 0's target, found through that card's spine index and
            // the panel sequence.
            UpPosOfDrag.transform.position = PosOfMidPanel[Dragableclass[no].SequenceOfPanelObject[RandomNumberForDragSpine[0]]].transform.position;

            if (!_FirstDone)
            {
                HandIndication.instance.DownToUp();

            }

        }
        else
        {
            SetActiveDragableObject(viewNo, true);
        }
    }
    void ShowShadow()
    {
        Debug.Log("Shadow" + Dragableclass[viewNo].isDoneObjectArr[6]);
        // The shadow shows only while slot 6 is open; SetDoneObject hides it once slot 6 is done.
        if (Dragableclass[viewNo].isDoneObjectArr[6] == 0)
        {
            shadowImage.SetActive(true);
        }
    }
    IEnumerator RotateDragableObject(int no)
    {
        yield return new WaitForSeconds(0.2f);
        // Only the lowest open card is turned face-on and given a collider, so cards can only be
        // placed in order.
        for (int i = 0; i < 8; i++)
        {
            if (Dragableclass[viewNo].isDoneObjectArr[i] == 0)
            {
                Debug.Log("Rotate" + no);
                Animation2D.DoAnimate(Dragableclass[viewNo].dragableObjectArr[i].transform, new Vector3(Dragableclass[viewNo].dragableObjectArr[i].transform.localEulerAngles.x, 0, Dragableclass[viewNo].dragableObjectArr[i].transform.localEulerAngles.z), Animation2D.AnimationMode.LocalEulerAngles, false, 0, curve, 0.2f, Vector3.one);
                Dragableclass[viewNo].dragableObjectArr[i].GetComponent<Collider>().enabled = true;
                break;
            }
        }
    }
    void SetDefaultPositionOfDragableObject()
    {
        shadowImage.SetActive(false);
        for (int i = 0; i < 8; i++)
        {
            // On prvViewNo, the collider is turned off and animations are stopped before snapping
            // back, so a running deal tween cannot move the card afterwards.
            Dragableclass[prvViewNo].dragableObjectArr[i].GetComponent<Collider>().enabled = false;
            Animation2D.StopAndRemoveAllAnimations(Dragableclass[prvViewNo].dragableObjectArr[i].transform);
            Dragableclass[prvViewNo].dragableObjectArr[i].transform.eulerAngles = new Vector3(startPosOfDragableObject[i].localEulerAngles.x, startPosOfDragableObject[i].localEulerAngles.y, startPosOfDragableObject[i].localEulerAngles.z);
            Dragableclass[prvViewNo].dragableObjectArr[i].transform.localPosition = startPosOfDragableObject[i].localPosition;
            Dragableclass[prvViewNo].dragableSpineArr[i].transform.localPosition = startPosOfDragableObject[i].localPosition;
        }
    }
    void SetActiveDragableObject(int view,bool Activate)
    {
        Debug.Log("Shadow" + Dragableclass[viewNo].isDoneObjectArr[6] + "Act" + Activate);
        // On activation, the shadow returns only when exactly six cards are done (slot 5 done,
        // slot 6 open). Both checks read viewNo, not view.
        if (Dragableclass[viewNo].isDoneObjectArr[6] == 0 && Activate == true && Dragableclass[viewNo].isDoneObjectArr[5] ==1)
        {
            shadowImage.SetActive(Activate);
        }
        else if(Activate == false)
        {
            shadowImage.SetActive(Activate);
        }
        for (int i = 0; i < 8; i++)
        {
            Dragableclass[view].dragableObjectArr[i].SetActive(Activate);
            Dragableclass[view].dragableSpineArr[i].SetActive(Activate);
        }
    }
    /// <summary>
    /// Rejection-samples distinct values in [from, to). noOfRandoms must not exceed to - from, or
    /// the loop cannot end.
    /// </summary>
    public List<int> GetRandom(int from, int to, int noOfRandoms)
    {
        List<int> numbers = new List<int>();

        int i = 0;
        while (i < noOfRandoms)
        {
            int n = UnityEngine.Random.Range(from, to);
            if (numbers.Contains(n))
            {
                continue;
            }
            else
            {
                numbers.Add(n);
                i++;
            }
        }
        return numbers;
    }
    /// <summary>
    /// objNo is treated as a spine index and cldr's object is hidden. Drage2d._CurrTransForm must
    /// hold the dragged card, which snaps 0.1 below that spine's target position.
    /// </summary>
    public void DoneView1(int objNo, Transform cldr)
    {
        Debug.Log("ObjNo" + objNo);
        Drage2d._CurrTransForm.GetComponent<Collider>().enabled = false;
        cldr.gameObject.SetActive(false);
        Drage2d._CurrTransForm.localPosition = PosOfMidPanel[Dragableclass[viewNo].SequenceOfPanelObject[objNo]].localPosition;
        Drage2d._CurrTransForm.localPosition = new Vector3(Drage2d._CurrTransForm.localPosition.x, Drage2d._CurrTransForm.localPosition.y - 0.1f,Drage2d._CurrTransForm.localPosition.z);
        SoundManager._Instance.PlayVocalForceWithForce(Dragableclass[viewNo].Vocal_ObjectName[objNo]);
        // Child 1 of the card is treated as its spine. Its collider is enabled and it moves up to
        // the card's parent, so it no longer follows the card.
        Drage2d._CurrTransForm.GetChild(1).transform.GetComponent<Collider>().enabled = true;
        Drage2d._CurrTransForm.GetChild(1).transform.parent = Drage2d._CurrTransForm.GetChild(1).transform.parent.parent;
        SmallEventParticle[Dragableclass[viewNo].SequenceOfPanelObject[objNo]].Play();
        SoundManager._Instance.SFX_ParticleAudio(SFX_SmallEventParticle);
        instance.UIInput.SetActive(false);
        instance.SettingPanel.SetActive(true);
        ObjectAnimation(objNo);
        _FirstDone = true;
        // SetDoneObject marks the lowest open slot rather than objNo, which matches because only
        // that card has a collider.
        SetDoneObject();

    }
    void SetDoneObject()
    {
        Debug.Log("Call Done Object");
        _isViewComplite = true;
        int doneSlot = 0;
        for (int i = 0; i < 8; i++)
        {
            if (Dragableclass[viewNo].isDoneObjectArr[i] == 0)
            {
                Dragableclass[viewNo].isDoneObjectArr[i] = 1;
                doneSlot = i;
                break;
            }
        }
        if (Dragableclass[viewNo].isDoneObjectArr[6] == 1)
        {
            shadowImage.SetActive(false);
        }
        for (int i = 0; i < 8; i++)
        {
            if (Dragableclass[viewNo].isDoneObjectArr[i] == 0)
            {
                Debug.Log("View Not Complite" + i + "View" + viewNo);
                _isViewComplite = false;
                break;
            }
        }
        if (_isViewComplite)
        {
            Debug.Log("View Complite");
            StartCoroutine(ViewCompliteionAnimation());
        }
        else
        {
            // doneSlot + 1 is only logged, and the next lowest open card is enabled.
            StartCoroutine(RotateDragableObject(doneSlot + 1));
        }
    }
    IEnumerator ViewCompliteionAnimation()
    {
        PlayAreaInput.SetActive(true);
        UIInput.SetActive(true);
        // The int form of Range excludes its upper bound, so celebration is 0 to 3 and music is 0
        // to 4. LastAnimation therefore needs four entries and AnimBGSound five.
        int celebration = UnityEngine.Random.Range(0, 4);
        int music = UnityEngine.Random.Range(0, 5);
        SoundManager._Instance.BG_AudioSource.clip = AnimBGSound[music];
        SoundManager._Instance.BackGroudMusic();
        // The 10 s slide matches the 6 s and 4 s waits below, so the celebration is returned to x
        // 0 just as it ends.
        Animation2D.DoAnimate(LastAnimation[celebration].transform, new Vector3(-5500, 0, 0), Animation2D.AnimationMode.LocalPosition, false, 0, curve, 10f, Vector3.one);
        yield return new WaitForSeconds(6f);
        FullScreenParticle.Play();
        SoundManager._Instance.SFX_ParticleAudio(SFX_FullScreenParticle);
        yield return new WaitForSeconds(4f);
        SoundManager._Instance.BG_AudioSource.clip = SoundManager._Instance.LevelScreen_Clip;
        SoundManager._Instance.BackGroudMusic();
        LastAnimation[celebration].transform.localPosition = new Vector3(0, 0, 0);
        // Resets the view to fresh: all slots open, card colliders on, spine colliders off and
        // spines back to Idle. The next Action_PanelButton then sees slot 0 open and returns these
        // cards to their start.
        for (int j = 0; j < 8; j++)
        {
            Dragableclass[viewNo].isDoneObjectArr[j] = 0;
            Dragableclass[viewNo].dragableObjectArr[j].GetComponent<Collider>().enabled = true;
            Dragableclass[viewNo].dragableSpineArr[j].GetComponent<Collider>().enabled = false;
            Dragableclass[viewNo].AnimatorDragableSpine[j].CrossFade("Idle", 0);
        }
        if (viewNo != 9)
            Action_PanelButton(viewNo + 1);

        else
            Action_PanelButton(0);
        PlayAreaInput.SetActive(false);
        UIInput.SetActive(false);
    }
    public void ObjectSound(int no)
    {
        Debug.Log("View No " + viewNo);
        ObjectAnimation(no);
        // This alternates on every tap whatever the object, so tapping A plays A's name, then
        // tapping B plays B's effect.
        if(isVocal)
        {
            SoundManager._Instance.PlayVocalForceWithForce(Dragableclass[viewNo].Vocal_ObjectName[no]);
            isVocal = false;
        }
        else
        {
            SoundManager._Instance.PlayVocalForceWithForce(Dragableclass[viewNo].SFX_Object[no]);
            isVocal = true;
        }
    }
    public void ObjectAnimation(int no)
    {
        // View 3, object 6 uses the Swing_Start state. CrossFade with duration 0 switches state
        // immediately.
        if (viewNo == 3 && no == 6)
        {
            Dragableclass[viewNo].AnimatorDragableSpine[no].CrossFade("Swing_Start", 0);
        }
        else
        {
            Dragableclass[viewNo].AnimatorDragableSpine[no].CrossFade("Tap", 0);
        }

    }
}
[System.Serializable]
public class MidPanelObjectClass
{
    public GameObject[] MidPanelObjectArr;
}
/// <summary>
/// Holds per-view card data. isDoneObjectArr holds 0 or 1 per slot and, like the card, spine, clip
/// and animator arrays, needs at least eight entries.
/// </summary>
[System.Serializable]
public class DragableObjectViewClass
{
    public GameObject GragableParent;
    public GameObject[] dragableObjectArr,dragableSpineArr;
    public AudioClip[] Vocal_ObjectName,SFX_Object;
    public Animator[] AnimatorDragableSpine;
    public int[] isDoneObjectArr, posNoOfObject;
    /// <summary>
    /// SequenceOfPanelObject[s] is the panel position of spine s's target, and
    /// SequenceOfDragableSpine[i] is the spine on card i.
    /// </summary>
    public List<int> SequenceOfPanelObject = new List<int>();
    public List<int> SequenceOfDragableSpine = new List<int>();
}
