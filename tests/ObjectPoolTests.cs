/*
 * Tests ObjectPool through its public calls. Init fills a fixed set of objects, and Acquire
 * activates one, places it, or returns null when none is free. Release deactivates the object, or
 * destroys it if it was an overflow extra, and Restart recalls every object. Count tracks how many
 * objects are handed out. Each test builds its pool by hand after Host.Reset clears the simulated
 * scene.
 */
using UnityEngine;
using Xunit;

public class ObjectPoolTests
{
    public ObjectPoolTests() { Host.Reset(); }

    static ObjectPool MakePool(int size, bool expand)
    {
        var go = new GameObject("pool");
        // The pool needs a child named _nonpooled; the expanding test checks that extras are
        // parented to it.
        new GameObject("_nonpooled").transform.parent = go.transform;
        var pool = go.AddComponent<ObjectPool>();
        var prefab = new GameObject("prefab").AddComponent<PooledObject>();
        prefab.gameObject.SetActive(false);
        pool.objectPrefab = prefab;
        // Init is called only after objectPrefab is assigned; it takes the pool size and whether
        // the pool may grow.
        pool.Init(size, expand);
        return pool;
    }

    [Fact]
    public void FixedPoolHandsOutOnlyItsObjectsAndReusesReleasedOnes()
    {
        var pool = MakePool(2, false);
        Assert.True(pool.HasAvailable(2));
        Assert.False(pool.HasAvailable(3));
        var pos = new Vector3(1, 2, 3);
        var a = pool.Acquire(pos);
        var b = pool.Acquire(pos);
        Assert.NotSame(a, b);
        Assert.True(a.gameObject.activeInHierarchy);
        Assert.Equal(pos, a.transform.position);
        Assert.Same(pool, a.GetPool());
        Assert.False(a.IsNonPooled());
        // Both objects are out and the pool may not grow, so Acquire returns null instead of
        // creating a new one.
        Assert.Null(pool.Acquire(pos));
        Assert.Equal(2, pool.Count());
        Assert.False(pool.HasAvailable(1));
        pool.Release(a);
        // The bool conversion is Unity's liveness check: a released pooled object is only
        // deactivated, not destroyed.
        Assert.True((bool)a);
        Assert.False(a.gameObject.activeSelf);
        Assert.Equal(1, pool.Count());
        Assert.True(pool.HasAvailable(1));
        // The freed object is the one handed out again.
        Assert.Same(a, pool.Acquire(pos));
    }

    [Fact]
    public void ReleaseIgnoresAnObjectFromAnotherPool()
    {
        var pool = MakePool(1, false);
        var other = MakePool(1, false);
        var obj = pool.Acquire(Vector3.zero);
        // Releasing to the wrong pool is ignored: obj stays active and neither count changes.
        other.Release(obj);
        Assert.True(obj.gameObject.activeSelf);
        Assert.Equal(1, pool.Count());
        Assert.Equal(0, other.Count());
    }

    [Fact]
    public void ExpandingPoolMakesExtrasThatAreDestroyedOnRelease()
    {
        var pool = MakePool(1, true);
        // An expanding pool reports availability beyond its size, here 5 against a size of 1.
        Assert.True(pool.HasAvailable(5));
        Assert.False(pool.Acquire(Vector3.zero).IsNonPooled());
        var extra = pool.Acquire(Vector3.zero);
        Assert.True(extra.IsNonPooled());
        Assert.Equal("_nonpooled", extra.transform.parent.name);
        Assert.Equal(2, pool.Count());
        // Extras are destroyed rather than kept, and Count drops from 2 back to 1.
        pool.Release(extra);
        Assert.False((bool)extra);
        Assert.Equal(1, pool.Count());
    }

    [Fact]
    public void RestartReturnsEachObjectOnceAndDestroysExtras()
    {
        var pool = MakePool(2, true);
        var a = pool.Acquire(Vector3.zero);
        var b = pool.Acquire(Vector3.zero);
        var extra = pool.Acquire(Vector3.zero);
        pool.Release(a);
        pool.Restart();
        // a was released already: it must not be counted back twice.
        Assert.Equal(0, pool.Count());
        Assert.True((bool)b);
        Assert.False(b.gameObject.activeSelf);
        // Restart destroys the extra, while b, a pooled object, is only deactivated.
        Assert.False((bool)extra);
    }
}
