using UnityEngine;

/// <summary>
/// A MonoSingleton whose object survives level loads; a second instance, from a later scene,
/// destroys its own object.
/// </summary>
public class MonoSingletonPersistent<T> : MonoSingleton<T> where T : MonoSingletonPersistent<T>
{
	protected override void Awake()
	{
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		base.Awake();
	}
}
