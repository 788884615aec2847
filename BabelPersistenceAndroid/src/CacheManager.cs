/*
 * Keeps an in-memory cache of objects grouped by runtime type. An outer Hashtable maps each Type
 * to an inner Hashtable from identifier to object. Add files each value under its own GetType(),
 * so Get, Remove and ObjectExists must be given that exact runtime type to find it.
 */
using System;
using System.Collections;

namespace Vallalor.Babel.Droid {
  public class CacheManager {

    //singleton
    public static readonly CacheManager Instance = new CacheManager();

    /// <summary>
    /// Outer table. Its SyncRoot guards fetching and creating the inner per-type tables.
    /// </summary>
    Hashtable caches = new Hashtable();

    //Constructor
    private CacheManager() {
    }

    internal object Get(Type type, object identifier) {
      Hashtable cache = null;
      lock(caches.SyncRoot) {
        cache = caches[type] as Hashtable;
      }

      // An unknown type or an empty table gives null, the same as a missing identifier, so
      // ObjectExists cannot tell these cases apart.
      if(cache == null || cache.Count == 0)
        return null;

      return cache[identifier];
    }

    /// <summary>
    /// Returns the inner table itself, or null when no value of that type has been added.
    /// </summary>
    internal Hashtable Get(Type type) {
      lock(caches.SyncRoot) {
        return caches[type] as Hashtable;
      }
    }

    internal bool Add(Object value, Object identifier) {
      Type type = value.GetType();
      Hashtable cache = null;
      bool hasPreviousObj = false;
      lock(caches.SyncRoot) {
        cache = caches[type] as Hashtable;
        if(cache == null) {
          cache = new Hashtable();
          caches.Add(type, cache);
        }
        else {
          // Removing first is needed because Hashtable.Add throws on a duplicate key. Adding key 5
          // twice returns false, then true, and leaves one entry.
          if(cache.Contains(identifier)) {
            cache.Remove(identifier);
            hasPreviousObj = true;
          }
        }
        cache.Add(identifier, value);
        return hasPreviousObj;
      }
    }

    // Called when obj are removed form database
    internal bool Remove(Type type, object identifier) {
      Hashtable cache = null;
      lock(caches.SyncRoot) {
        cache = caches[type] as Hashtable;

        if(cache != null) {
          // A null identifier yields false here, since Hashtable.Contains throws on null.
          if(identifier != null && cache.Contains(identifier))
          {
            cache.Remove(identifier);
            return true;
          }
        }
      }
      return false;
    }

    internal void ClearCache() {
      caches = new Hashtable();
    }

    internal void ClearCache(Type type) {
      if(caches.Contains(type)) {
        caches.Remove(type);
      }
    }

    internal bool ObjectExists(Type type, object identifier) {
      return (Get(type, identifier) != null);
    }

  }


}
