// Stand-in for the EasyTween UI animation plug-in: opening and closing its object is reduced to
// showing and hiding it.
using UnityEngine;

public class EasyTween : MonoBehaviour
{
	/// Opens the object when it is closed and closes it when it is open.
	public void OpenCloseObjectAnimation()
	{
		gameObject.SetActive(!gameObject.activeSelf);
	}
}
