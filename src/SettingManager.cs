/*
 * Runs a settings fan-out menu and its two sound toggles. ChangeTextures mirrors SoundManager's
 * background and main sound values onto two materials. Each toggle handler flips a setting in
 * SoundManager, then refreshes those textures. The settings button slides three buttons between
 * open and closed positions, tracked by one flag, and the Home button loads build index 1.
 */
using UnityEngine;
using AIS;

public class SettingManager : MonoBehaviour
{
    public Transform[] btnPosition,initialPos, Buttons;
    public Texture2D[] vocalTex, BGMatTex;
    public Material matVocal, matBG;

    public AISAnimationCurve curve;

    bool _isSettingPanelOpen = false;
    Transform _SettingTrans;

	// Use this for initialization
	void Start ()
    {
        ChangeTextures();
	}
    void ChangeTextures()
    {
        // For both materials, a value of 0 selects texture index 0 and any other value selects
        // index 1.
        if(SoundManager._Instance.soundBG == 0)
        {
            matBG.mainTexture = BGMatTex[0];
        }
        else
        {
            matBG.mainTexture = BGMatTex[1];
        }
        if (SoundManager._Instance.soundAll == 0)
        {
            matVocal.mainTexture = vocalTex[0];
        }
        else
        {
            matVocal.mainTexture = vocalTex[1];
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    /// <summary>
    /// This only opens the panel: if it is already open, nothing moves and the flag stays true.
    /// </summary>
    public void SettingPanelOnOff()
    {
        if (!_isSettingPanelOpen)
        {
            Animation2D.DoAnimate(Buttons[1], btnPosition[0].localPosition, Animation2D.AnimationMode.LocalPosition, false, 0, curve, 0.5f, Vector3.one);
            Animation2D.DoAnimate(Buttons[2], btnPosition[1].localPosition, Animation2D.AnimationMode.LocalPosition, false, 0, curve, 0.5f, Vector3.one);
            Animation2D.DoAnimate(Buttons[3], btnPosition[2].localPosition, Animation2D.AnimationMode.LocalPosition, false, 0, curve, 0.5f, Vector3.one);
            _isSettingPanelOpen = true;
        }
    }

    public void Action_btnSetting()
    {
        SoundManager._Instance.ButtonClickSound();
        Debug.Log("Setting Patent");
        if (!_isSettingPanelOpen)
        {
            // Buttons[1..3] move to btnPosition[0..2] over 0.5 s, so the arrays are offset by one.
            // Buttons[0] is never animated here.
            Animation2D.DoAnimate(Buttons[1], btnPosition[0].localPosition, Animation2D.AnimationMode.LocalPosition, false, 0, curve, 0.5f, Vector3.one);
            Animation2D.DoAnimate(Buttons[2], btnPosition[1].localPosition, Animation2D.AnimationMode.LocalPosition, false, 0, curve, 0.5f, Vector3.one);
            Animation2D.DoAnimate(Buttons[3], btnPosition[2].localPosition, Animation2D.AnimationMode.LocalPosition, false, 0, curve, 0.5f, Vector3.one);
            _isSettingPanelOpen = true;
        }
        else
        {
            // Closing moves the same three buttons back to initialPos[0..2] and clears the flag,
            // so the next press opens the panel again.
            Animation2D.DoAnimate(Buttons[1], initialPos[0].localPosition, Animation2D.AnimationMode.LocalPosition, false, 0, curve, 0.5f, Vector3.one);
            Animation2D.DoAnimate(Buttons[2], initialPos[1].localPosition, Animation2D.AnimationMode.LocalPosition, false, 0, curve, 0.5f, Vector3.one);
            Animation2D.DoAnimate(Buttons[3], initialPos[2].localPosition, Animation2D.AnimationMode.LocalPosition, false, 0, curve, 0.5f, Vector3.one);
            _isSettingPanelOpen = false;
        }
    }
    public void Action_btnBGSound()
    {
        SoundManager._Instance.ButtonClickSound();
        // SoundManager toggles first so that ChangeTextures reads the new value; in the reverse
        // order the icons would show the old state.
        SoundManager._Instance.Action_SoundBG();
        ChangeTextures();
    }
    public void Action_btnVocalSound()
    {
        SoundManager._Instance.ButtonClickSound();
        SoundManager._Instance.Action_SoundMain();
        ChangeTextures();
    }

    public void Action_HomeButton()
    {
        SoundManager._Instance.ButtonClickSound();
        Application.LoadLevel(1);
    }
}
