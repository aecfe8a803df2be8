internal sealed class EmitterHolder
{
	public static EmitterHolder Instance;
}
