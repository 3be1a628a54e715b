/*
 * Drives a spreadsheet application through ExcelAutomation to recalculate, save, convert and print
 * the document's reports. Callers set Document, AllPage and PrinterName and call
 * InitExcelAutomation first; every save or print method returns ExcelNotInstall when no running
 * automation exists. Per-report work files come from WorkFile, which has the document write a
 * report only if its ReportInfo is not yet saved. Each finished save or printed page is passed to
 * Progress, and a true return becomes a cancel code. CloseExcelAutomation ends a run and keeps the
 * automation object alive only in Realtime mode.
 */
using System;
using System.IO;

namespace JalvoRia.VBReport
{
    /// <summary>
    /// ドキュメントの帳票を表計算アプリケーションで再計算、保存、印刷します (Document.Automation)。
    /// </summary>
    internal class ReportAutomation
    {
        /// <summary>
        /// Shared by every operation; null until InitExcelAutomation or the setter supplies one,
        /// and set back to null by CloseExcelAutomation in Batch mode or when no document is set.
        /// </summary>
        private ExcelAutomation excelAutomation;
        private Document document;
        /// <summary>
        /// Count of continuous pages over all reports; PrintOutExecute stops numbering once it
        /// reaches this value.
        /// </summary>
        private int allPage;
        private string printerName = "";

        internal ExcelAutomation ExcelAutomation
        {
            get
            {
                return excelAutomation;
            }
            set
            {
                excelAutomation = value;
            }
        }

        internal Document Document
        {
            set
            {
                document = value;
            }
        }

        internal int AllPage
        {
            set
            {
                allPage = value;
            }
        }

        internal string PrinterName
        {
            set
            {
                printerName = value;
            }
        }

        /// <summary>
        /// HKCR\Excel.Application のバージョン。登録がなければ 0
        /// </summary>
        internal static int GetExcelAppVersion()
        {
            return ViewerControl.GetExcelAppVersion();
        }

        internal void InitExcelAutomation()
        {
            if (excelAutomation == null)
            {
                // Creates the automation only once, so a Realtime run reuses the running
                // application for each report.
                excelAutomation = new ExcelAutomation();
            }
        }

        /// <summary>
        /// 開いているブックを閉じます。Batch モードではアプリケーションを手放し、Realtime モードでは
        /// 次の帳票のために起動したままにします。
        /// </summary>
        internal void CloseExcelAutomation()
        {
            // Clear runs in both modes, so no workbook stays open even when the application is
            // kept.
            Clear();
            if (document == null || document.ReportMode == ReportMode.Batch)
            {
                excelAutomation = null;
            }
        }

        internal void Clear()
        {
            if (excelAutomation != null)
            {
                excelAutomation.Clear();
            }
        }

        /// <summary>
        /// ファイルを開いて再計算し、保存します。
        /// </summary>
        internal ErrorNo Save(string fileName)
        {
            if (excelAutomation == null || !excelAutomation.IsRunning)
            {
                return ErrorNo.ExcelNotInstall;
            }
            try
            {
                object workbook = excelAutomation.Open(fileName);
                excelAutomation.Save(workbook);
                excelAutomation.Close(workbook);
            }
            catch (Exception)
            {
                return ErrorNo.WriteFileError;
            }
            // Reports one of one saves done; a true return means the user stopped, so the result
            // is UserCancel although the file is already written.
            return excelAutomation.Progress(ProgressType.Save, 1, 1) ? ErrorNo.UserCancel : ErrorNo.NoError;
        }

        /// <summary>
        /// 帳票の作業ファイルを再計算して保存します。作業ファイルがまだなければ先に作ります。
        /// </summary>
        internal ErrorNo Save(string fileName, ViewData vd)
        {
            if (fileName.Length == 0)
            {
                // An empty name selects the report's own work file, found by the position of vd in
                // document.ViewData, which must match its ReportInfo index.
                fileName = WorkFile(document.ViewData.IndexOf(vd));
            }
            return Save(fileName);
        }

