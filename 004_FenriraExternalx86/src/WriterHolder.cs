internal sealed class WriterHolder
{
	public static WriterHolder Instance;
}
