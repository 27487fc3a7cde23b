/*
 * These tests set controls in a PhienChay session, run a text export and read the .rds output back
 * line by line. Each table starts with "TABLE: name ; rows ; cols", followed by one "; "-joined
 * line for each DataTable row, including the two header rows. The tests cover one file per table
 * (Tower-n.rds beside the model), a single combined file, ghitext on a hand-built table, how
 * chonlist turns list picks into load names, and story-range filtering in ghiExcelthanh.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace TaltaVel.Tests
{
    public class GhiTextTests
    {
        [Fact]
        public void GhiTextGhiMoiBangDaChonMotFileBenMoHinh()
        {
            using (PhienChay p = PhienChay.DaDoc())
            {
                p.Dk<CheckBox>("chspandrel").Checked = false;
                p.Dk<ComboBox>("cmbtang1").SelectedIndex = 1;
                p.Dk<ComboBox>("cmbtang2").SelectedIndex = 1;
                p.Chon("lsttaitrong", "Live");
                p.Bam("BTNGHITEXT2");
                Assert.Equal(new[] { "Hoàn thành ghi dữ liệu!" }, p.ThongBao);

                // The test probes Tower-1 to Tower-16, and with chspandrel unchecked only numbers
                // 9 and 10 are expected to be missing.
                int[] soFile = Enumerable.Range(1, 16).Where(n => File.Exists(p.BenMoHinh("Tower-" + n + ".rds"))).ToArray();
                Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 11, 12, 13, 14, 15, 16 }, soFile);
                string[] dam = File.ReadAllLines(p.BenMoHinh("Tower-1.rds"));
                // The 7 rows are two header rows plus five Live rows for the beam, and there are
                // 14 columns.
                Assert.Equal("TABLE: BeamForceCase ; 7 ; 14", dam[0]);
                // The line ends in "; " because the 14th field is empty: Story2, B1, 1, Live,
                // seven numbers, 1-1, 0.00 and "".
                Assert.Equal("Story2; B1; 1; Live; 0.00; 0.00; 1.50; 0.00; 0.01; 0.00; -1.50; 1-1; 0.00; ", dam[3]);
                // The column stands on Story1, outside the range. Pier stories are indexed in the
                // order they first appear in the results, Story2 then Story1, so index 1 is Story1.
                Assert.Equal("TABLE: ColumnForceCase ; 2 ; 14", File.ReadLines(p.BenMoHinh("Tower-4.rds")).First());
                // Skip(3) drops the table line and the two header rows. Only the first four fields
                // are compared, and they are trimmed because splitting on ';' alone leaves leading
                // spaces.
                Assert.Equal(new[] { "Story1; P1; Live; Top", "Story1; P1; Live; Bottom" },
                    File.ReadAllLines(p.BenMoHinh("Tower-8.rds")).Skip(3).Select(l => string.Join("; ", l.Split(';').Take(4).Select(s => s.Trim()))));
            }
        }

        [Fact]
        public void XuatdulieuTextGhiMoiBangVaoMotFile()
        {
            using (PhienChay p = PhienChay.DaDoc())
            {
                p.Dk<CheckBox>("chdam").Checked = false;
                string duongDan = p.BenMoHinh("Tat ca.rds");
                // With chdam unchecked, xuatdulieuText writes every other table into one file,
                // each under its own count line, so no BeamForce table line is expected.
                p.Form.xuatdulieuText(duongDan);
                Assert.Equal(new[] { "Hoàn thành ghi dữ liệu!" }, p.ThongBao);
                Assert.Equal(new[]
                {
                    "TABLE: BraceForceCase ; 12 ; 14", "TABLE: BraceForceCombo ; 2 ; 14", "TABLE: ColumnForceCase ; 6 ; 14",
                    "TABLE: ColumnForceCombo ; 2 ; 14", "TABLE: PierForceCase ; 10 ; 10", "TABLE: PierForceCombo ; 2 ; 10",
                    "TABLE: SpandrelForceCase ; 6 ; 10", "TABLE: SpandrelForceCombo ; 2 ; 10", "TABLE: JointReactionsCase ; 5 ; 10",
                    "TABLE: JointReactionsCombo ; 5 ; 10", "TABLE: Concrete Beam Summary ; 5 ; 20", "TABLE: Concrete Column Summary ; 4 ; 19",
                }, File.ReadLines(duongDan).Where(l => l.StartsWith("TABLE: ")));
                // Each beam design name and unit stands above its own value, read at the middle station.
                string[][] dam = File.ReadLines(duongDan).SkipWhile(l => !l.StartsWith("TABLE: Concrete Beam Summary")).Skip(1).Take(4)
                    .Select(l => l.Split(new[] { "; " }, StringSplitOptions.None)).ToArray();
                // Fields 5, 6, 16 and 17 are taken from rows 0, 1 and 3, and row 2 is skipped. An
                // empty unit leaves two spaces, as in "Status  No Message".
                Assert.Equal(new[] { "Status  No Message", "As Top Combo  COMB1", "Torsion Tran Combo  COMB2", "At Torsion m2/m 0.00007000" },
                    new[] { 5, 6, 16, 17 }.Select(k => dam[0][k] + " " + dam[1][k] + " " + dam[3][k]));
            }
        }

        /// <summary>
        /// ghitext runs on a temp file with a three-column table. The expected output is a UTF-8
        /// BOM, then a header that counts 2 rows and 3 columns, then each row joined with "; ", so
        /// empty cells give "; x; ".
        /// </summary>
        [Fact]
        public void GhitextDongDauRoiMoiDongMotHang()
        {
            string duongDan = Path.GetTempFileName();
            DataTable bang = new DataTable();
            bang.Columns.Add("a");
            bang.Columns.Add("b");
            bang.Columns.Add("c");
            bang.Rows.Add("Story1", "B12", "34");
            bang.Rows.Add("", "x", "");
            using (frm_main f = new frm_main())
            {
                f.ghitext(duongDan, "BeamForceCase", bang);
            }
            byte[] bom = Encoding.UTF8.GetPreamble();
            Assert.Equal(bom, File.ReadAllBytes(duongDan).Take(bom.Length));
            Assert.Equal(new[] { "TABLE: BeamForceCase ; 2 ; 3", "Story1; B12; 34", "; x; " }, File.ReadAllLines(duongDan));
            File.Delete(duongDan);
        }

        [Fact]
        public void ChonlistDoiMucChonThanhTenTai()
        {
            using (PhienChay p = PhienChay.DaDoc())
            {
                p.Chon("lsttaitrong", "Live");
                p.Chon("lsttohoptaitrong", "COMB2");
                // chonlist runs after the picks change, and ghiExcelthanh with CASE or COMB then
                // fills the table with rows for those loads only. Column 3 holds the load name,
                // and the first two rows are headers.
                p.Form.chonlist();
                DataTable tai = new DataTable();
                p.Form.ghiExcelthanh("CASE", "B", "Beam", 0, 2, ref tai);
                DataTable toHop = new DataTable();
                p.Form.ghiExcelthanh("COMB", "B", "Beam", 0, 2, ref toHop);
                Assert.Equal(Enumerable.Repeat("Live", 5), tai.Rows.Cast<DataRow>().Skip(2).Select(r => r[3]));
                Assert.Equal(Enumerable.Repeat("COMB2", 5), toHop.Rows.Cast<DataRow>().Skip(2).Select(r => r[3]));

                // Nothing picked: no load rows.
                p.Chon("lsttaitrong");
                p.Form.chonlist();
                DataTable rong = new DataTable();
                p.Form.ghiExcelthanh("CASE", "B", "Beam", 0, 2, ref rong);
                // With nothing picked, only the two header rows remain.
                Assert.Equal(2, rong.Rows.Count);
            }
        }

        [Fact]
        public void GhiExcelthanhTheoKhoangTang()
        {
            using (PhienChay p = PhienChay.DaDoc())
            {
                p.Form.chonlist();
                DataTable quaTangCuoi = new DataTable();
                // A story range that reaches past the last story causes no error and still yields
                // 10 load rows.
                p.Form.ghiExcelthanh("CASE", "B", "Beam", 1, 9, ref quaTangCuoi);
                Assert.Equal(2 + 10, quaTangCuoi.Rows.Count);
                DataTable nguoc = new DataTable();
                p.Form.ghiExcelthanh("CASE", "B", "Beam", 2, 1, ref nguoc);
                // A reversed range (2 to 1) yields only the header rows.
                Assert.Equal(2, nguoc.Rows.Count);
                DataTable cot = new DataTable();
                p.Form.ghiExcelthanh("CASE", "C", "Column", 1, 2, ref cot);
                // The column stands on a story outside 1..2, so the table holds only the two
                // header rows.
                Assert.Equal(2, cot.Rows.Count);
            }
        }
    }
}
