/*
 * Keeps a UI object anchored to one screen side across aspect ratios, measured against a 4:3
 * baseline. Awake stores the starting position and scale. CallScaling recomputes from those stored
 * values at Start and whenever the ad manager shrinks or restores the view, so repeated calls do
 * not compound.
 */
using DH;
using DH.HoverBoard;
using UnityEngine;

namespace OBTATIA
{
    [AddComponentMenu("Tormenia/UI/Reposition")]
    public class Reposition : MonoBehaviour
    {
        Vector3 initialPos;
        public bool DoScaleAccToScreen;
        public VerticalAnchor verticalAnchor;
        public HorizontalAnchor horizontalAnchor;
        public Camera cam;
        public Vector3 initialScale;

        public static Vector3 GetScreenRepositionVector(Vector3 position, HorizontalAnchor _horizontalAnchor, Camera cam)
        {
            if (cam == null)
            {
                cam = Camera.main;
            }
            if (cam == null)
            {
                return Vector3.zero;
            }
            // The x shift is the anchor value times 5 times (4/3 - aspect). With anchor 1 and a
            // 16:9 camera (aspect about 1.78), the shift is about -2.22. With no camera at all,
            // the result is the origin.
            return position + Vector3.right * 5 * (int)_horizontalAnchor * (4 / 3.0f - cam.aspect);
        }
        void OnViewSizeChanged()
        {
            CallScaling();
        }
        void Start()
        {

            Debug.Log("initialScale " + this.initialScale);
            CallScaling();
        }

        void OnEnable()
        {
            AIS.Ads.AISAdmanager.Instance.onShrinkView += OnViewSizeChanged;
            AIS.Ads.AISAdmanager.Instance.onFullview += OnViewSizeChanged;

        }
        void OnDisable()
        {
            AIS.Ads.AISAdmanager.Instance.onShrinkView -= OnViewSizeChanged;
            AIS.Ads.AISAdmanager.Instance.onFullview -= OnViewSizeChanged;
        }

        public void Awake()
        {
            this.initialPos = gameObject.transform.position;
            initialScale = transform.localScale;
        }
        public void CallScaling()
        {
            if (DoScaleAccToScreen)
            {
                float s = AIS.ScreenX.aspectRatio / (4 / 3.0f);
                transform.localScale = initialScale * s;
            }

            gameObject.transform.position = GetScreenRepositionVector(initialPos, horizontalAnchor, cam);

            if (DoScaleAccToScreen)
            {
                float extraWidth = (transform.localScale.x - initialScale.x);
                extraWidth /= 2;
                // Scaling grows the object about its centre, so half the added width is pushed
                // toward the anchor. For example, 16:9 gives a factor of 1.33, and a width of 3
                // becomes 4, adding 0.5.
                transform.position += (int)horizontalAnchor * extraWidth * Vector3.right;
            }
        }
    }
}
