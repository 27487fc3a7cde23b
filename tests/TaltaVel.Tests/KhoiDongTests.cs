/*
 * These startup tests check the main window. Built with "", it shows its title, group box, five
 * button captions and 31 images, with no message, and "btndocdulieu" with no model open gives one
 * message while the window stays. Built with caiDat: false, the only message is the not-installed
 * one and the window is never shown.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TaltaVel.Tests
{
    public class KhoiDongTests
    {
        [Fact]
        public void CuaSoChinhMoVaGiuNguyen()
        {
            using (PhienChay p = new PhienChay(""))
            {
                Assert.Equal("RD Etabs - Đọc dữ liệu Etabs2016", p.Form.Text);
                Assert.Equal("Ghi dữ liệu", p.Dk<GroupBox>("groupBox1").Text);
                Assert.Equal(new[] { "Mở Etabs", "Đọc dữ liệu", "Ghi Text", "Ghi Excels", "Thoát" },
                    new[] { "btnmoetab", "btndocdulieu", "BTNGHITEXT2", "button1", "btnthoat" }.Select(t => p.Dk<Button>(t).Text));
                Assert.Equal(31, p.Truong<ImageList>("imageList1").Images.Count);
                // DoEvents lets the form handle pending window messages before Visible is checked.
                Application.DoEvents();
                Assert.True(p.Form.Visible);
                Assert.Empty(p.ThongBao);

                // With no model open, "Đọc dữ liệu" only says so and the window stays.
                p.Bam("btndocdulieu");
                Assert.Equal(new[] { "Etabs 2016 chưa mở!" }, p.ThongBao);
                Assert.True(p.Form.Visible);
            }
        }

        [Fact]
        public void KhongCaiEtabsThiDongChuongTrinh()
        {
            using (PhienChay p = new PhienChay(null, caiDat: false))
            {
                Assert.Equal(new[] { "Máy tính chưa được cài Etabs2016!" }, p.ThongBao);
                Assert.False(p.Form.Visible);
            }
        }
    }
}
