internal sealed class LoaderHolder
{
	internal static LoaderHolder Instance;
}
