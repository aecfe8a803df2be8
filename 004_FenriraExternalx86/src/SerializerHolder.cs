internal sealed class SerializerHolder
{
	internal static SerializerHolder Instance;
}
