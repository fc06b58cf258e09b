// Stand-in for the maker's framework (AIS): the selected language, translation and the language
// menu. No translations ship, so a text is shown as it is.
using System;
using UnityEngine;

namespace AIS
{
    public class AISLocalizationController
    {
        public static readonly AISLocalizationController Instance = new AISLocalizationController();
        public static SystemLanguage GetSelectedLanguage { get; private set; } = SystemLanguage.English;
        public event Action languageChanged;

        internal void Select(SystemLanguage language)
        {
            GetSelectedLanguage = language;
            languageChanged?.Invoke();
        }
    }

    public static class AISLocalizationExtended
    {
        public static string TranslateIfAvailable(string text) => text;
    }

    /// <summary>The language menu, on an object of its own ("LanguageMenu") kept across levels.</summary>
    public class AISMultiLanguageMenu : MonoBehaviour
    {
        static AISMultiLanguageMenu instance;
        float scaleFactor = 1;

        public static AISMultiLanguageMenu Instance
        {
            get
            {
                if (instance == null)
                {
                    var go = new GameObject("LanguageMenu");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<AISMultiLanguageMenu>();
                }
                return instance;
            }
        }

        public void Show() => Debug.Log("language menu (scale " + scaleFactor + "): " + string.Join(" ", Enum.GetNames(typeof(SystemLanguage))));
        public void SetScaleFactor(float factor) => scaleFactor = factor;

        /// <summary>A language button of the menu: picks the language by its name.</summary>
        public void SelectLanguage(string language)
        {
            AISLocalizationController.Instance.Select(Enum.Parse<SystemLanguage>(language));
            Debug.Log("language " + language);
        }
    }
}
