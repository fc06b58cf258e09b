/*
 * Stores a gun object plus armor and damage numbers; Start and Update do nothing.
 */
using UnityEngine;

public class CustomIns : MonoBehaviour {

	public GameObject gun;
	public int armor=75;
	public int damage=25;

	void Start () 
	{
	}

	void Update () 
	{
	}
}
