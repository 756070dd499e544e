/*
 * Manages reusable instances of one prefab: a fixed array made by Init is recycled by deactivating
 * objects, and when expansion is on, extra instances are made under the "_nonpooled" child and
 * destroyed on release. Awake must run before Init and Acquire, since it creates the extras list
 * and finds that child. Acquire hands out an inactive pooled object or an extra, and Release
 * returns it through its own pool.
 */
using UnityEngine;
using System.Collections;

public class ObjectPool : MonoBehaviour
{
	public PooledObject objectPrefab;
	
	private Transform myTransform;
	private Transform nonpooledTransform;

	private PooledObject[] pooledObjects					= null;
	private ArrayList nonPooledObjects						= null;
	private int numAvailableInPool;
	private int poolSize;
	
	private bool expandPool;

	void Awake()
	{
		nonPooledObjects		= new ArrayList();
		myTransform				= transform;
		nonpooledTransform		= myTransform.Find("_nonpooled");
	}
	
	public void Init( int size, bool expand )
	{
		// this will only instance the groups once.
		if ( pooledObjects == null )
		{
			poolSize	= size;
			expandPool	= expand;
			if ( poolSize > 0 )
			{
				pooledObjects = new PooledObject[poolSize];
				for (int i=0; i<poolSize; ++i)
				{
					pooledObjects[i] = InstantiateObject( myTransform );
				}
			}
		}

		// The counter resets on every call, even when the array already exists, so Init assumes no
		// pooled object is in use.
		numAvailableInPool = poolSize;
	}

	
	public int Count()
	{
		// In-use pooled objects plus live extras: size 10 with 7 available and 2 extras gives 5.
		return poolSize - numAvailableInPool + nonPooledObjects.Count;
	}
	
	public void Restart()
	{
		for (int i=0; i<poolSize; ++i)
		{
			Release(pooledObjects[i]);
		}
		
		// Walks backwards because each Release removes the entry from this list.
		for ( int i=nonPooledObjects.Count-1; i>=0; --i)
		{
			Release(nonPooledObjects[i] as PooledObject);	
		}
	}

	public bool HasAvailable( int n )
	{
		if ( !expandPool )
		{
			return numAvailableInPool >= n;
		}
		return true;
	}

	public PooledObject Acquire( Vector3 pos )
	{
		PooledObject obj	= null;
		bool isNonPooled	= false;
		
		if( numAvailableInPool > 0 )
		{
			for ( int i=0; i<poolSize; ++i )
			{
				// A free slot is recognised only by its inactive state, so this must stay in step
				// with the counter.
				if ( !pooledObjects[i].gameObject.active )
				{
					obj				= pooledObjects[i];
					isNonPooled		= false;
					
					obj.transform.parent		= myTransform;
					numAvailableInPool--;

					break;
				}
			}
		}

		// Without expansion, an exhausted pool makes Acquire return null.
		if ( !obj && expandPool )
		{
			obj			= InstantiateObject( nonpooledTransform );
			isNonPooled	= true;
		}
		
		if ( obj )
		{
			obj.transform.position		= pos;
			obj.transform.rotation		= Quaternion.identity;
			obj.gameObject.SetActiveRecursively(true);
			obj.SetUp();
			obj.SetPool( this, isNonPooled );
		}
		return obj;
	}

	public void Release( PooledObject obj )
	{
		// An object whose pool was cleared by an earlier release is skipped, so the counter is not
		// raised twice.
		if ( obj.GetPool() == this )
		{
			obj.TearDown();
			if ( obj.IsNonPooled() )
			{
				for ( int i=nonPooledObjects.Count-1; i>=0; --i )
				{
					if ( nonPooledObjects[i] as PooledObject == obj )
					{
						nonPooledObjects.RemoveAt( i );
						Destroy( obj.gameObject );
						break;
					}
				}
			}
			else
			{
				obj.SetPool( null, false );

				obj.gameObject.SetActiveRecursively(false);
				obj.transform.parent		= myTransform;
				numAvailableInPool++;
			}
		}
	}
	
	private PooledObject InstantiateObject( Transform t )
	{
		PooledObject obj	= Instantiate( objectPrefab, t.position, t.rotation ) as PooledObject;
		obj.transform.parent	= t;
		obj.gameObject.SetActiveRecursively(false);
		if ( t == nonpooledTransform )
		{
			nonPooledObjects.Add(obj);
		}
		return obj;
	}
}
