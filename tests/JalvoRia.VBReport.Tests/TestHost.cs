using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;

namespace JalvoRia.VBReport.Tests
{
    /// <summary>
    /// What every test shares: a temporary folder, the registry copy that makes the spreadsheet
    /// stand-in installed (MONO_REGISTRY_PATH, read by Mono at its first registry access), the
    /// stand-in's log, and the folder where the CUPS PDF printer puts its jobs.
    /// </summary>
    internal static class Env
    {
        internal static readonly string Root;
        internal static readonly string Temp;
        internal static readonly string Registry;
        internal static readonly string ExcelLog;
        internal static readonly string PrintOut = Environment.GetEnvironmentVariable("PRINT_OUT") ?? "/tmp/vbreport-print";
        private static int count;

        static Env()
        {
            Root = Path.GetDirectoryName(typeof(Env).Assembly.Location);
            while (!Directory.Exists(Path.Combine(Root, "stubs")))
            {
                Root = Path.GetDirectoryName(Root);
            }
            Temp = Path.Combine(Path.GetTempPath(), "vbreport-tests-" + Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(Temp);
            Registry = Path.Combine(Temp, "registry");
            CopyFolder(Path.Combine(Root, "stubs", "registry"), Registry);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Registry);
            ExcelLog = Path.Combine(Temp, "excel-stub.log");
            Environment.SetEnvironmentVariable("EXCEL_STUB_LOG", ExcelLog);
        }

        private static void CopyFolder(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
            {
                File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            }
            foreach (string d in Directory.GetDirectories(from))
            {
                CopyFolder(d, Path.Combine(to, Path.GetFileName(d)));
            }
        }

        internal static string NewFile(string ext)
        {
            return Path.Combine(Temp, "f" + Interlocked.Increment(ref count) + ext);
        }

        /// <summary>
        /// Runs a command and returns what it printed.
        /// </summary>
        internal static string Run(string file, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        /// <summary>
        /// Hides the spreadsheet application's registration while the action runs.
        /// </summary>
        internal static void WithoutExcel(Action action)
        {
            string key = Path.Combine(Registry, "ClassesRoot", "excel.application");
            Directory.Move(key, key + ".off");
            try
            {
                action();
            }
            finally
            {
                Directory.Move(key + ".off", key);
            }
        }

        internal static string[] ExcelLogLines()
        {
            return File.Exists(ExcelLog) ? File.ReadAllLines(ExcelLog) : new string[0];
        }
    }

    /// <summary>
    /// CUPS PDF printer jobs: ids before and after a print, and what CUPS holds of each job.
    /// </summary>
    internal static class Jobs
    {
        internal static List<int> All()
        {
            return Env.Run("lpstat", "-W all -o PDF").Split('\n').Select(l => l.Split(' ')[0]).Where(w => w.StartsWith("PDF-"))
                .Select(w => int.Parse(w.Substring(4))).OrderBy(i => i).ToList();
        }

        /// <summary>
        /// Waits until CUPS has finished every job, then returns the jobs not in before.
        /// </summary>
        internal static List<int> NewSince(List<int> before)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (Env.Run("lpstat", "-o PDF").Trim().Length != 0 && sw.ElapsedMilliseconds < 60000)
            {
                Thread.Sleep(200);
            }
            Thread.Sleep(300);
            return All().Except(before).ToList();
        }

        internal static int Copies(int job)
        {
            string test = Path.Combine(Env.Temp, "job.test");
            File.WriteAllText(test, "{ OPERATION Get-Job-Attributes GROUP operation-attributes-tag ATTR charset attributes-charset utf-8 "
                + "ATTR naturalLanguage attributes-natural-language en ATTR uri printer-uri $uri ATTR integer job-id $job_id "
                + "ATTR name requesting-user-name root DISPLAY copies }");
            string output = Env.Run("ipptool", "-t -d job_id=" + job + " ipp://localhost/printers/PDF " + test);
            return int.Parse(output.Split('\n').First(l => l.Contains("copies (integer)")).Split('=')[1].Trim());
        }

