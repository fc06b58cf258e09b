// Stand-in for the maker's ad service (AIS.Ads): it shows no ads, prints what it is told, and
// raises the view events when its banner shows or hides.
using System;
using UnityEngine;

namespace AIS.Ads
{
    public class AISAdmanager
    {
        public static readonly AISAdmanager Instance = new AISAdmanager();
        public event Action onShrinkView, onFullview;

        public void LevelScreenWillLoad() => Debug.Log("ads: level screen will load");
        public void LevelScreenWillClose() => Debug.Log("ads: level screen will close");
        public void StartInterstitial() => Debug.Log("ads: interstitial");

        public void ShowAds(bool show)
        {
            Debug.Log(show ? "ads: banner shown" : "ads: banner hidden");
            (show ? onShrinkView : onFullview)?.Invoke();
        }

        public void SetAdIsRemoved() => Debug.Log("ads: removed");
    }
}
