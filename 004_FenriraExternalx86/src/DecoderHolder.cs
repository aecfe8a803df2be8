internal sealed class DecoderHolder
{
	public static DecoderHolder Instance;
}
