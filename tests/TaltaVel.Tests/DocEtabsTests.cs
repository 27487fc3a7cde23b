/*
 * These tests drive frm_main through PhienChay sessions. Each session writes a model text, opens
 * the form and clicks the read button. The test then picks tables in the table box and checks the
 * grid rows, the list and combo items, the messages shown and the files written beside the model.
 * MoHinh builds a small model in the semicolon line format, and a test appends result lines to it
 * to shape one table. Other tests check that a second read gives identical data, that exit ends
 * the running ETABS object and hides the form, and how vitrimc picks stations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ETABS2016;
using Xunit;

namespace TaltaVel.Tests
{
    public class DocEtabsTests
    {
        /// <summary>A small model: three stories, cases Dead and Live, two combinations, one beam.</summary>
        static string MoHinh(params string[] ketQua)
        {
            // The fixed lines always come before the appended result lines. Called with no
            // arguments, it gives a model with no result lines, which MoHinhChuaPhanTichThiThoat
            // expects to be reported as not analysed.
            return string.Join("\n", new[]
            {
                "Story; S1; 3; 3", "Story; S2; 6; 3", "Story; S3; 9; 3",
                "LoadCase; Dead", "LoadCase; Live", "Combo; C1", "Combo; C2",
                "Frame; 1; B1; S1; B200", "Pier; P1", "Pier; P2", "Pier; P3",
                "Point; A; 1; Base", "Point; B; 2; Base", "Point; C; 3; Base", "Point; D; 4; Base",
            }.Concat(ketQua));
        }

        [Fact]
        public void DocDuLieuLayTangTaiTrongVaBang()
        {
            // A null model means the bundled Sample.edb is read, so the story, case and
            // combination names below come from that file.
            using (PhienChay p = PhienChay.DaDoc())
            {
                Assert.Empty(p.ThongBao);
                Assert.Equal(new[] { "Story1", "Story2", "Story3" }, p.Dk<ComboBox>("cmbtang1").Items.Cast<string>());
                Assert.Equal(new[] { "Story1", "Story2", "Story3" }, p.Dk<ComboBox>("cmbtang2").Items.Cast<string>());
                ListBox tai = p.Dk<ListBox>("lsttaitrong");
                Assert.Equal(new[] { "Dead", "Live" }, tai.Items.Cast<string>());
                // After reading, both load cases start selected.
                Assert.Equal(2, tai.SelectedItems.Count);
                Assert.Equal(new[] { "COMB1", "COMB2" }, p.Dk<ListBox>("lsttohoptaitrong").Items.Cast<string>());
                Assert.Equal(new[]
                {
                    "Trường hợp tải", "Tổ hợp tải", "BeamForceCase", "BeamForceCombo", "BraceForceCase", "BraceForceCombo",
                    "ColumnForceCase", "ColumnForceCombo", "PierForceCase", "PierForceCombo", "SpandrelForceCase", "SpandrelForceCombo",
                    "StoryDriftsCase", "StoryDriftsComb", "JointReactionsCase", "JointReactionsCombo",
                    "Concrete Beam Summary - ACI 318-14", "Concrete Column Summary - ACI 318-14",
                }, p.Dk<ComboBox>("cmbtenbang").Items.Cast<string>());
                // Trimming a leading byte order mark and line breaks makes the check depend only
                // on the written content, not on the encoding or a trailing newline.
                Assert.Equal("OK", File.ReadAllText(p.BenMoHinh("Tower.kq")).Trim('\uFEFF', '\n', '\r'));
            }
        }

        [Fact]
        public void ChonBangHienDongCuaMoHinh()
        {
            using (PhienChay p = PhienChay.DaDoc())
            {
                ComboBox bang = p.Dk<ComboBox>("cmbtenbang");
                Dictionary<string, int> soDong = new Dictionary<string, int>();
                // Each table is shown in turn, and its row count is keyed by name so the check
                // below can follow the box's own order.
                foreach (string ten in bang.Items.Cast<string>().ToList())
                {
                    soDong[ten] = p.HienBang(ten).Count;
                }
                // Beam: 5 stations x 2 loads; brace: 3 stations give picks 0, 0, 1, 1, 2; column:
                // first and last station; joints 10 and 11 only; pier on two stories, two locations.
                Assert.Equal(new[] { 2, 2, 10, 10, 10, 10, 4, 4, 8, 8, 4, 4, 6, 6, 4, 4, 3, 2 }, bang.Items.Cast<string>().Select(t => soDong[t]));

                // Numbers appear with two decimals, and the last cell of a beam row is empty.
                Assert.Equal(new[] { "Story2", "B1", "1", "Dead", "0.00", "0.00", "3.00", "0.00", "0.01", "0.00", "-3.00", "1-1", "0.00", "" }, p.HienBang("BeamForceCase")[0]);
                List<string[]> cot = p.HienBang("Concrete Column Summary - ACI 318-14");
                // The two column summary rows read Design and then Check in their sixth cell.
                Assert.Equal(new[] { "Design", "Check" }, cot.Select(r => r[5]));
                Assert.Equal("C400X400", cot[0][3]);
                // The transverse torsion combination and area are the model's own, not the longitudinal ones.
                Assert.Equal(new[] { "COMB1", "0.00000000", "COMB2", "0.00007000" }, p.HienBang("Concrete Beam Summary - ACI 318-14")[1].Skip(14).Take(4));
            }
        }

        [Fact]
        public void DocLaiChoCungDuLieuNhuLanDau()
        {
            using (PhienChay p = PhienChay.DaDoc())
            {
                ComboBox bang = p.Dk<ComboBox>("cmbtenbang");
                List<string> ten = bang.Items.Cast<string>().ToList();
                // ToList copies the list. If the second read changed the field in place, the
                // comparison would otherwise be against the same object and could not fail.
                List<string> tenbangExcel = p.Truong<List<string>>("tenbangExcel").ToList();
                // Every table's rows are captured before the second click so they can be compared
                // afterwards.
                List<List<string[]>> lanDau = ten.Select(t => p.HienBang(t)).ToList();
                p.Bam("btndocdulieu");
                Assert.Equal(new[] { "Dead", "Live" }, p.Dk<ListBox>("lsttaitrong").Items.Cast<string>());
                Assert.Equal(3, p.Dk<ComboBox>("cmbtang1").Items.Count);
                Assert.Equal(ten, bang.Items.Cast<string>());
                Assert.Equal(tenbangExcel, p.Truong<List<string>>("tenbangExcel"));
                // Assert.Equal compares the nested lists table by table and cell by cell.
                Assert.Equal(lanDau, ten.Select(t => p.HienBang(t)));
            }
        }

        [Fact]
        public void VachVaSpandrelDocDuocKhiKhongCoToHop()
        {
            string mau = Path.Combine(Path.GetDirectoryName(typeof(frm_main).Assembly.Location), "Sample.edb");
            // Dropping every sample line that contains COMB leaves a model with cases but no
            // combinations.
            using (PhienChay p = PhienChay.DaDoc(string.Join("\n", File.ReadAllLines(mau).Where(l => !l.Contains("COMB")))))
            {
                Assert.Equal(8, p.HienBang("PierForceCase").Count);
                Assert.Equal(4, p.HienBang("SpandrelForceCase").Count);
                Assert.Empty(p.HienBang("PierForceCombo"));
            }
        }

        [Fact]
        public void ThoatDongEtabsVaCuaSo()
        {
            using (PhienChay p = new PhienChay())
            {
                // GetObject finds the running ETABS object. After exit, the same call throws
                // COMException, which shows that the instance is gone.
                Assert.NotNull(new Helper().GetObject("CSI.ETABS.API.ETABSObject"));
                p.Bam("btnthoat");
                Assert.Throws<System.Runtime.InteropServices.COMException>(() => new Helper().GetObject("CSI.ETABS.API.ETABSObject"));
                Assert.False(p.Form.Visible);
            }
        }

        [Fact]
        public void MoHinhChuaPhanTichThiThoat()
        {
            using (PhienChay p = PhienChay.DaDoc(MoHinh()))
            {
                // With no result lines, the only message is the not-analysed one. ETABS is then
                // closed, the form is hidden and no Tower.kq is written.
                Assert.Equal(new[] { "Mô hình Etabs chưa được phân tích" }, p.ThongBao);
                Assert.Throws<System.Runtime.InteropServices.COMException>(() => new Helper().GetObject("CSI.ETABS.API.ETABSObject"));
                Assert.False(p.Form.Visible);
                Assert.False(File.Exists(p.BenMoHinh("Tower.kq")));
            }
        }

        [Fact]
        public void VitrimcChonTramDauCuoiVaPhanTu()
        {
            using (frm_main f = new frm_main())
            {
                List<int> dam = new List<int>();
                // Traced: "B" with 9 stations gives every second index from 0 to 8. "D" with 3
                // gives 0, 0, 1, 1, 2. "C" with 4 gives only the first and last, 0 and 3.
                f.vitrimc("B", 9, ref dam);
                Assert.Equal(new[] { 0, 2, 4, 6, 8 }, dam);
                List<int> ngan = new List<int>();
                f.vitrimc("D", 3, ref ngan);
                Assert.Equal(new[] { 0, 0, 1, 1, 2 }, ngan);
                List<int> cot = new List<int>();
                f.vitrimc("C", 4, ref cot);
                Assert.Equal(new[] { 0, 3 }, cot);
            }
        }

        [Fact]
        public void LocvachNhomTheoTangVaTenCuaTruongHopDau()
        {
            // Dead gives stories S3, S3, S2, S3 with piers P1, P1, P1, P2. P3 appears only under
            // Live, so the grouping, made from the first case alone, leaves it out.
            using (PhienChay p = PhienChay.DaDoc(MoHinh(
                "FrameForce; 1; Dead; 0; 1-1; 0; 0; 0; 0; 0; 0; 0",
                "PierForce; S3; P1; Dead; Top; 1; 0; 0; 0; 0; 0",
                "PierForce; S3; P1; Dead; Bottom; 2; 0; 0; 0; 0; 0",
                "PierForce; S2; P1; Dead; Top; 3; 0; 0; 0; 0; 0",
                "PierForce; S3; P2; Dead; Top; 4; 0; 0; 0; 0; 0",
                "PierForce; S2; P3; Live; Top; 5; 0; 0; 0; 0; 0")))
            {
                // Rows come out grouped by story in order of first appearance (S3 before S2).
                // Within a story they follow pier and then input order, as the fifth cell's values
                // 1, 2, 4, 3 show.
                Assert.Equal(new[] { "S3 P1 1.00", "S3 P1 2.00", "S3 P2 4.00", "S2 P1 3.00" },
                    p.HienBang("PierForceCase").Select(r => r[0] + " " + r[1] + " " + r[4]));
            }
        }

        [Fact]
        public void PhanLucNutChiGiuGoiCoF3LonHon0001TrongTruongHopDau()
        {
            // Points C and D are dropped. B is kept with F3 of -0.0011, so the test size is the
            // magnitude. C at exactly 0.001 is not above the limit. D has 0 under Dead, so its
            // Live value of 5 does not bring it in.
            using (PhienChay p = PhienChay.DaDoc(MoHinh(
                "FrameForce; 1; Dead; 0; 1-1; 0; 0; 0; 0; 0; 0; 0",
                "JointReaction; A; Dead; 0; 0; 0.0011; 0; 0; 0",
                "JointReaction; B; Dead; 0; 0; -0.0011; 0; 0; 0",
                "JointReaction; C; Dead; 0; 0; 0.001; 0; 0; 0",
                "JointReaction; D; Dead; 0; 0; 0; 0; 0; 0",
                "JointReaction; D; Live; 0; 0; 5; 0; 0; 0")))
            {
                Assert.Equal(new[] { "A Dead", "B Dead" }, p.HienBang("JointReactionsCase").Select(r => r[2] + " " + r[3]));
            }
        }
    }
}
