internal sealed class ConverterHolder
{
	public static ConverterHolder Instance;
}
