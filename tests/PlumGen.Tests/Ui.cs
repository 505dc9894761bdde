using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace PlumGen.Tests
{
    /// <summary>Drives PlumGen's windows as a user would: menu and toolbar items are clicked, and
    /// dialogs are answered from a WinForms timer while they are open.</summary>
    static class Ui
    {
        public static frmMain Open()
        {
            var main = new frmMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>Clicks a menu item or toolbar button of frmMain by its field name.</summary>
        public static void Click(frmMain main, string itemName)
        {
            var item = (ToolStripItem)typeof(frmMain).GetField(itemName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            item.PerformClick();
            Application.DoEvents();
        }

        /// <summary>When a form matching match opens, runs answer on it once.</summary>
        public static void WhenOpen(Func<Form, bool> match, Action<Form> answer)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null)
                    return;
                timer.Stop();
                answer(form);
            };
            timer.Start();
        }

        public static void WhenOpen<T>(Action<T> answer) where T : Form => WhenOpen(f => f is T, f => answer((T)f));

        /// <summary>Answers the next file dialog with path: fills its empty file-name box and
        /// presses its Open or Save button.</summary>
        public static void AnswerFileDialog(string path) => WhenOpen(f => f.GetType().Name == "DialogForm", f =>
        {
            All(f).OfType<ComboBox>().First(c => c.Text == "").Text = path;
            All(f).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save" || b.Text == "_Open" || b.Text == "_Save").PerformClick();
        });

        public static Control[] All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c))).ToArray();

        public static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }
}

namespace PlumGen.Tests
{
    /// <summary>SQL on the copies of base.db3 and outbr.db3 in the tests' output folder.</summary>
    static class Db
    {
        public static object Scalar(string file, string sql)
        {
            using (var conn = new System.Data.SQLite.SQLiteConnection("Data Source=" + AppDomain.CurrentDomain.BaseDirectory + file))
            {
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    return cmd.ExecuteScalar();
                }
            }
        }

        public static long Count(string table) => (long)Scalar("base.db3", "select count(*) from " + table);

        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern int readlink(string path, byte[] buffer, int size);

        /// <summary>How many of this process's file descriptors are open on file.</summary>
        public static int Handles(string file) => System.IO.Directory.GetFiles("/proc/self/fd").Count(fd =>
        {
            var target = new byte[4096];
            int length = readlink(fd, target, target.Length);
            return length > 0 && System.Text.Encoding.UTF8.GetString(target, 0, length) == AppDomain.CurrentDomain.BaseDirectory + file;
        });
    }
}
