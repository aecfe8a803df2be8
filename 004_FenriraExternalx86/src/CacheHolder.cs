internal sealed class CacheHolder
{
	internal static CacheHolder Instance;
}
