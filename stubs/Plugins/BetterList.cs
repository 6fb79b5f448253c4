// Stand-in for NGUI: BetterList<T>, a growable list.
using System.Collections.Generic;

public class BetterList<T>
{
    readonly List<T> items = new List<T>();

    public void Add(T item) { items.Add(item); }

    public void Clear() { items.Clear(); }

    public T[] ToArray() { return items.ToArray(); }
}
