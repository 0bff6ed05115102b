/*
 * A button that loads the named level once it is released.
 */
using UnityEngine;

public class LoadLevelButton : Button
{
	public string levelName;

	public override void OnRelease()
	{
		base.OnRelease();
		GameManager.LoadLevel(levelName);
	}
}
