/*
 * Holds a player object; DisableDesktop turns an inactive player on and straight off again,
 * leaving its final state unchanged, and the other methods are empty.
 */
using UnityEngine;

public class DisableNotSupportedCsScripts : MonoBehaviour {
	
	public GameObject player;

	private void DisableMobile()
    {
    }

    private void DisableDesktop()
    {
		bool isActivePlayer = player.activeSelf;
		if (!isActivePlayer)
		{
			player.SetActive (true);
		}
        if (!isActivePlayer)
		{
			player.SetActive (false);
		}
    }

    // Use this for initialization
    void Start () {
	}
}
