internal sealed class IntList2
{
	private int[] items;

	private int count;

	public int GetCount()
	{
		return this.count;
	}

	public int GetItem(int index)
	{
		return this.items[index];
	}

	public IntList2()
	{
		this.items = new int[16];
	}

	public int Add(int value)
	{
		bool flag = this.count == this.items.Length;
		if (flag)
		{
			int[] grown = new int[this.count * 2];
			System.Array.Copy(this.items, 0, grown, 0, this.count);
			this.items = grown;
		}
		this.items[this.count] = value;
		return this.count++;
	}

	public int[] ToArray()
	{
		int[] array = new int[this.count];
		System.Array.Copy(this.items, 0, array, 0, this.count);
		return array;
	}
}
