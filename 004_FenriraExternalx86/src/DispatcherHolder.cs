internal sealed class DispatcherHolder
{
	public static DispatcherHolder Instance;
}
