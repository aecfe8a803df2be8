internal sealed class ResolverHolder
{
	public static ResolverHolder Instance;
}
