internal sealed class FilterHolder
{
	public static FilterHolder Instance;
}
