internal sealed class QueueHolder
{
	internal static QueueHolder Instance;
}
