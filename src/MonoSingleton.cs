using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
	private static T instance;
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

	protected void Awake()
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
