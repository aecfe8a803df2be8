internal sealed class LexerHolder
{
	public static LexerHolder Instance;
}
