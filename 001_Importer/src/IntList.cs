/*
 * An int list that grows on demand, starting with 16 slots and doubling its array whenever it is
 * full.
 */
using System;

internal sealed class IntList
{
	private int[] items;

	private int count;

	public int GetCount()
	{
		return this.count;
	}

	public int GetAt(int index)
	{
		return this.items[index];
	}

	public IntList()
	{
		this.items = new int[16];
	}

	/// <summary>
	/// Returns the index the value was stored at, which is the count before adding.
	/// </summary>
	public int Add(int value)
	{
		if (this.count == this.items.Length)
		{
			int[] destinationArray = new int[this.count * 2];
			Array.Copy(this.items, 0, destinationArray, 0, this.count);
			this.items = destinationArray;
		}
		this.items[this.count] = value;
		int result = this.count;
		this.count = result + 1;
		return result;
	}

	public int[] ToArray()
	{
		int[] array = new int[this.count];
		Array.Copy(this.items, 0, array, 0, this.count);
		return array;
	}
}
