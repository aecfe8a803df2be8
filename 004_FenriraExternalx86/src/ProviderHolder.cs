internal sealed class ProviderHolder
{
	public static ProviderHolder Instance;
}