        /// <summary>
        /// The PDF file cups-pdf wrote for a job, and its page sizes in points.
        /// </summary>
        internal static string Pdf(int job)
        {
            return Directory.GetFiles(Env.PrintOut, "*job_" + job + ".pdf").Single();
        }

        internal static List<string> PageSizes(string pdf)
        {
            return Env.Run("pdfinfo", "-f 1 -l 99 " + pdf).Split('\n').Where(l => l.StartsWith("Page") && l.Contains(" size:"))
                .Select(l => l.Split(':')[1].Trim().Split(' ')[0] + "x" + l.Split(':')[1].Trim().Split(' ')[2]).ToList();
        }
    }

    /// <summary>
    /// Workbooks the tests open, made with NPOI.
    /// </summary>
    internal static class Books
    {
        /// <summary>
        /// Sheet "売上" (A4 portrait): a merged title, a bordered header and `rows` numbered rows
        /// with a formula column, two pages for 90 rows. Sheet "集計" (A4 landscape, 80 %): 10 rows
        /// of 12 numbers, one page.
        /// </summary>
        internal static string Sales(int rows = 90, string ext = ".xlsx")
        {
            IWorkbook wb = ext == ".xls" ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            ISheet s = wb.CreateSheet("売上");
            s.PrintSetup.PaperSize = 9;
            ICellStyle head = wb.CreateCellStyle();
            head.BorderBottom = head.BorderTop = head.BorderLeft = head.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            ICellStyle num = wb.CreateCellStyle();
            num.DataFormat = wb.CreateDataFormat().GetFormat("#,##0");
            s.CreateRow(0).CreateCell(0).SetCellValue("売上明細書");
            s.AddMergedRegion(new CellRangeAddress(0, 0, 0, 3));
            IRow hr = s.CreateRow(1);
            string[] titles = { "番号", "品名", "数量", "金額" };
            for (int i = 0; i < 4; i++)
            {
                hr.CreateCell(i).SetCellValue(titles[i]);
                hr.GetCell(i).CellStyle = head;
            }
            for (int r = 0; r < rows; r++)
            {
                IRow row = s.CreateRow(2 + r);
                row.CreateCell(0).SetCellValue(r + 1);
                row.CreateCell(1).SetCellValue("商品" + r);
                row.CreateCell(2).SetCellValue(r % 7 + 1);
                row.CreateCell(3).SetCellFormula("C" + (3 + r) + "*1500");
                row.GetCell(3).CellStyle = num;
            }
            ISheet t = wb.CreateSheet("集計");
            t.PrintSetup.PaperSize = 9;
            t.PrintSetup.Landscape = true;
            t.PrintSetup.Scale = 80;
            for (int r = 0; r < 10; r++)
            {
                IRow row = t.CreateRow(r);
                for (int c = 0; c < 12; c++)
                {
                    row.CreateCell(c).SetCellValue(r * 100 + c);
                }
            }
            return Save(wb, ext);
        }

        /// <summary>
        /// One A4 portrait sheet of `rows` rows 20 pt high and `columns` columns 100 pt wide
        /// (printable area 487 x 734 pt with the default margins), changed by `change`.
        /// </summary>
        internal static string Grid(int rows, int columns, Action<IWorkbook, ISheet> change = null)
        {
            IWorkbook wb = new XSSFWorkbook();
            ISheet s = wb.CreateSheet("表");
            s.PrintSetup.PaperSize = 9;
            s.SetMargin(MarginType.LeftMargin, 0.75);
            s.SetMargin(MarginType.RightMargin, 0.75);
            s.SetMargin(MarginType.TopMargin, 0.75);
            s.SetMargin(MarginType.BottomMargin, 0.75);
            for (int c = 0; c < columns; c++)
            {
                // 100 pt = 133.3 px at 96 dpi; NPOI counts 7 px a character, 256 units each.
                s.SetColumnWidth(c, (int)(100 / 0.75 / 7 * 256));
            }
            for (int r = 0; r < rows; r++)
            {
                IRow row = s.CreateRow(r);
                row.HeightInPoints = 20;
                for (int c = 0; c < columns; c++)
                {
                    row.CreateCell(c).SetCellValue(r + "-" + c);
                }
            }
            if (change != null)
            {
                change(wb, s);
            }
            return Save(wb, ".xlsx");
        }

