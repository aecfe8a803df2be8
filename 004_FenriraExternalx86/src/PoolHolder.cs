internal sealed class PoolHolder
{
	internal static PoolHolder Instance;
}
