internal sealed class FactoryHolder
{
	internal static FactoryHolder Instance;
}
