/*
 * Highlights the most recently tapped object named Cube in red, first returning the previous one
 * to a fixed RGB color. The tap handler is subscribed on enable and removed on disable or destroy.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

public class CubeSelect : MonoBehaviour {
		
	GameObject cube;

	void OnEnable(){
		EasyTouch.On_SimpleTap += On_SimpleTap;	
	}
	
	void OnDisable(){
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}

	void OnDestroy(){
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}

	void Start ()
	{
		cube = null;
	}

	private void On_SimpleTap(Gesture gesture)
    {
		if (gesture.pickedObject != null && gesture.pickedObject.name == "Cube")
        {
			ResetColor();
			cube = gesture.pickedObject;
			cube.GetComponent<Renderer>().material.color = Color.red;
		}			
	}

	private void ResetColor()
    {
		if(cube != null)
        {
			cube.GetComponent<Renderer>().material.color = new Color (0.23529412f, 0.56078434f, 0.78823529f);
		}
	}
}
