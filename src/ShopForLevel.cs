/*
 * Declares scene references, lock objects and open-state flags for a main shop and two sub-shops,
 * with no methods.
 */
using UnityEngine;
using AIS;
using AIS.Promotion;
using DH;

public class ShopForLevel : MonoBehaviour
{
    public static ShopForLevel Instance;
    public GameObject BlackBg;
    public Transform ShopMain,Shop1,Shop2;
    public static bool Open = false;

    public GameObject ShopLock1, ShopLock2;
    public bool _isOpenMain = false, _isOpen1 = false, _isOpen2 = false;
}