        internal static string Save(IWorkbook wb, string ext)
        {
            string path = Env.NewFile(ext);
            using (FileStream fs = File.Create(path))
            {
                wb.Write(fs, false);
            }
            return path;
        }

        internal static IWorkbook Open(string path)
        {
            using (FileStream fs = File.OpenRead(path))
            {
                return WorkbookFactory.Create(fs);
            }
        }
    }

    /// <summary>
    /// A shown form with a ViewerControl docked in it, as the example program has it, with the
    /// viewer's Error and Progress events recorded.
    /// </summary>
    internal class Host : IDisposable
    {
        internal readonly Form Form = new Form();
        internal readonly ViewerControl Viewer = new ViewerControl();
        internal readonly List<ErrorNo> Errors = new List<ErrorNo>();
        internal readonly List<string> Progress = new List<string>();
        internal Func<ReportProgressEventArgs, bool> StopWhen = e => false;

        internal Host(string book = null)
        {
            Form.Size = new Size(800, 600);
            Viewer.Dock = DockStyle.Fill;
            Form.Controls.Add(Viewer);
            Viewer.Error += (s, e) => Errors.Add(e.ErrorNo);
            Viewer.ShowProgressDialog = false;
            Viewer.Progress += (s, e) =>
            {
                Progress.Add(e.Type + " " + e.Count + "/" + e.Total);
                e.Stop = StopWhen(e);
            };
            Form.Show();
            if (book != null)
            {
                Show(new Document(book));
            }
        }

        /// <summary>
        /// Hands the document to the viewer and lets it lay out and show the first page.
        /// </summary>
        internal Document Show(Document document)
        {
            Viewer.Document = document;
            int pages = Viewer.PageCount;
            Pump(() => Item("toolStripTotalPageLabel").Text == " / " + pages && Item("toolStripStatusLabelPaperName").Text.Length > 0);
            return document;
        }

        internal void Pump(Func<bool> until, int milliseconds = 10000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!until() && sw.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            Application.DoEvents();
        }

        internal ToolStripItem Item(string name)
        {
            foreach (ToolStrip strip in new[] { "toolStrip", "statusStrip" }.Select(n => (ToolStrip)Viewer.Controls.Find(n, true)[0]))
            {
                foreach (ToolStripItem item in strip.Items)
                {
                    if (item.Name == name)
                    {
                        return item;
                    }
                    ToolStripDropDownItem menu = item as ToolStripDropDownItem;
                    if (menu != null && menu.DropDownItems.ContainsKey(name))
                    {
                        return menu.DropDownItems[name];
                    }
                }
            }
            throw new ArgumentException(name);
        }

        internal Control Preview
        {
            get
            {
                return Viewer.Controls.Find("previewControl", true)[0];
            }
        }

        /// <summary>
        /// Presses keys on the preview as the keyboard would.
        /// </summary>
        internal void Press(Keys keys)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Preview, new object[] { new KeyEventArgs(keys) });
            Application.DoEvents();
        }

        /// <summary>
        /// The preview pane as it paints now.
        /// </summary>
        internal Bitmap Snapshot()
        {
            Control preview = Preview;
            Bitmap bitmap = new Bitmap(preview.Width, preview.Height);
            preview.DrawToBitmap(bitmap, new Rectangle(0, 0, preview.Width, preview.Height));
            return bitmap;
        }

        /// <summary>
        /// Runs the action while a timer answers each dialog it opens, once, from the dialog's own
        /// message loop, as a person would click in it.
        /// </summary>
        internal void WithDialogs(Action action, Action<Form> answer)
        {
            HashSet<Form> answered = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f != Form && f.Visible && answered.Add(f))
                    {
                        f.BeginInvoke(new Action(() => answer(f)));
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
        }

        internal static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                {
                    yield return d;
                }
            }
        }

        /// <summary>
        /// The dialog's control of that name, or its button of that text.
        /// </summary>
        internal static T Find<T>(Form form, string name) where T : Control
        {
            return All(form).OfType<T>().First(c => c.Name == name || c.Text == name);
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
            Application.DoEvents();
        }
    }
}
