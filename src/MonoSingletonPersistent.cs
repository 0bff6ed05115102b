using UnityEngine;

public class MonoSingletonPersistent<T> : MonoBehaviour where T : MonoSingletonPersistent<T>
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
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this as T;
		DontDestroyOnLoad(gameObject);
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
