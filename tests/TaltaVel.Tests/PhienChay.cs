using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TaltaVel;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TaltaVel.Tests
{
    /// <summary>
    /// One run of the program as a user starts it: the ETABS stand-in's install marker in the
    /// working folder, a copy of the model in its own folder named on the first line of
    /// TaltaVel.dat beside the exe, and frm_main shown. A timer closes every message box and keeps
    /// its text in ThongBao.
    /// </summary>
    public sealed class PhienChay : IDisposable
    {
        public const string DauCaiDat = @"C:\Program Files\Computers and Structures\ETABS 2016\ETABS.exe";
        static readonly string ThuMucExe = Path.GetDirectoryName(typeof(frm_main).Assembly.Location);
        public readonly string ThuMuc = Path.Combine(Path.GetTempPath(), "taltavel-" + Guid.NewGuid().ToString("N"));
        public readonly string MoHinh;
        public readonly frm_main Form;
        public readonly List<string> ThongBao = new List<string>();
        readonly Timer dongHop = new Timer { Interval = 50 };

        // MONO_IOMAP maps the backslashes of the marker's name when .NET writes or deletes it, so
        // the empty marker file is made and removed under its literal name through libc.
        [DllImport("libc")]
        static extern int creat(string path, int mode);
        [DllImport("libc")]
        static extern int close(int fd);
        [DllImport("libc")]
        static extern int unlink(string path);

        /// <param name="moHinh">Model text; null for stubs/ETABS2016/Sample.edb, "" for no TaltaVel.dat.</param>
        public PhienChay(string moHinh = null, bool caiDat = true)
        {
            unlink(DauCaiDat);
            if (caiDat)
            {
                close(creat(DauCaiDat, 420));
            }
            Directory.CreateDirectory(ThuMuc);
            MoHinh = Path.Combine(ThuMuc, "Tower.edb");
            File.WriteAllText(MoHinh, moHinh ?? File.ReadAllText(Path.Combine(ThuMucExe, "Sample.edb")));
            File.Delete(Path.Combine(ThuMucExe, "TaltaVel.dat"));
            if (moHinh != "")
            {
                File.WriteAllText(Path.Combine(ThuMucExe, "TaltaVel.dat"), MoHinh + "\n");
            }
            dongHop.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    ThongBao.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    f.Close();
                }
            };
            dongHop.Start();
            Form = new frm_main();
            Form.Show();
            Application.DoEvents();
        }

        /// <summary>Opens the model and clicks "Đọc dữ liệu".</summary>
        public static PhienChay DaDoc(string moHinh = null)
        {
            PhienChay p = new PhienChay(moHinh);
            p.Bam("btndocdulieu");
            return p;
        }

        public T Dk<T>(string ten) where T : Control
        {
            return (T)Form.Controls.Find(ten, true).Single();
        }

        public void Bam(string ten)
        {
            Dk<Button>(ten).PerformClick();
            Application.DoEvents();
        }

        public T Truong<T>(string ten)
        {
            return (T)typeof(frm_main).GetField(ten, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>Selects exactly the named items of a list box.</summary>
        public void Chon(string listBox, params string[] ten)
        {
            ListBox l = Dk<ListBox>(listBox);
            for (int i = 0; i < l.Items.Count; i++)
            {
                l.SetSelected(i, ten.Contains((string)l.Items[i]));
            }
        }

        /// <summary>Chooses a table in the table box; gives the grid's rows, each as its cell texts.</summary>
        public List<string[]> HienBang(string ten)
        {
            Dk<ComboBox>("cmbtenbang").SelectedItem = ten;
            Application.DoEvents();
            return Dk<DataGridView>("stgdulieu").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToList();
        }

        public string BenMoHinh(string ten)
        {
            return Path.Combine(ThuMuc, ten);
        }

        public void Dispose()
        {
            dongHop.Stop();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                f.Dispose();
            }
            Form.Dispose();
            File.Delete(Path.Combine(ThuMucExe, "TaltaVel.dat"));
            unlink(DauCaiDat);
            Directory.Delete(ThuMuc, true);
        }
    }
}
