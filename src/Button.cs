/*
 * Empty virtual press and release hooks; Program's show lists any subclass as tappable.
 */
using UnityEngine;

public class Button : MonoBehaviour
{
	public virtual void OnPress()
	{
	}

	public virtual void OnRelease()
	{
	}
}
