internal sealed class ScannerHolder
{
	internal static ScannerHolder Instance;
}
