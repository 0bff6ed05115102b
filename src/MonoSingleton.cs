/*
 * Gives each subclass one shared instance, found in the scene or created on first access. Its Init
 * runs once per object, whether Awake or the Instance getter reaches it first.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	protected static T instance;
	private bool initialised;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(T)) as T;
				if (instance == null)
				{
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
				instance.RunInit();
			}
			return instance;
		}
	}

	protected virtual void Awake()
	{
		instance = this as T;
		RunInit();
	}

	private void RunInit()
	{
		if (initialised) return;
		initialised = true;
		Init();
	}

	public virtual void Init()
	{
	}
}
