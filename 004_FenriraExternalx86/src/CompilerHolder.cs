internal sealed class CompilerHolder
{
	public static CompilerHolder Instance;
}
