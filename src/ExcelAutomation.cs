/*
 * Drives the Excel application through COM late binding: every call is made by reflection on the
 * objects the application returns, so no interop assembly is needed. The constructor starts the
 * application only when its ProgID is registered, and leaves application null if it is missing or
 * fails to start. Open, Save, SaveAs, PrintOut and Close need IsRunning to be true. Workbooks
 * opened here are tracked, so Clear and Dispose can close them all without saving before the
 * application quits and its COM object is released.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace JalvoRia.VBReport
{
    /// <summary>
    /// 表計算アプリケーション (Excel.Application) を遅延バインディングで操作します。
    /// インストールされていないときはアプリケーションを起動せず、操作は何もしません。
    /// </summary>
    internal class ExcelAutomation : IDisposable
    {
        /// <summary>
        /// 進行状況の通知です。true を返すと処理を中止します。
        /// </summary>
        internal delegate bool AutomationProgressEventHandler(object sender, AutomationProgressEventArgs e);

        /// <summary>
        /// A handler returns true to ask for cancellation. With several subscribers, only the last
        /// handler's return value reaches Progress.
        /// </summary>
        internal event AutomationProgressEventHandler AutomationProgress;

        private object application;                                 // 未インストールのときは null
        private List<object> workbooks = new List<object>();        // 開いているブック

        internal ExcelAutomation()
        {
            if (!IsInstalled)
            {
                return;
            }
            try
            {
                // CreateObject starts a new instance by ProgID; the empty server name means the
                // local machine.
                application = Microsoft.VisualBasic.Interaction.CreateObject("Excel.Application", "");
                // Alerts are turned off so that save and close calls are not held up by
                // confirmation dialogs.
                Invoke(application, "DisplayAlerts", BindingFlags.SetProperty, false);
            }
            catch (Exception)
            {
                // Registered but not startable: treated as not installed.
                application = null;
            }
        }

        /// <summary>
        /// アプリケーションが登録されているかどうか (HKCR\Excel.Application)
        /// </summary>
        internal static bool IsInstalled
        {
            get
            {
                try
                {
                    // Only the presence of the class key is checked; a registry access error
                    // counts as not installed.
                    using (RegistryKey key = Registry.ClassesRoot.OpenSubKey("Excel.Application"))
                    {
                        return key != null;
                    }
                }
                catch
                {
                    return false;
                }
            }
        }

        internal bool IsRunning
        {
            get
            {
                return application != null;
            }
        }

        internal double Version()
        {
            if (application == null)
            {
                return 0;
            }
            // The Version property is a dotted string. Parsing with the invariant culture keeps
            // '.' as the decimal separator whatever the user's locale.
            return double.Parse((string)Invoke(application, "Version", BindingFlags.GetProperty), CultureInfo.InvariantCulture);
        }

        private static object Invoke(object target, string name, BindingFlags flags, params object[] args)
        {
            // Every automation call goes through here; errors from the COM call propagate to the
            // caller as exceptions.
            return target.GetType().InvokeMember(name, flags, null, target, args);
        }

        /// <summary>
        /// 進行状況を通知し、中止するかどうかを返します。
        /// </summary>
        internal bool Progress(ProgressType type, int count, int total)
        {
            // With no subscriber, Progress returns false, meaning continue, and no event args are
            // created.
            return AutomationProgress != null && AutomationProgress(this, new AutomationProgressEventArgs(type, count, total));
        }

        /// <summary>
        /// ブックを開き、全体を再計算します。
        /// </summary>
        internal object Open(string fileName)
        {
            object workbooksObject = Invoke(application, "Workbooks", BindingFlags.GetProperty);
            object workbook = Invoke(workbooksObject, "Open", BindingFlags.InvokeMethod, fileName);
            // The workbook is recorded before recalculation, so Clear still closes it if
            // CalculateFull throws.
            workbooks.Add(workbook);
            // CalculateFull recalculates every workbook open in the application, not only this
            // one.
            Invoke(application, "CalculateFull", BindingFlags.InvokeMethod);
            return workbook;
        }

        internal void Save(object workbook)
        {
            Invoke(workbook, "Save", BindingFlags.InvokeMethod);
        }

        /// <summary>
        /// 形式 (56 : xls  51 : xlsx) を指定して保存します。
        /// </summary>
        internal void SaveAs(object workbook, string fileName, int fileFormat)
        {
            Invoke(workbook, "SaveAs", BindingFlags.InvokeMethod, fileName, fileFormat);
        }

        internal void PrintOut(object workbook, int from, int to, int copies, string printerName)
        {
            // PrintOut takes positional arguments: From, To, Copies, Preview (false prints
            // directly) and ActivePrinter.
            Invoke(workbook, "PrintOut", BindingFlags.InvokeMethod, from, to, copies, false, printerName);
        }

        internal void Close(object workbook)
        {
            // Closing with false discards unsaved changes. The workbook leaves the list only after
            // Close returns.
            Invoke(workbook, "Close", BindingFlags.InvokeMethod, false);
            workbooks.Remove(workbook);
        }

        /// <summary>
        /// 開いているブックを保存せずに閉じます。
        /// </summary>
        internal void Clear()
        {
            while (workbooks.Count > 0)
            {
                // Close removes the entry, so index 0 is always the next workbook. If a Close
                // throws, the loop stops with that workbook still listed.
                Close(workbooks[0]);
            }
        }

        public void Dispose()
        {
            // After a first call application is null, so further calls return at once.
            if (application == null)
            {
                return;
            }
            Clear();
            Invoke(application, "Quit", BindingFlags.InvokeMethod);
            if (Marshal.IsComObject(application))
            {
                // Releasing the runtime callable wrapper drops the process's COM reference after
                // Quit, so the application process can exit.
                Marshal.ReleaseComObject(application);
            }
            application = null;
        }
    }
}
