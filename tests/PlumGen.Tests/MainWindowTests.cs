/*
 * Checks the main window: its title, visible menus, toolbar and map; that Compress and Exit empty
 * the work tables pxyc, coordsx and coordsy in base.db3; the labels of the About box; and that the
 * demo page exists at the path the demo menu uses. Each test opens a fresh frmMain through
 * Ui.Open.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PlumGen.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowOpensWithMenusToolbarAndMap()
        {
            using (frmMain main = Ui.Open())
            {
                Assert.Equal("PlumGen", main.Text);
                // Only visible top-level items are compared, in menu order.
                Assert.Equal(new[] { "File", "Modelling", "Help" },
                    main.MainMenuStrip.Items.Cast<ToolStripItem>().Where(i => i.Visible).Select(i => i.Text));
                // MenuStrip and StatusStrip derive from ToolStrip, so they are excluded to find a
                // real toolbar.
                Assert.Contains(main.Controls.OfType<ToolStrip>(), t => !(t is MenuStrip) && !(t is StatusStrip) && t.Visible);
                Assert.True(main.mapImage1.Visible);
            }
        }

        [Fact]
        public void CompressEmptiesTheWorkTables()
        {
            // One row goes into each table, so the count shows that each of them was emptied.
            Db.Scalar("base.db3", "insert into pxyc values (1, 2, 3); insert into coordsx values (1); insert into coordsy values (1)");
            using (frmMain main = Ui.Open())
                Ui.Click(main, "compressToolStripMenuItem");
            Assert.Equal(0, Db.Count("pxyc") + Db.Count("coordsx") + Db.Count("coordsy"));
        }

        [Fact]
        public void ExitCompressesAndClosesTheWindow()
        {
            Db.Scalar("base.db3", "insert into pxyc values (1, 2, 3)");
            // Not in a using block, because Exit has to dispose the window itself, as the last
            // assertion checks.
            frmMain main = Ui.Open();
            Ui.Click(main, "exitToolStripMenuItem");
            Assert.Equal(0, Db.Count("pxyc"));
            Assert.True(main.IsDisposed);
        }

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            string[] shown = null;
            using (frmMain main = Ui.Open())
            {
                // Queued before the click. If the About box never opens, shown stays null and
                // Contains fails.
                Ui.WhenOpen<AboutBox1>(about =>
                {
                    shown = Ui.All(about).OfType<Label>().Select(l => l.Text).ToArray();
                    Ui.Field<Button>(about, "okButton").PerformClick();
                });
                Ui.Click(main, "aboutToolStripMenuItem");
            }
            Assert.Contains("PlumGen", shown);
            Assert.Contains("Version 1.0.0.0", shown);
        }

        [Fact]
        public void DemoPageIsWhereTheDemoMenuLooks()
        {
            using (frmMain main = Ui.Open())
            {
                // This Mono refuses to start a document with its default handler.
                try { Ui.Click(main, "gaussianModelToolStripMenuItem"); }
                catch (Win32Exception) { }
            }
            // The page is looked for under the test output folder, at the same relative path the
            // menu uses.
            Assert.Contains("Gaussian", File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "demos\\Gaussian.htm"));
        }
    }
}
