// Stand-in for the maker's framework (PRIDALIN.Promotion): keeps the click sound and volume of
// the promotion's buttons.
using UnityEngine;

namespace PRIDALIN.Promotion
{
    public class PRIDALINPromotionExtraConfig
    {
        public static readonly PRIDALINPromotionExtraConfig Instance = new PRIDALINPromotionExtraConfig();
        public AudioClip clickSound { get; private set; }
        public float volume { get; private set; }

        public void SetConfig(AudioClip clip, float volume)
        {
            clickSound = clip;
            this.volume = volume;
        }
    }
}
