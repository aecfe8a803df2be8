using System;

sealed class IntList
{
	int[] items;
	int count;
	public int GetCount()
	{
		return count;
	}
	public int GetAt(int index)
	{
		return items[index];
	}
	public IntList()
	{
		this.items = new int[16];
	}
	public int Add(int value)
	{
		if (this.count == this.items.Length)
		{
			// Doubling keeps Add amortized constant: capacity goes 16, 32, 64.
			int[] grown = new int[this.count * 2];
			Array.Copy(this.items, 0, grown, 0, this.count);
			this.items = grown;
		}
		this.items[this.count] = value;
		// Returns the slot index just written, then advances count.
		return this.count++;
	}
	public int[] ToArray()
	{
		int[] result = new int[this.count];
		Array.Copy(this.items, 0, result, 0, this.count);
		return result;
	}
}
