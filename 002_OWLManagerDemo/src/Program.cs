using System;
using System.Windows.Forms;
using System.Threading;

using OWLManager;
using OWLManager.UT; using static OWLManager.UT.RoleManager;


static class Program
{
    /// <summary>
    ///  多重起動防止のため保持するmutexオブジェクト
    /// </summary>
    static Mutex mutex;

    /// <summary>
    /// はじめに実行される処理
    /// </summary>
    [STAThread]
    static void Main()
    {
#if DEBUG
        FeatureValue featureValue = FeatureValue.CanRead_CanWrite;

#else
        FeatureValue featureValue = FeatureValue.CanRead;

#endif

        // 機能設定ファイルのチェック
        if (RoleManager.RoleManagerInfo.GetInstance().OptionDefine == null)
        {
            MessageBox.Show("機能設定ファイルが読み込めません。", "OWL Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            // 強制終了
            return;
        }

        try
        {
            // 多重起動操作を呼ぶ時には、
            // 必ず「System.Windows.Forms.Application.EnableVisualStyles();」実行の前に呼び込む。
            // 多重起動チェック
            bool ret = false;
            mutex = new Mutex(true, System.Windows.Forms.Application.ProductName, out ret);
            if (!ret)
            {
                // アプリケーションの多重起動を許可しない
                MessageBox.Show("多重起動は禁止されています。", "OWL Manager", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // アプリケーション終了は、ApplicationクラスのExitメソッドを呼ぶように製作する。
            // ApplicationのExit内部（内部では、OnExitメソッド。ダイアログ表示などの処理はFormClosingなどで行わないこと。
            // リソースの破棄などの処理を行う。
            mutex.ReleaseMutex();

            // WindowsXP以降はWinform.Applicationのvisualstyleを適用しない限り、クラシックスタイルでの表示となる。
            // このメソッドを呼ぶ前には、OwlException_Handlingで、文言対応表を作成し、バインディングしておくこと。
            System.Windows.Forms.Application.EnableVisualStyles();
            // 例外ハンドラ
            OwlMessaging.OwlExceptionHandler.GetInstance().ExecExceptionHandler(System.Threading.Thread.CurrentThread);
            ////メインフォーム表示
            Application.Run(new MainWindow(featureValue));

        }
        catch (Exception ex)
        {
            MessageBox.Show("予期しない内部エラーが発生しました。\n" + ex.Message, "OWL Manager", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

    }
}
