internal sealed class EncoderHolder
{
	public static EncoderHolder Instance;
}
