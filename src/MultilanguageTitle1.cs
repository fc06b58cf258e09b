/*
 * Sets a uniform scale from len each time the object is enabled, halving it for any language but
 * English, so len 2 gives scale 1.
 */
using UnityEngine;
using AIS;

public class MultilanguageTitle1 : MonoBehaviour
{

    public float len;
    void OnEnable()
    {
        if(!AISLocalizationController.GetSelectedLanguage.ToString().Equals("English"))
        {
            float localise = len * 0.5f;
            transform.localScale = new Vector3(localise, localise, localise);
        }
        else
        {
            transform.localScale = new Vector3(len, len, len);
        }
    }


}
