/*
 * Uses the same 4:3-based anchoring as Reposition, outside any namespace. Awake captures position
 * and scale, and Start runs CallScaling once. The handler subscribed to the ad-view events does
 * nothing, so shrinking or restoring the view leaves the layout as Start set it.
 */
using DH;
using DH.HoverBoard;
using UnityEngine;

public class RepositionX : MonoBehaviour 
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

        // Returns the origin when neither the given camera nor Camera.main exists, so the object
        // is then placed at (0,0,0).
        return position + Vector3.right * 5 * (int)_horizontalAnchor * (4 / 3.0f - cam.aspect);
    }
    void OnViewSizeChanged()
    {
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
            // Awake runs before Start, so any initialScale set in the Inspector has already been
            // replaced by the real starting scale when this line reads it.
            transform.localScale = initialScale * s;
        }

        gameObject.transform.position = GetScreenRepositionVector(initialPos, horizontalAnchor, cam);

        if (DoScaleAccToScreen)
        {
            float extraWidth = (transform.localScale.x - initialScale.x);
            extraWidth /= 2;
            transform.position += (int)horizontalAnchor * extraWidth * Vector3.right;
        }
    }
}
