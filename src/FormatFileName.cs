using System.IO;

namespace JalvoRia.VBReport
{
    /// <summary>
    /// 帳票ごとに保存するファイルの名前の書式です。{0} は保存先に指定したファイルの名前（拡張子なし）、
    /// {1} は帳票の番号（1 から）に置き換わります。例: "{0}_{1:00}" で "売上.pdf" は "売上_01.pdf"、"売上_02.pdf" …
    /// </summary>
    public class FormatFileName
    {
        private string format;

        public FormatFileName(string format)
        {
            this.format = format;
        }

        /// <summary>
        /// number 番目の帳票のファイル名を、path と同じフォルダの絶対パスで返します。
        /// fileName に拡張子がなければ extension を付けます。
        /// </summary>
        internal string GetFileName(string path, string fileName, int number, string extension)
        {
            string ext = Path.GetExtension(fileName);
            if (ext.Length == 0)
            {
                ext = "." + extension;
            }
            string name = string.Format(format, Path.GetFileNameWithoutExtension(fileName), number) + ext;
            return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), name);
        }
    }
}
