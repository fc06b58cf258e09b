/*
 * Declares a static instance, a dim background, a shop parent and a shared open flag.
 */
using UnityEngine;
using AIS.Promotion;
using DH;
using AIS;

public class ShopScreen : MonoBehaviour
{
    public static ShopScreen instance;
    public GameObject BlackBg;
    public Transform ShopParent;
    public static bool Open = false;

}
