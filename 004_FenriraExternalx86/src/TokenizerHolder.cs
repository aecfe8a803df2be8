internal sealed class TokenizerHolder
{
	internal static TokenizerHolder Instance;
}
