/*
 * While the flashlight is on, each frame hides the lamp at random: with percentNotStability 5, it
 * is hidden when rand (0 to 9999) is at most 500.
 */
using UnityEngine;

public class LampController : MonoBehaviour {
	public Transform lamp;
	public float percentNotStability;

	private int rand;
	private GlobalClass globalClass;

	void Start () {
		globalClass = GlobalClass.instance;
	}
	
	void Update () {

		if (globalClass.flashlightIsOn()) {
			rand = Random.Range (0, 10000);
			if (rand > percentNotStability * 100)
				lamp.active = true;
			else
				lamp.active = false;
		} 
	}
}
