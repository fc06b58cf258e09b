// Stand-in for the maker's framework (DH): the processing hud, and the anchors of the layout
// helpers (DH.HoverBoard).
using UnityEngine;

namespace DH
{
    public class GameHud
    {
        public static readonly GameHud Instance = new GameHud();
        public bool shown { get; private set; }

        public void ShowProcessingHud(string text) => Set(true, text);
        public void HideProcessingWithSuccess(string text) => Set(false, text);

        void Set(bool show, string text)
        {
            shown = show;
            Debug.Log("hud " + (show ? "shown: " : "hidden: ") + text);
        }
    }
}

namespace DH.HoverBoard
{
    public enum HorizontalAnchor { Left = -1, Center = 0, Right = 1 }
    public enum VerticalAnchor { Bottom = -1, Middle = 0, Top = 1 }
}
