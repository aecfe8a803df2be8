using System;
using System.IO;

namespace OWLManager
{
    /// <summary>
    /// アプリケーションのフォルダ
    /// </summary>
    public static class AppPaths
    {
        /// <summary>
        /// データフォルダ（ユーザーごとの環境ファイル等の置き場所）のパスを返す。
        /// </summary>
        public static string GetDataFolderPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "OWLManager");
        }
    }
}
