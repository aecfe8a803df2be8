internal sealed class FormatterHolder
{
	public static FormatterHolder Instance;
}
