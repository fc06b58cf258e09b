// Stand-in for the maker's cross-promotion (AIS.Promotion). AISPromotion is a component on scene
// 0's persistent object, so its Instance is null until scene 0 has loaded.
using UnityEngine;

namespace AIS.Promotion
{
    public class AISPromotion : MonoBehaviour
    {
        public static AISPromotion Instance;

        void Awake()
        {
            if (Instance == null) Instance = this;
        }

        public void AtGameStart() => Debug.Log("promotion: start page");

        /// <summary>The stand-in always has a page to show.</summary>
        public bool CanShowMoreBtn() => true;
    }

    public class MoreButtonManager
    {
        public static readonly MoreButtonManager instance = new MoreButtonManager();
        public Renderer moreButton { get; private set; }
        public void SetMoreButton(Renderer button) => moreButton = button;
    }
}
