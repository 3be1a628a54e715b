using System.Windows.Forms;
using Xunit;

namespace JalvoRia.VBReport.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void Opens()
        {
            Form form = new Form();
            ViewerControl viewer = new ViewerControl();
            viewer.Dock = DockStyle.Fill;
            form.Controls.Add(viewer);
            form.Show();
            viewer.Document = new Document("/tmp/exp/sample.xlsx");
            Assert.Equal(3, viewer.PageCount);
            form.Close();
        }
    }
}
