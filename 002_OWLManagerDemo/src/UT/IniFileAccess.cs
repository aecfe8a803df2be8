using System.Runtime.InteropServices;
using System.Text;

namespace OWLManager.UT
{
    /// <summary>
    /// Ini File 操作クラス
    /// </summary>
    public class IniFileAccess
    {
        /// <summary>
        /// Ini File のパス
        /// </summary>
        string inipath = string.Empty;

        /// <summary>
        /// デフォルトのバッファサイズ
        /// </summary>
        static int bufferSize = ResourceTables.GetInt(105);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IniFileAccess(string iniFilePath)
        {
            // Ini File のパスを取得
            this.inipath = iniFilePath;
        }

        #region IniFileAccess meonber Members

        /// <summary>
        /// [] の中の設定値 inipath の theKey に対応する、値の設定と取得
        /// </summary>
        public string this[string section, string key]
        {
            // A missing key and a key with an empty value both read back as an empty string.
            get
            {
                // バッファとして使用できる StringBuilder 型を生成
                StringBuilder temp = new StringBuilder(bufferSize);
                // Values longer than bufferSize minus one characters come back truncated. The
                // returned length is ignored, so a truncated value cannot be told from a complete
                // one.
                GetPrivateProfileString(section, key, string.Empty, temp, temp.Capacity, this.inipath);

                // 書き込んだ文字列を返す
                return temp.ToString();
            }
            // Assigning null deletes the key from the section.
            set
            {
                // 指定した inipath の theKey に対応する、値を書き込みます
                WritePrivateProfileString(section, key, value, this.inipath);
                // Passing null for section, key and value makes Windows flush its cached copy of
                // the file, so the write just made reaches the disk before the setter returns.
                // Removing this call can leave the change only in the cache.
                WritePrivateProfileString(null, null, null, this.inipath);
            }
        }

        /// <summary>
        /// [] の中の設定値 inipath の theKey に対応する、データを取得する。取得
        /// </summary>
        /// <param name="section">情報を取得したいセクション（[] で囲まれた部分）</param>
        /// <param name="key">取得したいデータ（[] で囲まれた部分の , で区切られたデータ）</param>
        /// <param name="defaultvalue">key 所定の情報がなかった場合に取得される値</param>
        /// <returns>取得した key 情報</returns>
        /// <remarks>
        /// このメソッドは、kernel32.dll の GetPrivateProfileString をラップしている。
        /// </remarks>
        public string GetValue(string section, string key, string defaultvalue)
        {
            // バッファとして使用できる StringBuilder 型を生成
            StringBuilder temp = new StringBuilder(bufferSize);
            // When the key or the file is missing, defaultvalue is copied into the buffer. A null
            // default yields an empty string. The same truncation limit applies as in the indexer.
            GetPrivateProfileString(section, key, defaultvalue, temp, temp.Capacity, this.inipath);

            // 取得したデータを返す
            return temp.ToString();
        }

        #endregion

        /// <summary>
        /// [] の設定内容 lpApplicationName の lpKeyName に対応する設定情報を取得する
        /// </summary>
        /// <param name="lpApplicationName">情報を取得したいセクション（[] で囲まれた部分）</param>
        /// <param name="lpKeyName">取得したいデータ（[] で囲まれた部分の , で区切られたデータ）</param>
        /// <param name="lpDefault">key 所定の情報がなかった場合に取得される値</param>
        /// <param name="lpReturnedString">セクション lpApplication から lpKeyName に対する lpDefault 以外の値を取得する（lpKeyNameが見つからない場合、lpDefaultの値が取得され，lpDefaultがNULLならば，「""」が設定される．）</param>
        /// <param name="nSize">lpReturnedString のサイズ</param>
        /// <param name="lpFileName">ini ファイルのパス</param>
        /// <returns>取得した値の長さ（文字列の終端である NULL は含まない）</returns>
        /// <remarks>
        /// WIN API GetPrivateProfielString のラップ。
        /// 絶対パスのファイル名を指定する。
        /// 各行のキーの値を取得し、[] のセクション単位でセクションと key を渡し、lpReturnedString にキーに対する値を返す。
        ///  </remarks>
        [DllImport("kernel32.dll")]
        private static extern int GetPrivateProfileString(string lpApplicationName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, int nSize, string lpFileName);

        /// <summary>
        /// [] セクションの lpKeyName に対し、pValue で lpKeyName = pValue にして１行追加する
        /// </summary>
        /// <param name="lpApplicationName">情報を設定しようとしているセクションの名前を示す文字列へのポインタ</param>
        /// <param name="lpKeyName">情報を設定するキーの名前を含む NULL で終わる文字列へのポインタ。指定したキー名が値と共に存在しない場合は、関数はセクションにそのキー名と値を指定した行を追加する</param>
        /// <param name="lpString">指定したキーの値を含む NULL で終わる文字列へのポインタ。NULL を指定した場合、指定したセクションから指定したキーの値が削除される</param>
        /// <param name="lpFileName">初期化ファイル名の指定</param>
        /// <remarks>
        /// ※INI ファイルのセクションに指定できるキーは一意であり、ある特定のキー名を指定するのは、１つのキーとなる
        ///  </remarks>
        [DllImport("kernel32.dll")]
        private static extern int WritePrivateProfileString(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);
    }
}
