internal sealed class ValidatorHolder
{
	internal static ValidatorHolder Instance;
}
