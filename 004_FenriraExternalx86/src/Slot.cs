internal struct Slot
{
	public int Id;

	public object Payload;
}
