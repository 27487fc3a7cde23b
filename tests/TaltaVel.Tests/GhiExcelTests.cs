/*
 * These tests drive the main form through a PhienChay session, write .xls workbooks, and read them
 * back with NPOI's HSSF reader to check sheet names, row counts and row text. Doc loads a saved
 * workbook, and Dong turns each sheet into a list of strings, one per row, so that a sheet can be
 * compared with plain string arrays. One test also checks that the Excel rows match the text
 * export made in the same session with the same choices.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace TaltaVel.Tests
{
    public class GhiExcelTests
    {
        /// <summary>
        /// The stream is open only while the HSSFWorkbook constructor reads it, and the returned
        /// workbook is then used after the stream is disposed.
        /// </summary>
        static HSSFWorkbook Doc(string duongDan)
        {
            using (FileStream fs = File.OpenRead(duongDan))
            {
                return new HSSFWorkbook(fs);
            }
        }

        /// <summary>
        /// Reads rows 0 through LastRowNum inclusive and joins each row's StringCellValue texts
        /// with "; ", the same separator the text export uses. A missing row becomes "", so list
        /// index i always matches sheet row i.
        /// </summary>
        static List<string> Dong(ISheet trang)
        {
            List<string> dong = new List<string>();
            for (int i = 0; i <= trang.LastRowNum; i++)
            {
                IRow r = trang.GetRow(i);
                dong.Add(r == null ? "" : string.Join("; ", r.Cells.Select(c => c.StringCellValue)));
            }
            return dong;
        }

        [Fact]
        public void GhiExcelsGhiMuoiSauTrangBenMoHinh()
        {
            using (PhienChay p = PhienChay.DaDoc())
            {
                // With COMB2 picked and braces unchecked, "Ghi Excels" (button1) writes
                // Tower-RDS.xls beside the model.
                p.Chon("lsttohoptaitrong", "COMB2");
                p.Dk<CheckBox>("chbrace").Checked = false;
                p.Bam("button1");
                Assert.Equal(new[] { "Hoàn thành ghi dữ liệu!" }, p.ThongBao);

                HSSFWorkbook so = Doc(p.BenMoHinh("Tower-RDS.xls"));
                // The workbook still has 16 sheets with braces unchecked, and the BraceForceCase
                // sheet then holds only its title row.
                Assert.Equal(16, so.NumberOfSheets);
                List<string> dam = Dong(so.GetSheet("BeamForceCombo"));
                // The expected count is one title row, two header rows and five load rows, and
                // every load row is beam B1 on Story2 under COMB2.
                Assert.Equal(1 + 2 + 5, dam.Count);
                Assert.Equal("TABLE: BeamForceCombo", dam[0]);
                Assert.StartsWith("Story; Beam; Unique Name", dam[1]);
                Assert.All(dam.Skip(3), d => Assert.StartsWith("Story2; B1; 1; COMB2;", d));
                Assert.Equal(new[] { "TABLE: BraceForceCase" }, Dong(so.GetSheet("BraceForceCase")));
                // This sheet has one title row, one header row and four reaction rows.
                Assert.Equal(1 + 1 + 4, Dong(so.GetSheet("JointReactionsCase")).Count);

                // The sheet holds the same rows as the text export for the same choices.
                p.Bam("BTNGHITEXT2");
                // Skip(1) drops the text file's "TABLE: name ; rows ; cols" line and the sheet's
                // shorter "TABLE: name" title, so only the header and data rows are compared line
                // by line.
                string[] text = File.ReadAllLines(p.BenMoHinh("Tower-2.rds")).Skip(1).ToArray();
                Assert.Equal(text, dam.Skip(1));
            }
        }

        [Fact]
        public void XuatdulieuExcelGhiTrangDaChonTheoThuTuNguoc()
        {
            using (PhienChay p = PhienChay.DaDoc())
            {
                p.Dk<CheckBox>("chvach").Checked = false;
                string duongDan = p.BenMoHinh("Mot.xls");
                // XuatdulieuExcel is called directly with a path, and the expected sheets are
                // listed in reverse order with Sheet1 last. With chvach unchecked, no Pier or
                // JointReactions sheet is expected.
                p.Form.XuatdulieuExcel(duongDan);
                Assert.Equal(new[] { "Hoàn thành ghi dữ liệu!" }, p.ThongBao);

                HSSFWorkbook so = Doc(duongDan);
                Assert.Equal(new[]
                {
                    "Concrete Column Summary", "Concrete Beam Summary", "SpandrelForceCombo", "SpandrelForceCase",
                    "ColumnForceCombo", "ColumnForceCase", "BraceForceCombo", "BraceForceCase", "BeamForceCombo", "BeamForceCase", "Sheet1",
                }, Enumerable.Range(0, so.NumberOfSheets).Select(so.GetSheetName));
                List<string> cot = Dong(so.GetSheet("ColumnForceCase"));
                Assert.Equal("TABLE: ColumnForceCase", cot[0]);
                // The expected count is one title row, two header rows and four column rows.
                Assert.Equal(1 + 2 + 4, cot.Count);
            }
        }
    }
}
