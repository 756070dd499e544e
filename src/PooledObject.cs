using UnityEngine;

public class PooledObject : MonoBehaviour
{
	private ObjectPool pool;
	private bool isNonPooled;

	public void SetPool( ObjectPool p, bool nonPooled )
	{
		pool		= p;
		isNonPooled	= nonPooled;
	}

	public ObjectPool GetPool()
	{
		return pool;
	}

	public bool IsNonPooled()
	{
		return isNonPooled;
	}

	// Hooks for the pooled kinds: SetUp runs when the object is handed out, TearDown when it comes back.
	public virtual void SetUp()
	{
	}

	public virtual void TearDown()
	{
	}
}
