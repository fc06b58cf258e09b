/*
 * Forces every assigned camera to a fixed 4:3 aspect at Start.
 */
using UnityEngine;

public class aspect : MonoBehaviour {
	public Camera[] cam;

	void Start () {
		for(int i=0;i<cam.Length;i++)
		cam[i].aspect= 1.333333333333f;
	}
}
