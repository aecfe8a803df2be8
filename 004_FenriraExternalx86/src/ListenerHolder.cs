internal sealed class ListenerHolder
{
	public static ListenerHolder Instance;
}
