/*
 * Holds a previous and a new value of one type, set separately; Clear returns both to default.
 */
using UnityEngine;

public class Exchange<T>
{
	public Exchange(){}

	public T Previous
	{
		get;
		private set;
	}

	public T New
	{
		get;
		private set;
	}

	public void SetPrevious(T _previous)
	{
		this.Previous = _previous;
	}

	public void SetNew(T _new)
	{
		this.New = _new;
	}

	public void Clear()
	{
		this.Previous = default(T);
		this.New = default(T);
	}
}
