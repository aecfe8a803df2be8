internal sealed class ParserHolder
{
	public static ParserHolder Instance;
}
