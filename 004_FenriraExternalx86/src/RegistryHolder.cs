internal sealed class RegistryHolder
{
	public static RegistryHolder Instance;
}
