internal sealed class BinderHolder
{
	internal static BinderHolder Instance;
}
