/*
 * On start, shrinks this camera's viewport to the upper-right screen quarter.
 */
using UnityEngine;

public class CameraZoom : MonoBehaviour
{
	void Start () 
	{
		camera.rect = new Rect(.5f, .5f, .5f, .5f);
	}
	
	void Update ()
	{
	
	}
}
