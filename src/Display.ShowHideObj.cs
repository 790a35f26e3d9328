/*
 * Sets the passed GameObject active or inactive through two separate methods.
 */
using UnityEngine;

public class ShowHideObj :MonoBehaviour {

public void ShowObj(GameObject gObj)
{
	gObj.gameObject.SetActive(true);
}

public void HideObj (GameObject gObj)
{
	gObj.gameObject.SetActive(false);
}


}
