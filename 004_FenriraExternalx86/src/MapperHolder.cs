internal sealed class MapperHolder
{
	internal static MapperHolder Instance;
}