        private string WorkFile(int index)
        {
            // The work file is written only on first use, so later saves and prints reuse the same
            // file.
            if (!document.ReportInfo[index].isSaved)
            {
                document.Save(index);
            }
            return document.ReportInfo[index].fileName;
        }

        /// <summary>
        /// ドキュメント全体を形式 version で保存します。
        /// </summary>
        internal ErrorNo SaveAsExecute(string fileName, ExcelVersion version)
        {
            if (excelAutomation == null || !excelAutomation.IsRunning)
            {
                return ErrorNo.ExcelNotInstall;
            }
            // Random name in the temp folder; the extension follows the document's own
            // ExcelFileType, not the requested target version.
            string work = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + (document.ExcelFileType == ExcelFileType.Excel2007 ? ".xlsx" : ".xls"));
            try
            {
                document.Save(work);
                object workbook = excelAutomation.Open(work);
                // The target path is made absolute before the application gets it, and the numeric
                // format argument is chosen by version.
                excelAutomation.SaveAs(workbook, Path.GetFullPath(fileName), version == ExcelVersion.Excel2007 ? 51 : 56);
                excelAutomation.Close(workbook);
            }
            catch (Exception)
            {
                return ErrorNo.WriteFileError;
            }
            finally
            {
                // The temporary copy is deleted whether the save succeeded or threw.
                File.Delete(work);
            }
            return excelAutomation.Progress(ProgressType.Save, 1, 1) ? ErrorNo.UserCancel : ErrorNo.NoError;
        }

        /// <summary>
        /// 通しページの範囲 pageInfo が選ぶページを、帳票ごとに PrinterName へ copies 部印刷します。
        /// 帳票の通しページは、その帳票の pageInfo が選ぶページを前の帳票に続けて数えます。
        /// </summary>
        internal ErrorNo PrintOutExecute(string pageInfo, int copies)
        {
            if (excelAutomation == null || !excelAutomation.IsRunning)
            {
                return ErrorNo.ExcelNotInstall;
            }
            FromTo selected = new FromTo(pageInfo);
            // Counts the continuous pages the selection picks from 1 to allPage, giving Progress
            // its total.
            int total = 0;
            for (int page = 1; page <= allPage; page++)
            {
                total += selected.Check(page) ? 1 : 0;
            }
            int printed = 0;
            // Advanced only for pages the report's own pageInfo selects, so numbering matches the
            // page list MakeItem builds for the preview.
            int number = 0;                                     // 通しページ
            for (int i = 0; i < document.ReportInfo.Count && number < allPage; i++)
            {
                ReportInfo ri = document.ReportInfo[i];
                FromTo reportPages = new FromTo(ri.pageInfo);
                object workbook = null;
                try
                {
                    for (int page = 1; page <= ri.realPageCount && number < allPage; page++)
                    {
                        // The report check comes first, so the short-circuit skips ++number for
                        // pages the report leaves out. Example: report A has 3 pages with pageInfo
                        // picking 1-2, report B has 2; A's pages 1 and 2 get numbers 1 and 2, A's
                        // page 3 gets none, B's pages get 3 and 4.
                        if (!reportPages.Check(page) || !selected.Check(++number))
                        {
                            continue;
                        }
                        if (workbook == null)
                        {
                            // Opened lazily, so a report with no selected page is neither written
                            // nor opened.
                            workbook = excelAutomation.Open(WorkFile(i));
                        }
                        // One page per call, with the page index local to the report.
                        excelAutomation.PrintOut(workbook, page, page, copies, printerName);
                        if (excelAutomation.Progress(ProgressType.Print, ++printed, total))
                        {
                            // Returns at once on cancel; the finally block still closes the
                            // workbook.
                            return ErrorNo.PrintCancel;
                        }
                    }
                }
                catch (Exception)
                {
                    // Any failure while opening or printing ends the whole job, not only this
                    // report.
                    return ErrorNo.PrintError;
                }
                finally
                {
                    if (workbook != null)
                    {
                        excelAutomation.Close(workbook);
                    }
                }
            }
            return ErrorNo.NoError;
        }
    }
}
