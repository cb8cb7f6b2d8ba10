/*
 * The first instance to wake becomes the singleton and runs Init, and later duplicates destroy
 * their GameObject.
 */
using UnityEngine;

public abstract class MonoSingleton<T> : MonoBehaviour where T:MonoSingleton<T> {
	protected static T _instance;
	public static T Instance 
	{
		get
		{
			if(_instance==null)
			{
				// Falls back to a scene search when Instance is read before Awake has run.
				_instance=FindObjectOfType(typeof(T)) as T;
			}
			return _instance;
		}
	}

	void Awake () 
	{
		if (_instance == null)
		{
			_instance = this as T;
		}
		else if(_instance != this as T)
		{
			Destroy(gameObject);
			return;
		}
		Init();
	}
	public virtual void Init()
	{
	}
}
