/*
 * Loads a settings object of any reference type from an XML file in a folder under the
 * application's base directory, and falls back to defaults supplied by the caller. SetParameters
 * checks whether the file exists. If it does not, SetParameters writes the defaults there and
 * returns them. If it does, it deserializes the file and returns the defaults when reading fails.
 * Every read and write resolves its path through GetParametersFilePath, so both always target the
 * same file.
 */
using System;
using Owl.Walker.Core;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace Owl.Walker
{
	public class ParametersXML
	{
		/// <summary>
		/// パラメータの設定
		/// XMLファイル⇒初期値の順で優先する。
		/// </summary>
		/// <param name="parametersFileName">設定ファイル名</param>
		/// <param name="initialParameters">初期値</param>
		public static ParametersClass SetParameters<ParametersClass>(string parametersFileName, ParametersClass initialParameters) where ParametersClass : class
		{
			// The path is resolved the same way WriteParametersFile and ReadParametersFile resolve
			// it, so the existence check tests the file they use.
			string path = GetParametersFilePath(parametersFileName);
			ParametersClass parameters = null;

			// On a first run the defaults are saved so a later start finds a file; parameters
			// stays null here, so the defaults are what gets returned.
			if (!File.Exists(path))
			{
				// ファイルが存在しない場合
				WriteParametersFile<ParametersClass>(parametersFileName, initialParameters);
			}
			else
			{
				parameters = ReadParametersFile<ParametersClass>(parametersFileName);
			}

			// A null from ReadParametersFile (any read or parse failure) falls through to the
			// defaults; the result is null only when both are null.
			if (parameters != null)
			{
				return parameters;
			}

			if (initialParameters != null)
			{
				return initialParameters;
			}

			return null;
		}

		/// <summary>
		/// Parametersファイルへ書き込みを行う処理
		/// </summary>
		/// <param name="parametersFileName">設定ファイル名</param>
		/// <param name="parameters">設定クラス</param>
		public static void WriteParametersFile<ParametersClass>(string parametersFileName, ParametersClass parameters) where ParametersClass : class
		{
			var path = GetParametersFilePath(parametersFileName);
			// Creates the organization folder if it is missing, so the StreamWriter below does not
			// fail on a fresh install.
			Directory.CreateDirectory(Path.GetDirectoryName(path));

			// 新しいXmlSerializerクラスを作成
			var serializer = new XmlSerializer(typeof(ParametersClass));

			// 書き込むファイルを開く（UTF-8 BOM無し）
			var sw = new StreamWriter(path);

			// シリアル化し、XML ファイルに保存する
			serializer.Serialize(sw, parameters);

			// ファイルを閉じる
			sw.Close();
		}

		/// <summary>
		/// ParametersXMLファイルを開く
		/// 開けなかった場合はnullを返します
		/// </summary>
		/// <param name="parametersFileName">設定ファイル名</param>
		public static ParametersClass ReadParametersFile<ParametersClass>(string parametersFileName) where ParametersClass : class
		{
			ParametersClass parameters;

			// Any exception, such as a missing file, an unreadable file or XML that does not match
			// ParametersClass, is swallowed and becomes null.
			try
			{
				var path = GetParametersFilePath(parametersFileName);

				// 新しいXmlSerializerクラスを作成
				var serializer = new XmlSerializer(typeof(ParametersClass));

				// 読み込むファイルを開く
				var sr = new StreamReader(path);

				// XMLファイルから読み込み、デシリアライズする
				parameters = (ParametersClass)serializer.Deserialize(sr);

				// ファイルを閉じる
				sr.Close();
			}
			catch
			{
				parameters = null;
			}

			return parameters;
		}

		/// <summary>
		/// パラメータクラスの設定項目 (プロパティ) の一覧を取得する
		/// </summary>
		/// <param name="parameters">設定クラス</param>
		public static System.Reflection.PropertyInfo[] GetNumParameters<ParametersClass>(ParametersClass parameters) where ParametersClass : class
		{
			// Uses the type argument, not the instance's runtime type, so a subclass passed as its
			// base type yields only the base type's public properties.
			return typeof(ParametersClass).GetProperties();
		}

		/// <summary>
		/// パラメータファイル群のパスを取得する
		/// </summary>
		/// <returns>パラメータファイルのパス</returns>
		private static string GetParametersFilePath(string fileName)
		{
			var dirpath = AppDomain.CurrentDomain.BaseDirectory;
			// Example: with base directory D and file name "p.xml", the path is D, then the
			// Constants.OrganizationName folder, then "p.xml".
			var path = Path.Combine(dirpath, Constants.OrganizationName, fileName);

			return path;
		}

	}


}
