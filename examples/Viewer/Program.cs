/*
 * Opens a window filled by a docked ViewerControl and titled with the first command-line argument.
 * That argument is the workbook path given to a new Document.
 */
using System;
using System.Windows.Forms;
using JalvoRia.VBReport;

namespace Viewer
{
    /// <summary>
    /// ViewerControl をフォームいっぱいに置き、コマンドラインの Excel ブックを表示します。
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Form form = new Form();
            form.Text = "帳票ビューア - " + args[0];
            form.Size = new System.Drawing.Size(900, 700);
            ViewerControl viewer = new ViewerControl();
            viewer.Dock = DockStyle.Fill;
            form.Controls.Add(viewer);
            // The Document is created in the Load handler, so the workbook is read when the form
            // first loads inside Application.Run, not before the window exists.
            form.Load += delegate { viewer.Document = new Document(args[0]); };
            Application.Run(form);
        }
    }
}
