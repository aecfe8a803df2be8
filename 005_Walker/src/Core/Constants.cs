namespace Owl.Walker.Core
{
	public static class Constants
	{
		/// <summary>
		/// パラメータファイル群を置くフォルダ名 (実行ファイルのフォルダの下)
		/// </summary>
		public const string OrganizationName = "OWL";
	}
}
