using System;
using System.Windows.Forms;

namespace CycloidalPractice
{
    public static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or the call throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += (sender, e) => MessageBox.Show(e.Exception.Message);
            Application.Run(CreateForm(args.Length > 0 ? args[0] : ""));
        }

        // the window that a start word opens; no word opens the cam window
        public static Form CreateForm(string word)
        {
            switch (word)
            {
                case "involute": return new involutegears.Form1();
                case "model": return new MAModel.MAModelForm();
                case "profiles": return new finalproject.MainForm();
                case "vectors": return new VectorDiagramsV2.MainForm();
                default: return new Form1();
            }
        }
    }
}
