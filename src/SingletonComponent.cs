/*
 * Gives each subclass a static Instance: Awake registers the newest component of that type, and
 * OnDestroy clears the slot only if it still points at the object being destroyed.
 */
using UnityEngine;


public abstract class SingletonComponent< T > : SingletonComponent where T : MonoBehaviour
{
	protected SingletonComponent()
	{
	}


	public static T Instance
	{
		get
		{
			return instance;
		}
	}


	/// <summary>
	/// A later component replaces an earlier one rather than being rejected.
	/// </summary>
	public override void Setup()
	{
		if ( instance != this )
		{
			instance = this as T;
		}
	}


	public override void Clear()
	{
		if ( instance == this )
		{
			instance = null;
		}
	}


	/// <summary>
	/// Each closed generic type gets its own field, so every T has its own slot.
	/// </summary>
	static private T instance;
}


public abstract class SingletonComponent : MonoBehaviour
{
	public abstract void Setup();
	public abstract void Clear();


	protected SingletonComponent()
	{
	}


	/// <summary>
	/// Subclasses that override Awake or OnDestroy must call the base method, or registration is
	/// skipped.
	/// </summary>
	protected virtual void Awake()
	{
		Setup();
	}


	protected virtual void OnDestroy()
	{
		Clear();
	}
}
