/*
 * Typed list of AxisHighlight items over CollectionBase. Every member casts to or from
 * AxisHighlight and forwards to the base's List, so duplicates are kept. The nested Enumerator
 * wraps the base enumerator, so foreach yields AxisHighlight values directly.
 */
using System;
using System.Collections;
using melretix.Drawing.Charts.Axes;

namespace melretix.Drawing.Charts.Axes.Collections
{
	public class AxisHighlightCollection : System.Collections.CollectionBase
	{

public AxisHighlightCollection()
{
}

public AxisHighlightCollection(AxisHighlight[] items)
{
	this.AddRange(items);
}

public AxisHighlightCollection(AxisHighlightCollection items)
{
	this.AddRange(items);
}

public virtual void AddRange(AxisHighlight[] items)
{
	foreach (AxisHighlight item in items)
	{
		this.List.Add(item);
	}
}

public virtual void AddRange(AxisHighlightCollection items)
{
	foreach (AxisHighlight item in items)
	{
		this.List.Add(item);
	}
}

public virtual void Add(AxisHighlight value)
{
	this.List.Add(value);
}

public virtual bool Contains(AxisHighlight value)
{
	return this.List.Contains(value);
}

public virtual int IndexOf(AxisHighlight value) 
{
	return this.List.IndexOf(value);
}

public virtual void Insert(int index, AxisHighlight value)
{
	this.List.Insert(index, value);
}

public virtual AxisHighlight this[int index]
{
	get
	{
		return (AxisHighlight) this.List[index];
	}
	set
	{
		this.List[index] = value;
	}
}

public virtual void Remove(AxisHighlight value)
{
	this.List.Remove(value);
}

/// <summary>
/// Hides CollectionBase.GetEnumerator, so foreach over this type, including
/// AddRange(AxisHighlightCollection), gets the typed Enumerator.
/// </summary>
public virtual Enumerator GetEnumerator()
{
	return new Enumerator(this);
}

public class Enumerator : System.Collections.IEnumerator
{
	private IEnumerator wrapped;

	public Enumerator(AxisHighlightCollection collection)
	{
		// The cast selects CollectionBase's own enumerator. Without it, this call would bind to
		// the typed GetEnumerator, which builds another Enumerator and would recurse without end.
		this.wrapped = ((System.Collections.CollectionBase)collection).GetEnumerator();
	}

	public AxisHighlight Current
	{
		get
		{
			return (AxisHighlight) (this.wrapped.Current);
		}
	}

	object IEnumerator.Current
	{
		get
		{
			return (AxisHighlight) (this.wrapped.Current);
		}
	}

	public bool MoveNext()
	{
		return this.wrapped.MoveNext();
	}

	public void Reset()
	{
		this.wrapped.Reset();
	}
}

	}
}
