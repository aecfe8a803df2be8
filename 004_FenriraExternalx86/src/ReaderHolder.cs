internal sealed class ReaderHolder
{
	public static ReaderHolder Instance;
}
