// Stand-in for OWL's point-cloud viewer (OWL Manager's setting ViewerExePath), another program that is not in this
// project. It only shows the file or folder and the arguments the Manager asked it to open.
using System;
using System.IO;
using System.Windows.Forms;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        string target = args.Length > 0 ? args[0] : "";
        string state = File.Exists(target) ? "ファイル" : Directory.Exists(target) ? "フォルダ" : "見つかりません";
        MessageBox.Show("点群ビューア（代替）\n\n開く: " + target + "（" + state + "）\n引数: " + string.Join(" ", args),
            "OWLPCLViewer");
    }
}
