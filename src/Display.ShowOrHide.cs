/*
 * Toggles the passed GameObject, turning an active one off and an inactive one on.
 */
using UnityEngine;

public class ShowOrHide : MonoBehaviour {

public void SwitchAppear(GameObject gObj)
{
	if (gObj.active == true)
	{
		gObj.gameObject.SetActive(false);
	}
	else
	{
		gObj.gameObject.SetActive(true);
	}
}

}
