/*
 * Generic singleton base: each constructed instance registers itself in the static _instance, and
 * Instance otherwise creates one on a shared SingletonManager object that survives scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : class
{
	protected static T _instance;

	/// <summary>
	/// Every construction overwrites _instance, so the most recently created T wins.
	/// </summary>
	public Singleton()
	{
		_instance = this as T;
	}

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = SingletonManager.gameobject.AddComponent(typeof(T)) as T;
			}		
			return _instance;
		}
	}

	public static void Instantiate()
	{
		//weird, just to kick instacne.
		_instance = Instance;
	}

	public void ExcecuteAfterCoroutine(IEnumerator coroutine, System.Action action)
    {
		StartCoroutine(ExecuteAfterCoroutineActual(coroutine, action));
    }

	public IEnumerator ExecuteAfterCoroutineActual(IEnumerator coroutine, System.Action action)
    {
		// Yielding a nested StartCoroutine waits for it to finish before action runs.
		yield return StartCoroutine(coroutine);
		action();
    }
}



public class SingletonManager
{
	static GameObject _gameobject = null;
	public static GameObject gameobject
	{
		get
		{
			if (_gameobject == null)
			{
				_gameobject = new GameObject("-SingletonManager");
				GameObject.DontDestroyOnLoad(_gameobject);
			}

			return _gameobject;
		}
	}
}
