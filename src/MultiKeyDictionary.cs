/*
 * A two-level dictionary: the outer key picks an inner dictionary, which is keyed by the second
 * key.
 */
using UnityEngine;
using System.Collections.Generic;

public class MultiKeyDictionary<T1, T2, T3> : Dictionary<T1, Dictionary<T2, T3>>
{
    /// <summary>
    /// Hides the base indexer, so reading a missing outer key adds an empty inner dictionary rather
    /// than throwing.
    /// </summary>
    public new Dictionary<T2, T3> this[T1 key]
    {
        get
        {
            // If key doesn't exist, we dynamically create new Dictionary object
             if (!this.ContainsKey(key)) this.Add(key, new Dictionary<T2, T3>());
            Dictionary<T2, T3> res;
            this.TryGetValue(key, out res);
            return res;
        }
    }
    /// <summary>
    /// Returns false for an absent outer key without adding an entry, unlike the indexer.
    /// </summary>
    public bool ContainsKey(T1 key1, T2 key2)
    {
        Dictionary<T2, T3> res;
        this.TryGetValue(key1, out res);
        if (res == null) return false;
        return res.ContainsKey(key2);
    }
}
