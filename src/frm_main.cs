/*
 * Reads analysis and design results from a running ETABS 2016 model through its API, keeps them in
 * fields of this form, shows any one table in the grid and exports them to Excel or to
 * semicolon-separated text. frm_main_Load or btnmoetab_Click starts ETABS and opens a model.
 * btndocdulieu_Click then runs the readers in a fixed order, and each one fills its lists and adds
 * its table names to cmbtenbang and tenbangExcel. Picking a name in cmbtenbang renders that table
 * into stgdulieu. The export paths rebuild the same data as DataTables through the ghiExcel
 * builders, filtered by the story range and by the case and combination selections that chonlist
 * collects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using EXCEL = Microsoft.Office.Interop.Excel;

namespace TaltaVel
{
    using ETABS2016;
    public partial class frm_main : Form
    {
        #region Biến sử dụng
        //biến kết nối Etab
        //khai báo
        cOAPI EtabsObject = null;
        /// <summary>
        /// Model interface taken from EtabsObject.SapModel. Every read below goes through it, so
        /// none of them may run before Ketnoietab, frm_main_Load or btnmoetab_Click has set it.
        /// </summary>
        cSapModel SapModel = null;
        /// <summary>
        /// Return code of the latest API call. Only two places act on it: Ketnoietab treats a
        /// nonzero result from GetStories as a failed connection, and DocThietKeDamCot copies the
        /// frame name only when GetDesignSection returns 0. Everywhere else it is overwritten
        /// without being read.
        /// </summary>
        long ret;
        /// <summary>
        /// Frame forces are requested per object, so FrameForce receives a single unique frame name
        /// with this item type. docphanlucnut declares a local of the same name set to the group
        /// type, and that local hides this field inside that method.
        /// </summary>
        eItemTypeElm eItemTypeElm1 = eItemTypeElm.ObjectElm;
        //biến excel
        EXCEL.Application xlApp;
        /// <summary>
        /// Shared between xuatdulieuExcel2 and its sheet-writing threads. The method opens the
        /// template into excelWorkbook and fills dataTableExcel, and each thread reads one table
        /// from dataTableExcel and writes it into this workbook.
        /// </summary>
        EXCEL.Workbook excelWorkbook;
        /// <summary>
        /// Holds one DataTable per exported sheet. A new instance is created at the start of every
        /// xuatdulieuExcel2 call.
        /// </summary>
        dataexcel dataTableExcel;
        //biến kiểm tra mở Etabs hay chưa
        bool ktmoetabs = false;
        /// <summary>
        /// Path of the model from TaltaVel.dat or the open dialog. Its folder and base name name
        /// every output file.
        /// </summary>
        string Filename_open = "";
        //biến ghi text
        string Filename_ghitext = "";
        /// <summary>
        /// Model file name up to its first dot. It is set together with Filename_ghitext, the
        /// model's folder, by the path split in the button handlers. Example: a model at
        /// C:\work\tower.edb gives folder C:\work and name tower, so the text files become
        /// C:\work\tower-1.rds and so on.
        /// </summary>
        string Tenfile_text = "";
        /// <summary>
        /// Progress window reused by every reader. btndocdulieu_Click shows it before the reads and
        /// hides it after the design read; the readers only change its captions and bar.
        /// </summary>
        frm_tientrinh frmtientrinh = new frm_tientrinh();
        //khai báo biến lưu tên thanh
        //biến lưu thông tin thanh etab
        string[] TenThanh_UniqueFULL = null;
        /// <summary>
        /// The three FULL arrays are filled together by FrameObj.GetLabelNameList and are parallel:
        /// index i gives one frame's unique name, label and story. The lists below keep the same
        /// triple, in the same matching order, for only the frames whose label does not start with
        /// L.
        /// </summary>
        string[] TenThanh_LabelFULL = null;
        string[] TenThanh_StoryFULL = null;
        /// <summary>
        /// The order of this list is the index order of DsNoiLucThanh. The force readers walk it
        /// with a running index to find each frame's slot, so the two must never be reordered
        /// separately.
        /// </summary>
        List<string> Tenthanh_Unique = new List<string>();
        List<string> TenThanh_Label = new List<string>();
        List<string> TenThanh_Story = new List<string>();
        /// <summary>
        /// Frame count as returned by the API, including frames whose labels start with L.
        /// DocDuLieuNoiLucThanh registers the frame force tables only when this exceeds 1.
        /// </summary>
        int SLPhanTuThanhFULL;
        /// <summary>
        /// Count of kept frames; it equals Tenthanh_Unique.Count after docdulieuthanh. The grid and
        /// export loops use it as the bound over DsNoiLucThanh.
        /// </summary>
        int SLPhanTuThanh;

        //khai báo biến trường hợp tải      
        int SLTHTaiCaseFULL = 0;
        /// <summary>
        /// All load case names from LoadCases.GetNameList. mangtenTHtaiLuu is the filtered copy
        /// that the rest of the form uses.
        /// </summary>
        string[] MangTenTHTaiFULL = null;
        /// <summary>
        /// Number of response combinations. Every combination loop runs from 0 to SlToHopFULL - 1
        /// over MangTenToHopFULL, so both values must come from the same GetNameList call.
        /// </summary>
        int SlToHopFULL = 0;
        string[] MangTenToHopFULL = null;
        /// <summary>
        /// Load cases without the ones named exactly Modal and ~LLRF. lsttaitrong is filled in this
        /// order, so list box index i stands for entry i here, which chonlist relies on.
        /// </summary>
        List<string> mangtenTHtaiLuu = new List<string>();
        //khai biến pier và spandrel
        string[] MangTenPier = null;//mangten pier
        /// <summary>
        /// Same role for spandrels, filled by SpandrelLabel.GetNameList together with
        /// SpandrelBoolean.
        /// </summary>
        string[] MangTenSpandrel = null;//mangten Spandrel
        int SlPier;// so luong pier
        int SlSpandrel;// so luong spandrel
        bool[] SpandrelBoolean = null;

        //biến lưu kết quả nội lực thanh
        List<ArrDsNoiLucThanh> DsNoiLucThanh = new List<ArrDsNoiLucThanh>();
        //biến lưu nội lực pier spandrel
        ArrDsNoiLucPierSpandrel DsNoiLucPier = new ArrDsNoiLucPierSpandrel();//biến nội lực pier
        /// <summary>
        /// Pier and spandrel results are each stored as one ArrThongSoNoiLucPierSpandrelEtab per
        /// load case in NoiLucCase and one per combination in NoiLucCombo. Each record holds the
        /// rows the API returned for all piers or all spandrels at once.
        /// </summary>
        ArrDsNoiLucPierSpandrel DsNoiLucSpandrel = new ArrDsNoiLucPierSpandrel();//biến nội lực spandrel
        /// <summary>
        /// Story list read by Story.GetStories in Ketnoietab. The indexes chosen in cmbtang1 and
        /// cmbtang2 index StoryNames, because both combo boxes are filled from it in the same
        /// order.
        /// </summary>
        ArrStoryEtab StoryEtab = new ArrStoryEtab();
        /// <summary>
        /// One entry per story, in the order the stories first appear in the first load case's pier
        /// results, each listing the distinct pier names found at that story; locvach builds it.
        /// ghiExceltam's story range indexes this list, not StoryEtab.
        /// </summary>
        List<ArrDsStoryPier> DsStoryPier = new List<ArrDsStoryPier>();//biến lưu danh sách vách ở từng tầng
        /// <summary>
        /// Same structure, built by locvach from the first combination's pier results.
        /// </summary>
        List<ArrDsStoryPier> DsStoryPierCombo = new List<ArrDsStoryPier>();//biến lưu danh sách vách ở từng tầng
        /// <summary>
        /// Spandrel counterparts of the two pier lists above, built by locSpandrel.
        /// </summary>
        List<ArrDsStoryPier> DsStorySpandrel = new List<ArrDsStoryPier>();//biến lưu danh sách spandrel ở từng tầng
        List<ArrDsStoryPier> DsStorySpandrelCombo = new List<ArrDsStoryPier>();//biến lưu danh sách spandrel ở từng tầng
                                                                               //Biến Khai báo lưu thiết kế

        ArrDesignEtab DuLieuDesignEtab = new ArrDesignEtab();

        //biến khai báo ghi excel
        List<string> dstangExcel = new List<string>();
        /// <summary>
        /// Story range for the RDS writers, copied from the two story combo boxes by the button
        /// handlers before export. The ghi... thread methods read these fields instead of the combo
        /// boxes.
        /// </summary>
        int tangdau = 0;
        int tangcuoi = 0;
        /// <summary>
        /// Design code name read by DesignConcrete.GetCode. It is appended to the design table
        /// entries in cmbtenbang, and the same suffix is rebuilt when a selection is matched, so it
        /// must not change between adding an entry and selecting it.
        /// </summary>
        string TCTT = "";//lưu mã tiêu chuẩn tính toán
        /// <summary>
        /// Table names in the order the readers registered them. XuatdulieuExcel and xuatdulieuText
        /// write their tables in this order and skip any name they do not handle.
        /// </summary>
        List<string> tenbangExcel = new List<string>();

        //khai báo kiểu ghi dữ liệu: RDS, ExExcel
        string kieughiDL = "";

        //khai biến chọn trường hợp tải và tổ hơp tải
        List<string> Taitrongchon = new List<string>();
        List<string> Tohoptaichon = new List<string>();

        //biến phản lực nút
        List<luunutphanluc> phanlucnut = new List<luunutphanluc>();

        //biến chuyển vị lệch tầng
        List<bangStorydriff> chuyenvilechtang = new List<bangStorydriff>();
        List<bangStorydriff> chuyenvilechtangComb = new List<bangStorydriff>();
        #endregion
        public frm_main()
        {
            // Creates the designer controls only; nothing talks to ETABS until the Load event
            // runs.
            InitializeComponent();
        }
        #region Hàm chọn list box tải trọng + tổ hợp
        /// <summary>
        /// Turns the list box selections into names. Selected indexes are gathered first and then
        /// mapped through mangtenTHtaiLuu and MangTenToHopFULL. This works only because
        /// Taitrong_tohopTaitrong fills each list box in the same order as its array. Example: with
        /// items 0 and 2 of lsttaitrong selected, Taitrongchon becomes the first and third filtered
        /// load case names.
        /// </summary>
        public void chonlist()
        {
            // Cleared before refilling, so each export sees only the current selection and nothing
            // from an earlier call.
            Taitrongchon.Clear();
            List<int> b = new List<int>();
            for (int i = 0; i <= lsttaitrong.Items.Count - 1; i++)
            {
                if (lsttaitrong.GetSelected(i) == true)
                {
                    b.Add(i);
                }
            }
            for (int i = 0; i <= b.Count - 1; i++)
            {
                Taitrongchon.Add(mangtenTHtaiLuu[b[i]]);
            }

            // The combination list box maps onto MangTenToHopFULL by index in the same way.
            Tohoptaichon.Clear();
            List<int> b1 = new List<int>();
            for (int i = 0; i <= lsttohoptaitrong.Items.Count - 1; i++)
            {
                if (lsttohoptaitrong.GetSelected(i) == true)
                {
                    b1.Add(i);
                }
            }
            for (int i = 0; i <= b1.Count - 1; i++)
            {
                Tohoptaichon.Add(MangTenToHopFULL[b1[i]]);
            }
        }
        #endregion
        #region hàm ghi datataiexcel

        /// <summary>
        /// Builds a frame force table for one member kind. kieuthanh is matched against the first
        /// character of each frame label (B for beams, C for columns, D for braces). cstd and cstc
        /// are inclusive indexes into StoryEtab.StoryNames. When kieutai is COMB the stored
        /// combination results are used, filtered by Tohoptaichon; any other value uses the load
        /// case results, filtered by Taitrongchon. Columns and rows are appended, so the caller
        /// passes a fresh table.
        /// </summary>
        public void ghiExcelthanh(string kieutai, string kieuthanh, string kieucolumn, int cstd, int cstc, ref DataTable dataTable)
        {
            // Fourteen columns are defined but each data row supplies only thirteen values, so the
            // Location column stays empty.
            dataTable.Columns.Add("Story");
            dataTable.Columns.Add(kieucolumn);
            dataTable.Columns.Add("Unique Name");
            dataTable.Columns.Add("Load Case/Combo");
            dataTable.Columns.Add("Station");
            dataTable.Columns.Add("P");
            dataTable.Columns.Add("V2");
            dataTable.Columns.Add("V3");
            dataTable.Columns.Add("T");
            dataTable.Columns.Add("M2");
            dataTable.Columns.Add("M3");
            dataTable.Columns.Add("Element");
            dataTable.Columns.Add("Element Station");
            dataTable.Columns.Add("Location");
            // The column headings and the unit row are stored as ordinary rows, so every writer
            // that dumps the table puts them at its top. The units match the tonf-m-C system set
            // in Ketnoietab.
            dataTable.Rows.Add(new object[] { "Story", kieucolumn, "Unique Name", "Load Case/Combo", "Station", "P", "V2", "V3", "T", "M2", "M3", "Element", "Element Station", "Location" });
            dataTable.Rows.Add(new object[] { "", "", "", "", "m", "tonf", "tonf", "tonf", "tonf", "tonf-m", "tonf-m", "", "m", "" });
            if (StoryEtab.NumberStories > 0)
            {
                // Rows come out story by story: all matching frames of one story in the range come
                // before the next story. The loop stops at the last story when cstc is past the
                // end.
                for (int i = cstd; i <= cstc; i++)
                {
                    if (i > StoryEtab.StoryNames.Length - 1)
                    {
                        break;
                    }
                    // Every kept frame is scanned for each story, so the cost grows with the
                    // number of stories times the number of frames.
                    for (int i1 = 0; i1 <= SLPhanTuThanh - 1; i1++)
                    {
                        if (DsNoiLucThanh[i1].TenTang == StoryEtab.StoryNames[i])
                        {
                            // The first character of the label decides the member kind, here and
                            // in vitrimc.
                            string kieu = DsNoiLucThanh[i1].TenLabel.Substring(0, 1);
                            if (kieu == kieuthanh)
                            {
                                if (kieutai == "COMB")
                                {
                                    foreach (ArrThongSoNoiLucThanhEtab vitricauhinh in DsNoiLucThanh[i1].NoiLucCombo)
                                    {

                                        // A stored record is written once for each equal name in
                                        // Tohoptaichon. Because the names come from distinct list
                                        // box items, that means once per selected combination.
                                        foreach (string luachonThLC in Tohoptaichon)
                                        {
                                            if (luachonThLC == vitricauhinh.TenTruongHopTai)
                                            {
                                                List<int> b = new List<int>();
                                                // vitrimc returns the station indexes to keep. The
                                                // loop below runs over t in increasing order and
                                                // writes a row for each entry of b equal to t, so
                                                // the rows come out in station order. Example: a
                                                // beam with 9 stations gives b = 0, 2, 4, 6, 8.
                                                vitrimc(kieu, vitricauhinh.ElmSta.Length, ref b);
                                                for (int t = 0; t <= vitricauhinh.ElmSta.Length - 1; t++)
                                                {
                                                    foreach (int u in b)
                                                    {
                                                        if (t == u)
                                                        {
                                                            // Station and force values are formatted with two
                                                            // decimals; the element name Elm is written as it
                                                            // is.
                                                            dataTable.Rows.Add(new object[] { DsNoiLucThanh[i1].TenTang, DsNoiLucThanh[i1].TenLabel, DsNoiLucThanh[i1].TenUnique, vitricauhinh.TenTruongHopTai, string.Format("{0:0.00}", vitricauhinh.ObjSta[t]), string.Format("{0:0.00}", vitricauhinh.P[t]), string.Format("{0:0.00}", vitricauhinh.V2[t]), string.Format("{0:0.00}", vitricauhinh.V3[t]), string.Format("{0:0.00}", vitricauhinh.T[t]), string.Format("{0:0.00}", vitricauhinh.M2[t]), string.Format("{0:0.00}", vitricauhinh.M3[t]), vitricauhinh.Elm[t], string.Format("{0:0.00}", vitricauhinh.ElmSta[t]) });
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                                else
                                {
                                    // Load case branch. It works the same way but reads NoiLucCase
                                    // and filters by Taitrongchon.
                                    foreach (ArrThongSoNoiLucThanhEtab vitricauhinh in DsNoiLucThanh[i1].NoiLucCase)
                                    {

                                        foreach (string luachonTH in Taitrongchon)
                                        {
                                            if (luachonTH == vitricauhinh.TenTruongHopTai)
                                            {
                                                List<int> b = new List<int>();
                                                vitrimc(kieu, vitricauhinh.ElmSta.Length, ref b); for (int t = 0; t <= vitricauhinh.ElmSta.Length - 1; t++)
                                                {
                                                    foreach (int u in b)
                                                    {
                                                        if (t == u)
                                                        {
                                                            dataTable.Rows.Add(new object[] { DsNoiLucThanh[i1].TenTang, DsNoiLucThanh[i1].TenLabel, DsNoiLucThanh[i1].TenUnique, vitricauhinh.TenTruongHopTai, string.Format("{0:0.00}", vitricauhinh.ObjSta[t]), string.Format("{0:0.00}", vitricauhinh.P[t]), string.Format("{0:0.00}", vitricauhinh.V2[t]), string.Format("{0:0.00}", vitricauhinh.V3[t]), string.Format("{0:0.00}", vitricauhinh.T[t]), string.Format("{0:0.00}", vitricauhinh.M2[t]), string.Format("{0:0.00}", vitricauhinh.M3[t]), vitricauhinh.Elm[t], string.Format("{0:0.00}", vitricauhinh.ElmSta[t]) });
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a pier table when kieutam is P and a spandrel table for any other value. The
        /// story and name pairs come from DsStoryPier or DsStorySpandrel, and cstd..cstc index
        /// those lists. The range therefore follows the order in which stories appeared in the
        /// first case's results, not StoryEtab's order. For each pier name, every row of every
        /// stored record is checked against the story, the name and the selected cases or
        /// combinations.
        /// </summary>
        public void ghiExceltam(string kieutai, string kieutam, string kieucolumn, int cstd, int cstc, ref DataTable dataTable)
        {
            dataTable.Columns.Add("Story");
            dataTable.Columns.Add(kieucolumn);
            dataTable.Columns.Add("Load Case/Combo");
            dataTable.Columns.Add("Location");
            dataTable.Columns.Add("P");
            dataTable.Columns.Add("V2");
            dataTable.Columns.Add("V3");
            dataTable.Columns.Add("T");
            dataTable.Columns.Add("M2");
            dataTable.Columns.Add("M3");
            // Heading and unit rows are stored as data rows, as in ghiExcelthanh.
            dataTable.Rows.Add(new object[] { "Story", kieucolumn, "Load Case/Combo", "Location", "P", "V2", "V3", "T", "M2", "M3" });
            dataTable.Rows.Add(new object[] { "", "", "", "", "tonf", "tonf", "tonf", "tonf", "tonf-m", "tonf-m" });
            if (kieutam == "P")
            {
                for (int i = cstd; i <= cstc; i++)
                {
                    if (i > DsStoryPier.Count - 1)
                    {
                        break;
                    }
                    // The name list for a story comes from the case-based DsStoryPier in both the
                    // case and the combination branch.
                    foreach (string tenpier in DsStoryPier[i].TenPier)
                    {
                        if (kieutai == "COMB")
                        {
                            foreach (ArrThongSoNoiLucPierSpandrelEtab vitrituongtac in DsNoiLucPier.NoiLucCombo)
                            {

                                // Each record holds rows for all piers of one case or combination,
                                // so rows are picked by comparing story, pier name and case name
                                // at each index. Example: for pier P2 on story S1, a record with
                                // rows (S1,P1) and (S1,P2) contributes only its second row.
                                for (int t = 0; t <= vitrituongtac.PierSpandrelName.Length - 1; t++)
                                {
                                    foreach (string luachonTH in Tohoptaichon)
                                    {
                                        if (DsStoryPier[i].TenTang == vitrituongtac.StoryNames[t] && tenpier == vitrituongtac.PierSpandrelName[t] && luachonTH == vitrituongtac.LoadCase[t])
                                        {
                                            dataTable.Rows.Add(new object[] { vitrituongtac.StoryNames[t], vitrituongtac.PierSpandrelName[t], vitrituongtac.LoadCase[t], vitrituongtac.Location[t], string.Format("{0:0.00}", vitrituongtac.P[t]), string.Format("{0:0.00}", vitrituongtac.V2[t]), string.Format("{0:0.00}", vitrituongtac.V3[t]), string.Format("{0:0.00}", vitrituongtac.T[t]), string.Format("{0:0.00}", vitrituongtac.M2[t]), string.Format("{0:0.00}", vitrituongtac.M3[t]) });
                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            foreach (ArrThongSoNoiLucPierSpandrelEtab vitrituongtac in DsNoiLucPier.NoiLucCase)
                            {

                                for (int t = 0; t <= vitrituongtac.PierSpandrelName.Length - 1; t++)
                                {
                                    foreach (string luachonTH in Taitrongchon)
                                    {
                                        if (DsStoryPier[i].TenTang == vitrituongtac.StoryNames[t] && tenpier == vitrituongtac.PierSpandrelName[t] && luachonTH == vitrituongtac.LoadCase[t])
                                        {
                                            dataTable.Rows.Add(new object[] { vitrituongtac.StoryNames[t], vitrituongtac.PierSpandrelName[t], vitrituongtac.LoadCase[t], vitrituongtac.Location[t], string.Format("{0:0.00}", vitrituongtac.P[t]), string.Format("{0:0.00}", vitrituongtac.V2[t]), string.Format("{0:0.00}", vitrituongtac.V3[t]), string.Format("{0:0.00}", vitrituongtac.T[t]), string.Format("{0:0.00}", vitrituongtac.M2[t]), string.Format("{0:0.00}", vitrituongtac.M3[t]) });
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
            else
            {
                // Spandrel branch: the same filtering, done over DsStorySpandrel and
                // DsNoiLucSpandrel.
                for (int i = cstd; i <= cstc; i++)
                {
                    if (i > DsStorySpandrel.Count - 1)
                    {
                        break;
                    }
                    foreach (string tenpier in DsStorySpandrel[i].TenPier)
                    {
                        if (kieutai == "COMB")
                        {
                            foreach (ArrThongSoNoiLucPierSpandrelEtab vitrituongtac in DsNoiLucSpandrel.NoiLucCombo)
                            {

                                for (int t = 0; t <= vitrituongtac.PierSpandrelName.Length - 1; t++)
                                {
                                    foreach (string luachonTH in Tohoptaichon)
                                    {
                                        if (DsStorySpandrel[i].TenTang == vitrituongtac.StoryNames[t] && tenpier == vitrituongtac.PierSpandrelName[t] && luachonTH == vitrituongtac.LoadCase[t])
                                        {
                                            dataTable.Rows.Add(new object[] { vitrituongtac.StoryNames[t], vitrituongtac.PierSpandrelName[t], vitrituongtac.LoadCase[t], vitrituongtac.Location[t], string.Format("{0:0.00}", vitrituongtac.P[t]), string.Format("{0:0.00}", vitrituongtac.V2[t]), string.Format("{0:0.00}", vitrituongtac.V3[t]), string.Format("{0:0.00}", vitrituongtac.T[t]), string.Format("{0:0.00}", vitrituongtac.M2[t]), string.Format("{0:0.00}", vitrituongtac.M3[t]) });
                                        }
                                    }
                                }

                            }
                        }
                        else
                        {
                            foreach (ArrThongSoNoiLucPierSpandrelEtab vitrituongtac in DsNoiLucSpandrel.NoiLucCase)
                            {

                                for (int t = 0; t <= vitrituongtac.PierSpandrelName.Length - 1; t++)
                                {
                                    foreach (string luachonTH in Taitrongchon)
                                    {
                                        if (DsStorySpandrel[i].TenTang == vitrituongtac.StoryNames[t] && tenpier == vitrituongtac.PierSpandrelName[t] && luachonTH == vitrituongtac.LoadCase[t])
                                        {
                                            dataTable.Rows.Add(new object[] { vitrituongtac.StoryNames[t], vitrituongtac.PierSpandrelName[t], vitrituongtac.LoadCase[t], vitrituongtac.Location[t], string.Format("{0:0.00}", vitrituongtac.P[t]), string.Format("{0:0.00}", vitrituongtac.V2[t]), string.Format("{0:0.00}", vitrituongtac.V3[t]), string.Format("{0:0.00}", vitrituongtac.T[t]), string.Format("{0:0.00}", vitrituongtac.M2[t]), string.Format("{0:0.00}", vitrituongtac.M3[t]) });
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the concrete beam design table for stories cstd..cstc of StoryEtab. One row is
        /// written per design station of each stored record, visiting records in DuLieuDesignEtab
        /// order within each story. Status is always the text No Message and both As,min columns
        /// are written as 0. Reinforcement areas use eight decimals.
        /// </summary>
        public void ghiExcelthietkeDam(int cstd, int cstc, ref DataTable dataTable)
        {
            dataTable.Columns.Add("Story");
            dataTable.Columns.Add("Label");
            dataTable.Columns.Add("Unique Name");
            dataTable.Columns.Add("Design Section");
            dataTable.Columns.Add("Station");
            dataTable.Columns.Add("Status");
            dataTable.Columns.Add("As Top Combo");
            dataTable.Columns.Add("As,min Top");
            dataTable.Columns.Add("As Top");
            dataTable.Columns.Add("As Bottom Combo");
            dataTable.Columns.Add("As,min Bottom");
            dataTable.Columns.Add("As, Bottom");
            dataTable.Columns.Add("V Combo");
            dataTable.Columns.Add("At Shear");
            dataTable.Columns.Add("Torsion Long Combo");
            dataTable.Columns.Add("Al Torsion");
            dataTable.Columns.Add("Torsion Tran Combo");
            dataTable.Columns.Add("At Torsion");
            dataTable.Columns.Add("Warrings");
            dataTable.Columns.Add("Errors");
            dataTable.Rows.Add(new object[] { "Story", "Label", "Unique Name", "Design Section", "Station", "Status", "As Top Combo", "As,min Top", "As Top", "As Bottom Combo", "As,min Bottom", "As, Bottom", "V Combo", "At Shear", "Torsion Long Combo", "Al Torsion", "Torsion Tran Combo", "At Torsion", "Warrings", "Errors" });
            dataTable.Rows.Add(new object[] { "", "", "", "", "m", "", "", "m2", "m2", "", "m2", "m2", "", "m2/m", "", "m2", "", "m2/m", "", "" });
            // No case or combination filter applies here; each design row carries its own
            // governing combination names.
            if (StoryEtab.NumberStories > 0)
            {
                for (int i = cstd; i <= cstc; i++)
                {
                    if (i > StoryEtab.StoryNames.Length - 1)
                    {
                        break;
                    }
                    foreach (ArrDesignDamEtab vitricauhinh in DuLieuDesignEtab.DsDesignDam)
                    {
                        // DocThietKeDamCot stores braces (labels starting with D) with the beams,
                        // so braces appear in this table too.
                        if (vitricauhinh.Tentang == StoryEtab.StoryNames[i])
                        {
                            for (int j = 0; j <= vitricauhinh.TSdesignBeam.Location.Length - 1; j++)
                            {
                                dataTable.Rows.Add(new object[] { vitricauhinh.Tentang, vitricauhinh.Tenlable, vitricauhinh.TenUnique, vitricauhinh.PropName, string.Format("{0:0.00}", vitricauhinh.TSdesignBeam.Location[j]), "No Message", vitricauhinh.TSdesignBeam.TopCombo[j], 0, string.Format("{0:0.00000000}", vitricauhinh.TSdesignBeam.TopArea[j]), vitricauhinh.TSdesignBeam.BotCombo[j], 0, string.Format("{0:0.00000000}", vitricauhinh.TSdesignBeam.BotArea[j]), vitricauhinh.TSdesignBeam.VMajorCombo[j], string.Format("{0:0.00000000}", vitricauhinh.TSdesignBeam.VMajorArea[j]), vitricauhinh.TSdesignBeam.TLCombo[j], string.Format("{0:0.00000000}", vitricauhinh.TSdesignBeam.TLArea[j]), vitricauhinh.TSdesignBeam.TTCombo[j], string.Format("{0:0.00000000}", vitricauhinh.TSdesignBeam.TTArea[j]), vitricauhinh.TSdesignBeam.WarningSummary[j], vitricauhinh.TSdesignBeam.ErrorSummary[j] });
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds the concrete column design table in the same way as ghiExcelthietkeDam. MyOption
        /// 2 is written as Design and any other value as Check. As,min, Mid Bar As and Corner Bar
        /// As are written as 0, and the PMM ratio and areas use eight decimals.
        /// </summary>
        public void ghiExcelthietkeCot(int cstd, int cstc, ref DataTable dataTable)
        {
            //data table thiết kế cột
            dataTable.Columns.Add("Story");
            dataTable.Columns.Add("Label");
            dataTable.Columns.Add("Unique Name");
            dataTable.Columns.Add("Design Section");
            dataTable.Columns.Add("Station");
            dataTable.Columns.Add("Design/Check");
            dataTable.Columns.Add("Status");
            dataTable.Columns.Add("PMM Ratio");
            dataTable.Columns.Add("PMM Combo");
            dataTable.Columns.Add("As,min");
            dataTable.Columns.Add("As");
            dataTable.Columns.Add("Mid Bar As");
            dataTable.Columns.Add("Corner Bar As");
            dataTable.Columns.Add("V Major Combo");
            dataTable.Columns.Add("At V Major");
            dataTable.Columns.Add("V Minor Combo");
            dataTable.Columns.Add("At V Minor");
            dataTable.Columns.Add("Warrings");
            dataTable.Columns.Add("Errors");
            dataTable.Rows.Add(new object[] { "Story", "Label", "Unique Name", "Design Section", "Station", "Design / Check", "Status", "PMM Ratio", "PMM Combo", "As,min", "As", "Mid Bar As", "Corner Bar As", "V Major Combo", "At V Major", "V Minor Combo", "At V Minor", "Warrings", "Errors" });
            dataTable.Rows.Add(new object[] { "", "", "", "", "m", "", "", "", "", "m2", "m2", "m2", "m2", "", "m2/m", "", "m2/m", "", "" });
            string kieutk = "";
            if (StoryEtab.NumberStories > 0)
            {
                for (int i = cstd; i <= cstc; i++)
                {
                    if (i > StoryEtab.StoryNames.Length - 1)
                    {
                        break;
                    }
                    foreach (ArrDesignCotEtab vitricauhinh in DuLieuDesignEtab.DsDesignCot)
                    {
                        if (vitricauhinh.Tentang == StoryEtab.StoryNames[i])
                        {
                            for (int j = 0; j <= vitricauhinh.TSdesignColumn.Location.Length - 1; j++)
                            {
                                if (vitricauhinh.TSdesignColumn.MyOption[j] == 2)
                                {
                                    kieutk = "Design";
                                }
                                else
                                {
                                    kieutk = "Check";
                                }
                                dataTable.Rows.Add(new object[] { vitricauhinh.Tentang, vitricauhinh.Tenlable, vitricauhinh.TenUnique, vitricauhinh.PropName, string.Format("{0:0.00}", vitricauhinh.TSdesignColumn.Location[j]), kieutk, "No Message", string.Format("{0:0.00000000}", vitricauhinh.TSdesignColumn.PMMRatio[j]), vitricauhinh.TSdesignColumn.PMMCombo[j], 0, string.Format("{0:0.00000000}", vitricauhinh.TSdesignColumn.PMMArea[j]), 0, 0, vitricauhinh.TSdesignColumn.VMajorCombo[j], string.Format("{0:0.00000000}", vitricauhinh.TSdesignColumn.AVMajor[j]), vitricauhinh.TSdesignColumn.VMinorCombo[j], string.Format("{0:0.00000000}", vitricauhinh.TSdesignColumn.AVMinor[j]), vitricauhinh.TSdesignColumn.WarningSummary[j], vitricauhinh.TSdesignColumn.ErrorSummary[j] });
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds the joint reaction table from phanlucnut. Unlike the frame and wall builders, it
        /// takes no story range and no case selection: every joint and every stored record is
        /// written. loaitai CASE reads the load case records and any other value reads the
        /// combination records. Only a unit row precedes the data; there is no heading row.
        /// </summary>
        public void ghiExcelphanlucnut(string loaitai, ref DataTable dataTable)
        {
            dataTable.Columns.Add("Story");
            dataTable.Columns.Add("Join Label");
            dataTable.Columns.Add("Unique Name");
            dataTable.Columns.Add("Load Case/Combo");
            dataTable.Columns.Add("Fx");
            dataTable.Columns.Add("Fy");
            dataTable.Columns.Add("Fz");
            dataTable.Columns.Add("Mx");
            dataTable.Columns.Add("My");
            dataTable.Columns.Add("Mz");
            dataTable.Rows.Add(new object[] { "", "", "", "", "tonf", "tonf", "tonf", "tonf-m", "tonf-m", "tonf-m" });
            // Rows go joint by joint: all records of one joint, then the next joint. Each record
            // contributes one row per result row it holds.
            foreach (luunutphanluc plnut in phanlucnut)
            {
                if (loaitai == "CASE")
                {
                    foreach (ThongSoBaseReaction tsplnut in plnut.plnutcase)
                    {
                        for (int i = 0; i < tsplnut.F1.Length; i++)
                        {
                            dataTable.Rows.Add(new object[] { plnut.tenstory, plnut.tenlable, plnut.tennut, tsplnut.LoadCase[i], string.Format("{0:0.00}", tsplnut.F1[i]), string.Format("{0:0.00}", tsplnut.F2[i]), string.Format("{0:0.00}", tsplnut.F3[i]), string.Format("{0:0.00}", tsplnut.M1[i]), string.Format("{0:0.00}", tsplnut.M2[i]), string.Format("{0:0.00}", tsplnut.M3[i]) });
                        }

                    }
                }
                else
                {
                    foreach (ThongSoBaseReaction tsplnutcomb in plnut.plnutcomb)
                    {
                        for (int i = 0; i < tsplnutcomb.F1.Length; i++)
                        {
                            dataTable.Rows.Add(new object[] { plnut.tenstory, plnut.tenlable, plnut.tennut, tsplnutcomb.LoadCase[i], string.Format("{0:0.00}", tsplnutcomb.F1[i]), string.Format("{0:0.00}", tsplnutcomb.F2[i]), string.Format("{0:0.00}", tsplnutcomb.F3[i]), string.Format("{0:0.00}", tsplnutcomb.M1[i]), string.Format("{0:0.00}", tsplnutcomb.M2[i]), string.Format("{0:0.00}", tsplnutcomb.M3[i]) });
                        }
                    }

                }

            }
        }
        /// <summary>
        /// Builds the story drift table over all stories of StoryEtab in order, whatever range is
        /// selected, and ignores the case selection. For each story, every stored drift record is
        /// scanned and the rows whose Story equals that name are copied. A row whose story name is
        /// not in StoryEtab is never written. Values are copied without formatting.
        /// </summary>
        public void ghiExcelStorydrifts(string kieutai, ref DataTable dataTable)
        {
            dataTable.Columns.Add("Story");
            dataTable.Columns.Add("Load Case/Combo");
            dataTable.Columns.Add("Direction");
            dataTable.Columns.Add("Drift");
            dataTable.Columns.Add("Lable");
            dataTable.Columns.Add("X");
            dataTable.Columns.Add("Y");
            dataTable.Columns.Add("Z");
            // Unit row only. X, Y and Z are in metres under the Ton_m_C units.
            dataTable.Rows.Add(new object[] { "", "", "", "", "", "m", "m", "m" });
            if (StoryEtab.NumberStories > 0)
            {
                for (int i = 0; i <= StoryEtab.StoryNames.Length - 1; i++)
                {
                    if (kieutai == "CASE")
                    {
                        foreach (bangStorydriff csvt in chuyenvilechtang)
                        {
                            for (int j = 0; j < csvt.Story.Length; j++)
                            {
                                if (csvt.Story[j] == StoryEtab.StoryNames[i])
                                {
                                    dataTable.Rows.Add(new object[] { csvt.Story[j], csvt.LoadCase[j], csvt.Direction[j], csvt.Drift[j], csvt.Label[j], csvt.X[j], csvt.Y[j], csvt.Z[j] });
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (bangStorydriff csvt in chuyenvilechtangComb)
                        {
                            for (int j = 0; j < csvt.Story.Length; j++)
                            {
                                if (csvt.Story[j] == StoryEtab.StoryNames[i])
                                {
                                    dataTable.Rows.Add(new object[] { csvt.Story[j], csvt.LoadCase[j], csvt.Direction[j], csvt.Drift[j], csvt.Label[j], csvt.X[j], csvt.Y[j], csvt.Z[j] });
                                }
                            }
                        }

                    }

                }
            }

        }
        #endregion
        #region hàm xuất ra excels
        /// <summary>
        /// Excel export through a template. tempPath is Temps.xls beside the executable. The
        /// workbook must already contain a sheet named after each thread argument, because
        /// ghidlvaosheet looks sheets up by name. Each table is built on the calling thread and
        /// then handed to its own thread, so writing one sheet overlaps with building the next
        /// table. The result is saved as &lt;folder&gt;\&lt;name&gt;-RDS.xls from Filename_ghitext
        /// and Tenfile_text, which button1_Click sets before calling.
        /// </summary>
        public void xuatdulieuExcel2(string tempPath)
        {
            // Refreshes Taitrongchon and Tohoptaichon before any builder reads them.
            chonlist();
            Object oMissing = System.Reflection.Missing.Value;
            xlApp = new EXCEL.Application();
            // Opens the template for writing (ReadOnly false); it is saved under a new name
            // further down.
            excelWorkbook = xlApp.Workbooks.Open(tempPath,
                    0, false, 5, "", "", false, EXCEL.XlPlatform.xlWindows, "", true, false, 0, true, false, false);
            dataTableExcel = new dataexcel();

            int cstd;
            int cstc;
            // SelectedIndex of the story combo boxes. With Ketnoietab's defaults the range is 0 to
            // the last story.
            cstd = cmbtang1.SelectedIndex;
            cstc = cmbtang2.SelectedIndex;
            lbthongbao.Visible = true;
            lbthongbao.Text = "Bắt đầu ghi dữ liệu";
            //ghi dữ liệu
            if (chphanlucnut.Checked)
            {
                // The table is built only when its box is checked, but the thread for its sheet is
                // started either way.
                ghiExcelphanlucnut("CASE", ref dataTableExcel.plcase);
            }
            // The thread argument is the sheet name that ghidlvaosheet looks up in the template.
            Thread td1 = new Thread(ghidlvaosheetplcase);
            td1.Start("JointReactionsCase");
            if (chphanlucnut.Checked)
            {
                ghiExcelphanlucnut("COMB", ref dataTableExcel.plcomb);
            }
            Thread td2 = new Thread(ghidlvaosheetplcomb);
            td2.Start("JointReactionsCombo");



            if (chchuyenvilechtang.Checked)
            {
                ghiExcelStorydrifts("CASE", ref dataTableExcel.cvtangcase);
            }
            Thread td3 = new Thread(ghidlvaosheetstorydrifcase);
            td3.Start("StoryDriftsCase");


            if (chchuyenvilechtang.Checked)
            {
                ghiExcelStorydrifts("COMB", ref dataTableExcel.cvtangcomb);
            }
            Thread td4 = new Thread(ghidlvaosheetstorydrifcomb);
            td4.Start("StoryDriftsComb");



            if (chdam.Checked)
            {
                ghiExcelthanh("CASE", "B", "Beam", cstd, cstc, ref dataTableExcel.beamcase);
            }
            Thread td5 = new Thread(ghidlvaosheetbeamcase);
            td5.Start("BeamForceCase");

            if (chdam.Checked)
            {
                ghiExcelthanh("COMB", "B", "Beam", cstd, cstc, ref dataTableExcel.beamcomb);
            }
            Thread td6 = new Thread(ghidlvaosheetbeamcomb);
            td6.Start("BeamForceCombo");

            if (chbrace.Checked)
            {
                ghiExcelthanh("CASE", "D", "Brace", cstd, cstc, ref dataTableExcel.breaccase);
            }
            Thread td7 = new Thread(ghidlvaosheetbreaccase);
            td7.Start("BraceForceCase");
            if (chbrace.Checked)
            {
                ghiExcelthanh("COMB", "D", "Brace", cstd, cstc, ref dataTableExcel.breaccomb);
            }
            Thread td8 = new Thread(ghidlvaosheetbreaccomb);
            td8.Start("BraceForceCombo");
            if (chcot.Checked)
            {
                ghiExcelthanh("CASE", "C", "Column", cstd, cstc, ref dataTableExcel.columncase);
            }
            Thread td9 = new Thread(ghidlvaosheetcolumncase);
            td9.Start("ColumnForceCase");

            if (chcot.Checked)
            {
                ghiExcelthanh("COMB", "C", "Column", cstd, cstc, ref dataTableExcel.columncomb);
            }
            Thread td10 = new Thread(ghidlvaosheetcolumncomb);
            td10.Start("ColumnForceCombo");
            // vách
            if (chvach.Checked)
            {
                ghiExceltam("CASE", "P", "Pier", cstd, cstc, ref dataTableExcel.piercase);
            }
            Thread td11 = new Thread(ghidlvaosheetpiercase);
            td11.Start("PierForceCase");
            if (chvach.Checked)
            {
                ghiExceltam("COMB", "P", "Pier", cstd, cstc, ref dataTableExcel.piercomb);
            }
            Thread td12 = new Thread(ghidlvaosheetpiercomb);
            td12.Start("PierForceCombo");
            //spandrel
            if (chspandrel.Checked)
            {
                ghiExceltam("CASE", "S", "Spandrel", cstd, cstc, ref dataTableExcel.spancase);
            }
            Thread td13 = new Thread(ghidlvaosheetspancase);
            td13.Start("SpandrelForceCase");
            if (chspandrel.Checked)
            {
                ghiExceltam("COMB", "S", "Spandrel", cstd, cstc, ref dataTableExcel.spancomb);
            }
            Thread td14 = new Thread(ghidlvaosheetspancomb);
            td14.Start("SpandrelForceCombo");

            // A design table also requires its design list to be non-null.
            if (chtkdam.Checked)
            {
                if (DuLieuDesignEtab.DsDesignDam != null)
                {
                    ghiExcelthietkeDam(cstd, cstc, ref dataTableExcel.tkdam);
                }
            }
            Thread td16 = new Thread(ghidlvaosheettkdam);
            td16.Start("Concrete Beam Summary");
            //data table thiết kế cột
            if (chtkcot.Checked)
            {
                if (DuLieuDesignEtab.DsDesignCot != null)
                {
                    ghiExcelthietkeCot(cstd, cstc, ref dataTableExcel.tkcot);
                }
            }
            Thread td17 = new Thread(ghidlvaosheettkcot);
            td17.Start("Concrete Column Summary");

            // Joins run in start order, except that the column design thread is joined before the
            // beam design thread. Before each wait the label is updated and messages are pumped so
            // the form can repaint.
            lbthongbao.Text = "Ghi bảng: JointReactionsCase";
            Application.DoEvents();
            td1.Join();
            lbthongbao.Text = "Ghi bảng: JointReactionsComb";
            Application.DoEvents();
            td2.Join();

            lbthongbao.Text = "Ghi bảng: StoryDriftsCase";
            Application.DoEvents();
            td3.Join();
            lbthongbao.Text = "Ghi bảng: StoryDriftsComb";
            Application.DoEvents();
            td4.Join();

            lbthongbao.Text = "Ghi bảng: BeamForceCase";
            Application.DoEvents();
            td5.Join();
            lbthongbao.Text = "Ghi bảng: BeamForceCombo";
            Application.DoEvents();
            td6.Join();
            lbthongbao.Text = "Ghi bảng: BraceForceCase";
            Application.DoEvents();
            td7.Join();
            lbthongbao.Text = "Ghi bảng: BraceForceCombo";
            Application.DoEvents();
            td8.Join();
            lbthongbao.Text = "Ghi bảng: ColumnForceCase";
            Application.DoEvents();
            td9.Join();
            lbthongbao.Text = "Ghi bảng: ColumnForceCombo";
            Application.DoEvents();
            td10.Join();
            lbthongbao.Text = "Ghi bảng: PierForceCase";
            Application.DoEvents();
            td11.Join();
            lbthongbao.Text = "Ghi bảng: PierForceCombo";
            Application.DoEvents();
            td12.Join();
            lbthongbao.Text = "Ghi bảng: SpandrelForceCase";
            Application.DoEvents();
            td13.Join();
            lbthongbao.Text = "Ghi bảng: SpandrelForceCombo";
            Application.DoEvents();
            td14.Join();
            lbthongbao.Text = "Ghi bảng: Concrete Column Summary";
            Application.DoEvents();
            td17.Join();

            lbthongbao.Text = "Ghi bảng: Concrete Beam Summary";
            Application.DoEvents();
            td16.Join();
            // Example: folder C:\work and name tower give C:\work\tower-RDS.xls, saved in the
            // xlWorkbookNormal (.xls) format.
            string tenfilesaveas = Filename_ghitext + "\\" + Tenfile_text + "-RDS" + ".xls";
            excelWorkbook.SaveAs(tenfilesaveas,
                EXCEL.XlFileFormat.xlWorkbookNormal,
                oMissing, oMissing, oMissing, oMissing,
                EXCEL.XlSaveAsAccessMode.xlExclusive,
                oMissing, oMissing, oMissing, oMissing, oMissing);
            // Closes the workbook after SaveAs, then quits the Excel instance created at the start
            // of this method.
            excelWorkbook.Close(true, oMissing, oMissing);
            xlApp.Quit();
            MessageBox.Show("Hoàn thành ghi dữ liệu!");
        }
        /// <summary>
        /// Excel export into a new blank workbook saved at path. It walks tenbangExcel and, for
        /// each recognised name whose checkbox is ticked, builds the table with the same builders.
        /// Each table goes cell by cell into a newly added sheet named after it: the title in cell
        /// (1,1) and row i at sheet row i + 2. Names it does not recognise, such as the joint
        /// reaction and story drift tables, produce no sheet. Any exception is shown in a message
        /// box.
        /// </summary>
        public void XuatdulieuExcel(string path)
        {
            chonlist();
            int cstd;
            int cstc;
            cstd = cmbtang1.SelectedIndex;
            cstc = cmbtang2.SelectedIndex;
            Object oMissing = System.Reflection.Missing.Value;
            try
            {
                EXCEL.Application xlApp = new EXCEL.Application();
                EXCEL.Workbook xlWorkBook = xlApp.Workbooks.Add(oMissing);
                foreach (string l in tenbangExcel)
                {
                    // A fresh table is made for each name, because the builders append columns and
                    // rows.
                    DataTable dataTable = new DataTable();
                    bool ghidl = false;
                    if (l == "BeamForceCase")
                    {
                        if (chdam.Checked)
                        {
                            ghiExcelthanh("CASE", "B", "Beam", cstd, cstc, ref dataTable);
                            ghidl = true;
                        }
                    }
                    else if (l == "BeamForceCombo")
                    {
                        if (chdam.Checked)
                        {
                            ghiExcelthanh("COMB", "B", "Beam", cstd, cstc, ref dataTable);
                            ghidl = true;
                        }
                    }
                    else if (l == "BraceForceCase")
                    {

                        if (chbrace.Checked)
                        {
                            ghiExcelthanh("CASE", "D", "Brace", cstd, cstc, ref dataTable); ghidl = true;
                        }
                    }
                    else if (l == "BraceForceCombo")
                    {
                        if (chbrace.Checked)
                        {
                            ghiExcelthanh("COMB", "D", "Brace", cstd, cstc, ref dataTable);
                            ghidl = true;
                        }
                    }
                    else if (l == "ColumnForceCase")
                    {
                        if (chcot.Checked)
                        {
                            ghiExcelthanh("CASE", "C", "Column", cstd, cstc, ref dataTable);
                            ghidl = true;
                        }
                    }
                    else if (l == "ColumnForceCombo")
                    {
                        if (chcot.Checked)
                        {
                            ghiExcelthanh("COMB", "C", "Column", cstd, cstc, ref dataTable);
                            ghidl = true;
                        }
                    }
                    else if (l == "PierForceCase")
                    {
                        if (chvach.Checked)
                        {
                            ghiExceltam("CASE", "P", "Pier", cstd, cstc, ref dataTable);
                            ghidl = true;
                        }
                    }
                    else if (l == "PierForceCombo")
                    {
                        if (chvach.Checked)
                        {
                            ghiExceltam("COMB", "P", "Pier", cstd, cstc, ref dataTable);
                            ghidl = true;
                        }
                    }
                    else if (l == "SpandrelForceCase")
                    {
                        if (chspandrel.Checked)
                        {
                            ghiExceltam("CASE", "S", "Spandrel", cstd, cstc, ref dataTable);
                            ghidl = true;
                        }
                    }
                    else if (l == "SpandrelForceCombo")
                    {
                        if (chspandrel.Checked)
                        {
                            ghiExceltam("COMB", "S", "Spandrel", cstd, cstc, ref dataTable);
                            ghidl = true;
                        }
                    }
                    else if (l == "Concrete Beam Summary")
                    {
                        if (chtkdam.Checked)
                        {
                            ghiExcelthietkeDam(cstd, cstc, ref dataTable);
                            ghidl = true;
                        }
                    }
                    else if (l == "Concrete Column Summary")
                    {
                        //data table thiết kế cột
                        if (chtkcot.Checked)
                        {
                            ghiExcelthietkeCot(cstd, cstc, ref dataTable);
                            ghidl = true;
                        }
                    }

                    if (ghidl)
                    {
                        lbthongbao.Visible = true;
                        // Worksheets.Add with every argument missing lets Excel place the new
                        // sheet at its default position.
                        EXCEL.Worksheet xlWorkSheet = (EXCEL.Worksheet)xlWorkBook.Worksheets.Add(System.Type.Missing, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                        xlWorkSheet.Name = l;
                        lbthongbao.Text = "Tạo bảng: " + l;
                        xlWorkSheet.Cells[1, 1] = "TABLE: " + l;
                        for (int i = 0; i < dataTable.Rows.Count; i++)
                        {
                            for (int j = 0; j < dataTable.Columns.Count; j++)
                            {
                                // Every value is written as text, including numbers the builders
                                // have already formatted.
                                string giatrighiexcel = dataTable.Rows[i].ItemArray[j].ToString();
                                xlWorkSheet.Cells[i + 2, j + 1] = giatrighiexcel;
                                lbthongbao.Text = "Ghi dữ liệu dòng:" + i + ", cột" + j;
                            }
                        }
                        lbthongbao.Visible = false;
                    }
                }
                // Saved in the xlWorkbookNormal (.xls) format with exclusive access mode.
                xlWorkBook.SaveAs(path, EXCEL.XlFileFormat.xlWorkbookNormal, oMissing,
                        oMissing, oMissing, oMissing, EXCEL.XlSaveAsAccessMode.xlExclusive,
                        oMissing, oMissing, oMissing, oMissing, oMissing);
                xlWorkBook.Close(true, oMissing, oMissing);
                xlApp.Quit();
                MessageBox.Show("Hoàn thành ghi dữ liệu!");
            }
            catch (Exception t)
            {
                MessageBox.Show(t.Message);
            }

        }
        /// <summary>
        /// Sheet-writing threads of xuatdulieuExcel2. Each writes its own dataexcel table into the
        /// sheet of excelWorkbook named tenbang, in the layout XuatdulieuExcel uses: the title in
        /// cell (1,1) and DataTable row i on sheet row i + 2, every value as text.
        /// </summary>
        public void ghidlvaosheet(object tenbang, DataTable dataTable)
        {
            // Indexing Worksheets by a name the template does not contain throws a COM exception
            // on this thread.
            EXCEL.Worksheet xlWorkSheet = (EXCEL.Worksheet)excelWorkbook.Worksheets[tenbang];
            xlWorkSheet.Cells[1, 1] = "TABLE: " + tenbang;
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                for (int j = 0; j < dataTable.Columns.Count; j++)
                {
                    xlWorkSheet.Cells[i + 2, j + 1] = dataTable.Rows[i].ItemArray[j].ToString();
                }
            }
        }
        /// <summary>
        /// Each of the sixteen wrappers below binds one dataexcel table. This gives ghidlvaosheet
        /// the single object parameter that a parameterized Thread start needs, and the sheet name
        /// arrives as the thread argument.
        /// </summary>
        public void ghidlvaosheetplcase(object tenbang)
        {
            ghidlvaosheet(tenbang, dataTableExcel.plcase);
        }
        public void ghidlvaosheetplcomb(object tenbang)
        {
            ghidlvaosheet(tenbang, dataTableExcel.plcomb);
        }
        public void ghidlvaosheetstorydrifcase(object tenbang)
        {
            ghidlvaosheet(tenbang, dataTableExcel.cvtangcase);
        }
        public void ghidlvaosheetstorydrifcomb(object tenbang)
        {
            ghidlvaosheet(tenbang, dataTableExcel.cvtangcomb);
        }
        public void ghidlvaosheetbeamcase(object tenbang)
        {
            ghidlvaosheet(tenbang, dataTableExcel.beamcase);
        }
        public void ghidlvaosheetbeamcomb(object tenbang)
        {
            ghidlvaosheet(tenbang, dataTableExcel.beamcomb);
        }
        public void ghidlvaosheetbreaccase(object tenbang)
        {
            ghidlvaosheet(tenbang, dataTableExcel.breaccase);
        }
        public void ghidlvaosheetbreaccomb(object tenbang)
        {
            ghidlvaosheet(tenbang, dataTableExcel.breaccomb);
        }
        public void ghidlvaosheetcolumncase(object tenbang)
        {
            ghidlvaosheet(tenbang, dataTableExcel.columncase);
        }
        public void ghidlvaosheetcolumncomb(object tenbang)
        {
            ghidlvaosheet(tenbang, dataTableExcel.columncomb);
        }
        public void ghidlvaosheetpiercase(object tenbang)
        {
            ghidlvaosheet(tenbang, dataTableExcel.piercase);
        }
        public void ghidlvaosheetpiercomb(object tenbang)
        {
            ghidlvaosheet(tenbang, dataTableExcel.piercomb);
        }
        public void ghidlvaosheetspancase(object tenbang)
        {
            ghidlvaosheet(tenbang, dataTableExcel.spancase);
        }
        public void ghidlvaosheetspancomb(object tenbang)
        {
            ghidlvaosheet(tenbang, dataTableExcel.spancomb);
        }
        public void ghidlvaosheettkdam(object tenbang)
        {
            ghidlvaosheet(tenbang, dataTableExcel.tkdam);
        }
        public void ghidlvaosheettkcot(object tenbang)
        {
            ghidlvaosheet(tenbang, dataTableExcel.tkcot);
        }
        #endregion
        #region hàm ghi file text
        /// <summary>
        /// Returns true for an optional sign, digits, an optional dot and at least one trailing
        /// digit. For example, 12, -3.5 and .5 match, while 3., 1e3 and an empty string do not.
        /// </summary>
        public bool IsNumber(string pText)
        {
            Regex regex = new Regex(@"^[-+]?[0-9]*\.?[0-9]+$");
            return regex.IsMatch(pText);
        }
        /// <summary>
        /// Writes one table to its own file, replacing any existing file (FileMode.Create). The
        /// first line is TABLE: name ; rows ; columns, where the row count includes the heading and
        /// unit rows the builders add. Each following line joins one row's values with a semicolon
        /// and a space, so a row S1, B12 becomes S1; B12. Encoding.UTF8 makes the writer emit a
        /// byte order mark.
        /// </summary>
        public void ghitext(string path, string tensheet, DataTable dataTable)
        {
            FileStream fs = new FileStream(path, FileMode.Create);
            StreamWriter writer = new StreamWriter(fs, Encoding.UTF8);
            // Header line that gives the table name and its size, so the row and column counts can
            // be read before the data.
            writer.WriteLine("TABLE: " + tensheet + " ; " + dataTable.Rows.Count + " ; " + dataTable.Columns.Count);
            string so = "";
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                so = "";
                for (int j = 0; j < dataTable.Columns.Count; j++)
                {

                    string giatrighiexcel;
                    // The first value gets no separator; every later value is preceded by "; ".
                    if (j == 0)
                    {
                        giatrighiexcel = dataTable.Rows[i].ItemArray[j].ToString();
                        so = so + giatrighiexcel;
                    }
                    else
                    {
                        giatrighiexcel = dataTable.Rows[i].ItemArray[j].ToString();
                        so = so + "; " + giatrighiexcel;
                    }
                }
                writer.WriteLine(so);
            }
            // Flushes before closing the stream so the buffered text reaches the file.
            writer.Flush();
            fs.Close();
        }
        //phan luc nut
        public void ghiPLnut_case(object tenbang)
        {
            // The RDS writers share one pattern: build the table with a builder, then, in RDS mode
            // only, write it to <folder>\<name>-N.rds. The thread argument is not read; each
            // method fixes its own title. The suffixes run from 1 to 16. For beams the case file
            // is -1 and the combination file -2, while for columns, braces, piers and spandrels
            // the combination file has the lower number.
            DataTable dataTable = new DataTable();
            ghiExcelphanlucnut("CASE", ref dataTable);
            if (kieughiDL == "RDS")
            {
                // Joint reactions for load cases go to -13 and combinations to -14; story drifts
                // use -15 and -16.
                string tenfile = Filename_ghitext + "\\" + Tenfile_text + "-13.rds";
                ghitext(tenfile, "JointReactionsCase", dataTable);
            }
        }
        public void ghiPLnut_comb(object tenbang)
        {
            DataTable dataTable = new DataTable();
            ghiExcelphanlucnut("COMB", ref dataTable);
            if (kieughiDL == "RDS")
            {
                string tenfile = Filename_ghitext + "\\" + Tenfile_text + "-14.rds";
                ghitext(tenfile, "JointReactionsCombo", dataTable);
            }
        }
        //chuyen vi lech tang
        public void ghicvtang_case(object tenbang)
        {
            DataTable dataTable = new DataTable();
            ghiExcelStorydrifts("CASE", ref dataTable);
            if (kieughiDL == "RDS")
            {
                string tenfile = Filename_ghitext + "\\" + Tenfile_text + "-15.rds";
                ghitext(tenfile, "StoryDriftsCase", dataTable);
            }
        }
        public void ghicvtang_comb(object tenbang)
        {
            DataTable dataTable = new DataTable();
            ghiExcelStorydrifts("COMB", ref dataTable);
            if (kieughiDL == "RDS")
            {
                string tenfile = Filename_ghitext + "\\" + Tenfile_text + "-16.rds";
                ghitext(tenfile, "StoryDriftsComb", dataTable);
            }
        }
        // dầm
        public void ghiBeam_case(object tenbang)
        {
            DataTable dataTable = new DataTable();
            // Uses tangdau and tangcuoi, which BTNGHITEXT2_Click sets, rather than the combo
            // boxes.
            ghiExcelthanh("CASE", "B", "Beam", tangdau, tangcuoi, ref dataTable);
            if (kieughiDL == "RDS")
            {
                string tenfile = Filename_ghitext + "\\" + Tenfile_text + "-1.rds";
                ghitext(tenfile, "BeamForceCase", dataTable);
            }
        }
        public void ghiBeam_Comb(object tenbang)
        {
            DataTable dataTable = new DataTable();
            ghiExcelthanh("COMB", "B", "Beam", tangdau, tangcuoi, ref dataTable);
            if (kieughiDL == "RDS")
            {
                string tenfile = Filename_ghitext + "\\" + Tenfile_text + "-2.rds";
                ghitext(tenfile, "BeamForceCombo", dataTable);
            }

        }
        //cột
        public void ghiColumn_Comb(object tenbang)
        {
            DataTable dataTable = new DataTable();
            ghiExcelthanh("COMB", "C", "Column", tangdau, tangcuoi, ref dataTable);
            if (kieughiDL == "RDS")
            {
                string tenfile = Filename_ghitext + "\\" + Tenfile_text + "-3.rds";
                ghitext(tenfile, "ColumnForceCombo", dataTable);
            }
        }
        public void ghiColumn_case(object tenbang)
        {
            DataTable dataTable = new DataTable();
            ghiExcelthanh("CASE", "C", "Column", tangdau, tangcuoi, ref dataTable);
            if (kieughiDL == "RDS")
            {
                string tenfile = Filename_ghitext + "\\" + Tenfile_text + "-4.rds";
                ghitext(tenfile, "ColumnForceCase", dataTable);
            }

        }
        //giằng
        public void ghiBrace_Comb(object tenbang)
        {
            DataTable dataTable = new DataTable();
            ghiExcelthanh("COMB", "D", "Brace", tangdau, tangcuoi, ref dataTable);
            if (kieughiDL == "RDS")
            {
                string tenfile = Filename_ghitext + "\\" + Tenfile_text + "-5.rds";
                ghitext(tenfile, "BraceForceCombo", dataTable);
            }

        }
        public void ghiBrace_case(object tenbang)
        {
            DataTable dataTable = new DataTable();
            ghiExcelthanh("CASE", "D", "Brace", tangdau, tangcuoi, ref dataTable);
            if (kieughiDL == "RDS")
            {
                string tenfile = Filename_ghitext + "\\" + Tenfile_text + "-6.rds";
                ghitext(tenfile, "BraceForceCase", dataTable);
            }

        }
        //vách
        public void ghiPier_Comb(object tenbang)
        {
            DataTable dataTable = new DataTable();
            // Pier combinations go to -7 and pier cases to -8; spandrels follow with -9 and -10.
            ghiExceltam("COMB", "P", "Pier", tangdau, tangcuoi, ref dataTable);
            if (kieughiDL == "RDS")
            {
                string tenfile = Filename_ghitext + "\\" + Tenfile_text + "-7.rds";
                ghitext(tenfile, "PierForceCombo", dataTable);
            }
        }
        public void ghiPier_case(object tenbang)
        {
            DataTable dataTable = new DataTable();
            ghiExceltam("CASE", "P", "Pier", tangdau, tangcuoi, ref dataTable);
            if (kieughiDL == "RDS")
            {
                string tenfile = Filename_ghitext + "\\" + Tenfile_text + "-8.rds";
                ghitext(tenfile, "PierForceCase", dataTable);
            }

        }
        ///spandrel
        public void ghiSpandrel_Comb(object tenbang)
        {
            DataTable dataTable = new DataTable();
            ghiExceltam("COMB", "S", "Spandrel", tangdau, tangcuoi, ref dataTable);
            if (kieughiDL == "RDS")
            {
                string tenfile = Filename_ghitext + "\\" + Tenfile_text + "-9.rds";
                ghitext(tenfile, "SpandrelForceCombo", dataTable);
            }
        }
        public void ghiSpandrel_case(object tenbang)
        {
            DataTable dataTable = new DataTable();
            ghiExceltam("CASE", "S", "Spandrel", tangdau, tangcuoi, ref dataTable);
            if (kieughiDL == "RDS")
            {
                string tenfile = Filename_ghitext + "\\" + Tenfile_text + "-10.rds";
                ghitext(tenfile, "SpandrelForceCase", dataTable);
            }

        }
        //thiết kế dầm
        public void ghiKQtkdam(object tenbang)
        {
            DataTable dataTable = new DataTable();
            // Beam design goes to -11 and column design to -12.
            ghiExcelthietkeDam(tangdau, tangcuoi, ref dataTable);
            if (kieughiDL == "RDS")
            {
                string tenfile = Filename_ghitext + "\\" + Tenfile_text + "-11.rds";
                ghitext(tenfile, "Concrete Beam Summary", dataTable);
            }
        }
        public void ghiKQtkcot(object tenbang)
        {
            //data table thiết kế cột
            DataTable dataTable = new DataTable();
            ghiExcelthietkeCot(tangdau, tangcuoi, ref dataTable);
            if (kieughiDL == "RDS")
            {
                string tenfile = Filename_ghitext + "\\" + Tenfile_text + "-12.rds";
                ghitext(tenfile, "Concrete Column Summary", dataTable);
            }
        }

        /// <summary>
        /// RDS export that writes each checked table to its own numbered file. Each writer runs on
        /// a new thread that is joined at once, so the files are written one at a time while the
        /// calling thread waits; the label and DoEvents run between files. Order: load case tables
        /// for beams, columns, piers, spandrels and braces, then the same for combinations, then
        /// column and beam design, joint reactions and story drifts.
        /// </summary>
        public void xuatdulieuText2()
        {
            // Refreshes Taitrongchon and Tohoptaichon, which the frame and wall writers filter by.
            chonlist();
            lbthongbao.Visible = true;
            lbthongbao.Text = "Bắt đầu ghi dữ liệu";
            if (Taitrongchon != null)
            {
                if (chdam.Checked)
                {
                    Thread td5 = new Thread(ghiBeam_case);
                    td5.Start("BeamForceCase");
                    td5.Join();
                    lbthongbao.Text = "Hoàn thành bảng: BeamForceCase";
                    Application.DoEvents();
                }
                if (chcot.Checked)
                {
                    Thread td9 = new Thread(ghiColumn_case);
                    td9.Start("ColumnForceCase");
                    td9.Join();
                    lbthongbao.Text = "Hoàn thành bảng: ColumnForceCase";
                    Application.DoEvents();
                }

                if (chvach.Checked)
                {
                    Thread td11 = new Thread(ghiPier_case);
                    td11.Start("PierForceCase");
                    td11.Join();
                    lbthongbao.Text = "Hoàn thành bảng: PierForceCase";
                    Application.DoEvents();
                }

                if (chspandrel.Checked)
                {
                    Thread td13 = new Thread(ghiSpandrel_case);
                    td13.Start("SpandrelForceCase");
                    td13.Join();
                    lbthongbao.Text = "Hoàn thành bảng: SpandrelForceCase";
                    Application.DoEvents();
                }
                if (chbrace.Checked)
                {
                    Thread td7 = new Thread(ghiBrace_case);
                    td7.Start("BraceForceCase");
                    td7.Join();
                    lbthongbao.Text = "Hoàn thành bảng: BraceForceCase";
                    Application.DoEvents();
                }
            }
            if (Tohoptaichon != null)
            {
                if (chdam.Checked)
                {
                    Thread td6 = new Thread(ghiBeam_Comb);
                    td6.Start("BeamForceCombo");
                    td6.Join();
                    lbthongbao.Text = "Hoàn thành bảng: BeamForceCombo";
                    Application.DoEvents();
                }
                if (chcot.Checked)
                {
                    Thread td10 = new Thread(ghiColumn_Comb);
                    td10.Start("ColumnForceCombo");
                    td10.Join();
                    lbthongbao.Text = "Hoàn thành bảng: ColumnForceCombo";
                    Application.DoEvents();
                }

                if (chvach.Checked)
                {
                    Thread td12 = new Thread(ghiPier_Comb);
                    td12.Start("PierForceCombo");
                    td12.Join();
                    lbthongbao.Text = "Hoàn thành bảng: PierForceCombo";
                    Application.DoEvents();
                }

                if (chspandrel.Checked)
                {
                    Thread td14 = new Thread(ghiSpandrel_Comb);
                    td14.Start("SpandrelForceCombo");
                    td14.Join();
                    lbthongbao.Text = "Hoàn thành bảng: SpandrelForceCombo";
                    Application.DoEvents();
                }

                if (chbrace.Checked)
                {
                    Thread td8 = new Thread(ghiBrace_Comb);
                    td8.Start("BraceForceCombo");
                    td8.Join();
                    lbthongbao.Text = "Hoàn thành bảng: BraceForceCombo";
                    Application.DoEvents();
                }
            }
            // A design table is also skipped when its stored design list is null.
            if (chtkcot.Checked)
            {
                if (DuLieuDesignEtab.DsDesignCot != null)
                {
                    Thread td18 = new Thread(ghiKQtkcot);
                    td18.Start("Concrete Column Summary");
                    td18.Join();
                    lbthongbao.Text = "Hoàn thành bảng: Concrete Column Summary";
                    Application.DoEvents();
                }
            }
            if (chtkdam.Checked)
            {
                if (DuLieuDesignEtab.DsDesignDam != null)
                {
                    Thread td17 = new Thread(ghiKQtkdam);
                    td17.Start("Concrete Beam Summary");
                    td17.Join();
                    lbthongbao.Text = "Hoàn thành bảng: Concrete Beam Summary";
                    Application.DoEvents();
                }
            }
            //phản lực nút
            if (chphanlucnut.Checked)
            {
                Thread td1 = new Thread(ghiPLnut_case);
                td1.Start("JointReactionsCase");
                td1.Join();
                lbthongbao.Text = "Hoàn thành bảng: JointReactionsCase";
                Application.DoEvents();
            }
            if (chphanlucnut.Checked)
            {
                Thread td2 = new Thread(ghiPLnut_comb);
                td2.Start("JointReactionsCombo");
                td2.Join();
                lbthongbao.Text = "Hoàn thành bảng: JointReactionsCombo";
                Application.DoEvents();
            }
            if (chchuyenvilechtang.Checked)
            {
                Thread td3 = new Thread(ghicvtang_case);
                td3.Start("StoryDriftsCase");
                td3.Join();
                lbthongbao.Text = "Hoàn thành bảng: StoryDriftsCase";
                Application.DoEvents();
            }
            if (chchuyenvilechtang.Checked)
            {
                Thread td4 = new Thread(ghicvtang_comb);
                td4.Start("StoryDriftsComb");
                td4.Join();
                lbthongbao.Text = "Hoàn thành bảng: StoryDriftsComb";
                Application.DoEvents();
            }

            lbthongbao.Visible = false;

            MessageBox.Show("Hoàn thành ghi dữ liệu!");
        }
        /// <summary>
        /// Writes all registered tables to one text file at path, in tenbangExcel order. Each table
        /// is a TABLE: name ; rows ; columns line followed by its rows joined with "; ", the same
        /// layout ghitext uses per file. Joint reactions are included here, but the story drift
        /// names are not recognised and are skipped. The label is updated and DoEvents runs after
        /// every cell.
        /// </summary>
        public void xuatdulieuText(string path)
        {
            chonlist();
            int cstd;
            int cstc;
            cstd = cmbtang1.SelectedIndex;
            cstc = cmbtang2.SelectedIndex;

            // FileMode.Create replaces any existing file at path.
            FileStream fs = new FileStream(path, FileMode.Create);
            StreamWriter writer = new StreamWriter(fs, Encoding.UTF8);
            foreach (string l in tenbangExcel)
            {
                DataTable dataTable = new DataTable();
                bool ghidl = false;
                if (l == "BeamForceCase")
                {
                    if (chdam.Checked)
                    {
                        ghiExcelthanh("CASE", "B", "Beam", cstd, cstc, ref dataTable);
                        ghidl = true;
                    }
                }
                else if (l == "BeamForceCombo")
                {
                    if (chdam.Checked)
                    {
                        ghiExcelthanh("COMB", "B", "Beam", cstd, cstc, ref dataTable);
                        ghidl = true;
                    }
                }
                else if (l == "BraceForceCase")
                {

                    if (chbrace.Checked)
                    {
                        ghiExcelthanh("CASE", "D", "Brace", cstd, cstc, ref dataTable); ghidl = true;
                    }
                }
                else if (l == "BraceForceCombo")
                {
                    if (chbrace.Checked)
                    {
                        ghiExcelthanh("COMB", "D", "Brace", cstd, cstc, ref dataTable);
                        ghidl = true;
                    }
                }
                else if (l == "ColumnForceCase")
                {
                    if (chcot.Checked)
                    {
                        ghiExcelthanh("CASE", "C", "Column", cstd, cstc, ref dataTable);
                        ghidl = true;
                    }
                }
                else if (l == "ColumnForceCombo")
                {
                    if (chcot.Checked)
                    {
                        ghiExcelthanh("COMB", "C", "Column", cstd, cstc, ref dataTable);
                        ghidl = true;
                    }
                }
                else if (l == "PierForceCase")
                {
                    if (chvach.Checked)
                    {
                        ghiExceltam("CASE", "P", "Pier", cstd, cstc, ref dataTable);
                        ghidl = true;
                    }
                }
                else if (l == "PierForceCombo")
                {
                    if (chvach.Checked)
                    {
                        ghiExceltam("COMB", "P", "Pier", cstd, cstc, ref dataTable);
                        ghidl = true;
                    }
                }
                else if (l == "SpandrelForceCase")
                {
                    if (chspandrel.Checked)
                    {
                        ghiExceltam("CASE", "S", "Spandrel", cstd, cstc, ref dataTable);
                        ghidl = true;
                    }
                }
                else if (l == "SpandrelForceCombo")
                {
                    if (chspandrel.Checked)
                    {
                        ghiExceltam("COMB", "S", "Spandrel", cstd, cstc, ref dataTable);
                        ghidl = true;
                    }
                }
                else if (l == "Concrete Beam Summary")
                {
                    if (chtkdam.Checked)
                    {
                        ghiExcelthietkeDam(cstd, cstc, ref dataTable);
                        ghidl = true;
                    }
                }
                else if (l == "Concrete Column Summary")
                {
                    //data table thiết kế cột
                    if (chtkcot.Checked)
                    {
                        ghiExcelthietkeCot(cstd, cstc, ref dataTable);
                        ghidl = true;
                    }
                }
                else if (l == "JointReactionsCase")
                {
                    if (chphanlucnut.Checked)
                    {
                        ghiExcelphanlucnut("CASE", ref dataTable);
                        ghidl = true;
                    }
                }
                else if (l == "JointReactionsCombo")
                {
                    if (chphanlucnut.Checked)
                    {
                        ghiExcelphanlucnut("COMB", ref dataTable);
                        ghidl = true;
                    }
                }

                lbthongbao.Visible = true;
                if (ghidl)
                {
                    lbthongbao.Text = "Tạo bảng: " + l;
                    writer.WriteLine("TABLE: " + l + " ; " + dataTable.Rows.Count + " ; " + dataTable.Columns.Count);
                    string so = "";
                    for (int i = 0; i < dataTable.Rows.Count; i++)
                    {
                        so = "";
                        for (int j = 0; j < dataTable.Columns.Count; j++)
                        {
                            string giatrighiexcel = dataTable.Rows[i].ItemArray[j].ToString();
                            if (j == 0)
                            {
                                so = so + giatrighiexcel;
                            }
                            else
                            {
                                so = so + "; " + giatrighiexcel;
                            }

                            lbthongbao.Text = "Ghi dữ liệu dòng:" + i + ", cột" + j;
                            Application.DoEvents();
                        }
                        writer.WriteLine(so);
                    }
                }
            }
            lbthongbao.Visible = false;
            writer.Flush();
            fs.Close();
            MessageBox.Show("Hoàn thành ghi dữ liệu!");
        }
        #endregion


        /// <summary>
        /// Attaches to the ETABS instance that is already running, sets the present units to tonf,
        /// metres and degrees Celsius, reads the stories and fills both story combo boxes with
        /// them. It also clears cmbtenbang, tenbangExcel and the grid, so it must run before the
        /// readers that add table names. Only a failing GetStories is reported; the later reads
        /// assume it succeeded.
        /// </summary>
        public void Ketnoietab()
        {
            SapModel = null;
            EtabsObject = null;
            cHelper helper = new Helper();
            // GetObject attaches by program ID instead of starting a process. btndocdulieu_Click
            // calls this only after ktmoetabs shows that a model was opened.
            EtabsObject = helper.GetObject("CSI.ETABS.API.ETABSObject");
            SapModel = EtabsObject.SapModel;
            eUnits units = 0;
            // Ton_m_C fixes the units (tonf, tonf-m, m) that the builders' unit rows and the grid
            // headers assume.
            units = eUnits.Ton_m_C;
            ret = SapModel.SetPresentUnits(units);
            ret = SapModel.Story.GetStories(ref StoryEtab.NumberStories, ref StoryEtab.StoryNames, ref StoryEtab.StoryElevations, ref StoryEtab.StoryHeights, ref StoryEtab.IsMasterStory, ref StoryEtab.SimilarToStory, ref StoryEtab.SpliceAbove, ref StoryEtab.SpliceHeight);
            cmbtenbang.Items.Clear();
            // Each read starts from empty lists, so reading again repeats no story, case or table.
            tenbangExcel.Clear();
            cmbtang1.Items.Clear();
            cmbtang2.Items.Clear();
            // Setting ColumnCount to 0 removes the grid's columns, and its rows with them.
            stgdulieu.ColumnCount = 0;
            if (ret == 0)
            {
                if (StoryEtab.NumberStories > 0)
                {
                    for (int i = 0; i <= StoryEtab.StoryNames.Length - 1; i++)
                    {

                        cmbtang1.Items.Add(StoryEtab.StoryNames[i]);
                        cmbtang2.Items.Add(StoryEtab.StoryNames[i]);
                    }
                    // Setting Text to an existing item selects it, so the default range runs from
                    // the first story to the last, indexes 0 and NumberStories - 1.
                    cmbtang1.Text = StoryEtab.StoryNames[0];
                    cmbtang2.Text = StoryEtab.StoryNames[StoryEtab.StoryNames.Length - 1];
                }
            }
            else
            {
                MessageBox.Show("Kết nối không thành công!");
            }
        }

        /// <summary>
        /// Reads the load case and combination names and fills the two list boxes and the first two
        /// cmbtenbang entries. Every later reader loops over these arrays, so this must run before
        /// them.
        /// </summary>
        public void Taitrong_tohopTaitrong()
        {
            //***********************kiểm tra kiểu trường hợp tải *******************
            //khai báo biến kiểm tra kiểu trưởng hợp tải
            mangtenTHtaiLuu.Clear();
            ret = SapModel.LoadCases.GetNameList(ref SLTHTaiCaseFULL, ref MangTenTHTaiFULL);
            if (SLTHTaiCaseFULL > 0)
            {
                for (int i = 0; i <= SLTHTaiCaseFULL - 1; i++)
                {
                    // Only exact names are dropped: a case called Modal or ~LLRF is removed, while
                    // Modal-1 would be kept.
                    if (MangTenTHTaiFULL[i] != "Modal" && MangTenTHTaiFULL[i] != "~LLRF")
                    {
                        mangtenTHtaiLuu.Add(MangTenTHTaiFULL[i]);
                    }
                }
            }
            //lấy danh sách tổ hợp tải
            ret = SapModel.RespCombo.GetNameList(ref SlToHopFULL, ref MangTenToHopFULL);


            if (mangtenTHtaiLuu != null)
            {
                cmbtenbang.Items.Add("Trường hợp tải");
                // Setting Text selects the new entry. That raises SelectedIndexChanged, which
                // lists the load cases in the grid.
                cmbtenbang.Text = "Trường hợp tải";
                lsttaitrong.Items.Clear();
                foreach (string luuTHT in mangtenTHtaiLuu)
                {
                    lsttaitrong.Items.Add(luuTHT);
                }
            }
            // The combination entry and list box are filled only when there are two or more
            // combinations. With zero or one, neither is touched here, though the readers still
            // loop over every combination.
            if (SlToHopFULL > 1)
            {
                cmbtenbang.Items.Add("Tổ hợp tải");

                lsttohoptaitrong.Items.Clear();
                foreach (string l in MangTenToHopFULL)
                {
                    lsttohoptaitrong.Items.Add(l);
                }

            }
        }

        /// <summary>
        /// Resets and rebuilds the frame list. It gets every frame's unique name, label and story,
        /// keeps those whose label does not begin with L, and creates one empty DsNoiLucThanh entry
        /// per kept frame in the same order. The force readers later add results to these entries
        /// by position.
        /// </summary>
        public void docdulieuthanh()
        {
            SLPhanTuThanh = 0;
            Tenthanh_Unique.Clear();
            TenThanh_Label.Clear();
            TenThanh_Story.Clear();
            DsNoiLucThanh.Clear();
            frmtientrinh.ProgessbarValueMin();
            ret = SapModel.FrameObj.GetLabelNameList(ref SLPhanTuThanhFULL, ref TenThanh_UniqueFULL, ref TenThanh_LabelFULL, ref TenThanh_StoryFULL);
            if (SLPhanTuThanhFULL > 0)
            {
                for (int i = 0; i <= SLPhanTuThanhFULL - 1; i++)
                {
                    // Example: labels B12, C3, L7 and D1 keep B12, C3 and D1, so SLPhanTuThanh is
                    // 3 while SLPhanTuThanhFULL is 4.
                    if (TenThanh_LabelFULL[i].Substring(0, 1) != "L")
                    {
                        SLPhanTuThanh = SLPhanTuThanh + 1;
                        Tenthanh_Unique.Add(TenThanh_UniqueFULL[i]);
                        TenThanh_Label.Add(TenThanh_LabelFULL[i]);
                        TenThanh_Story.Add(TenThanh_StoryFULL[i]);
                    }
                }
            }
            //***************ghi tên phần tử vào class******************
            for (int i = 0; i <= Tenthanh_Unique.Count - 1; i++)
            {
                ArrDsNoiLucThanh DsThen = new ArrDsNoiLucThanh();
                DsThen.TenLabel = TenThanh_Label[i];
                DsThen.TenUnique = Tenthanh_Unique[i];
                DsThen.TenTang = TenThanh_Story[i];
                DsNoiLucThanh.Add(DsThen);
                frmtientrinh.captionLable2("Dữ liệu phần tử thanh số:" + i);
            }
            frmtientrinh.ProgessbarValueMax();
        }

        /// <summary>
        /// For each filtered load case, selects only that case for output and reads FrameForce for
        /// every kept frame. t counts frames in Tenthanh_Unique order, which matches DsNoiLucThanh,
        /// so each record lands in its own frame's NoiLucCase. Afterwards each entry holds one
        /// record per case, in mangtenTHtaiLuu order.
        /// </summary>
        public void docNoilucthanh_case()
        {
            foreach (string THT in mangtenTHtaiLuu)
            {
                int t = -1;
                // Output selection is reset and set to this one case, so each record holds only
                // this case's results.
                ret = SapModel.Results.Setup.DeselectAllCasesAndCombosForOutput();
                ret = SapModel.Results.Setup.SetCaseSelectedForOutput(THT);
                foreach (string ThLb in Tenthanh_Unique)
                {
                    ArrThongSoNoiLucThanhEtab DsThen = new ArrThongSoNoiLucThanhEtab();
                    DsThen.TenTruongHopTai = THT;
                    t = t + 1;
                    // Fills the record's arrays by reference: one entry per output station, with
                    // the object station, the element and element station, and the six force
                    // components.
                    ret = SapModel.Results.FrameForce(ThLb, eItemTypeElm1, ref DsThen.NumberResults, ref DsThen.Obj, ref DsThen.ObjSta, ref DsThen.Elm, ref DsThen.ElmSta, ref DsThen.LoadCase, ref DsThen.StepType, ref DsThen.StepNum, ref DsThen.P, ref DsThen.V2, ref DsThen.V3, ref DsThen.T, ref DsThen.M2, ref DsThen.M3);
                    DsNoiLucThanh[t].NoiLucCase.Add(DsThen);
                }
            }
        }
        /// <summary>
        /// Same as docNoilucthanh_case, but for every combination in MangTenToHopFULL, filling
        /// NoiLucCombo.
        /// </summary>
        public void docNoilucthanh_Comb()
        {
            for (int tt = 0; tt <= SlToHopFULL - 1; tt++)
            {
                int t = -1;
                ret = SapModel.Results.Setup.DeselectAllCasesAndCombosForOutput();
                ret = SapModel.Results.Setup.SetComboSelectedForOutput(MangTenToHopFULL[tt]);

                foreach (string ThLb in Tenthanh_Unique)
                {
                    ArrThongSoNoiLucThanhEtab DsThen = new ArrThongSoNoiLucThanhEtab();
                    DsThen.TenTruongHopTai = MangTenToHopFULL[tt];
                    t = t + 1;
                    ret = SapModel.Results.FrameForce(ThLb, eItemTypeElm1, ref DsThen.NumberResults, ref DsThen.Obj, ref DsThen.ObjSta, ref DsThen.Elm, ref DsThen.ElmSta, ref DsThen.LoadCase, ref DsThen.StepType, ref DsThen.StepNum, ref DsThen.P, ref DsThen.V2, ref DsThen.V3, ref DsThen.T, ref DsThen.M2, ref DsThen.M3);
                    DsNoiLucThanh[t].NoiLucCombo.Add(DsThen);
                }
            }
        }
        /// <summary>
        /// Full frame force read used by btndocdulieu_Click. It rebuilds the frame list, then reads
        /// case and combination forces with the same per-position scheme as docNoilucthanh_case and
        /// docNoilucthanh_Comb, adding progress updates. Finally it registers the six frame force
        /// tables.
        /// </summary>
        public void DocDuLieuNoiLucThanh()
        {
            docdulieuthanh();
            //***********************Đọc data nội lực*****************************
            //Đọc data case
            foreach (string THT in mangtenTHtaiLuu)
            {
                int t = -1;
                ret = SapModel.Results.Setup.DeselectAllCasesAndCombosForOutput();
                ret = SapModel.Results.Setup.SetCaseSelectedForOutput(THT);
                // The bar is reset for each case and filled when that case is done.
                frmtientrinh.ProgessbarValueMin();
                foreach (string ThLb in Tenthanh_Unique)
                {
                    ArrThongSoNoiLucThanhEtab DsThen = new ArrThongSoNoiLucThanhEtab();
                    DsThen.TenTruongHopTai = THT;
                    t = t + 1;
                    ret = SapModel.Results.FrameForce(ThLb, eItemTypeElm1, ref DsThen.NumberResults, ref DsThen.Obj, ref DsThen.ObjSta, ref DsThen.Elm, ref DsThen.ElmSta, ref DsThen.LoadCase, ref DsThen.StepType, ref DsThen.StepNum, ref DsThen.P, ref DsThen.V2, ref DsThen.V3, ref DsThen.T, ref DsThen.M2, ref DsThen.M3);
                    DsNoiLucThanh[t].NoiLucCase.Add(DsThen);
                    frmtientrinh.captionLable2("Nội lực phần tử thanh số:" + t);
                }
                frmtientrinh.ProgessbarValueMax();
            }
            //Đọc data tổ hợp
            for (int tt = 0; tt <= SlToHopFULL - 1; tt++)
            {
                int t = -1;
                ret = SapModel.Results.Setup.DeselectAllCasesAndCombosForOutput();
                ret = SapModel.Results.Setup.SetComboSelectedForOutput(MangTenToHopFULL[tt]);
                frmtientrinh.ProgessbarValueMin();
                foreach (string ThLb in Tenthanh_Unique)
                {
                    ArrThongSoNoiLucThanhEtab DsThen = new ArrThongSoNoiLucThanhEtab();
                    DsThen.TenTruongHopTai = MangTenToHopFULL[tt];
                    t = t + 1;
                    ret = SapModel.Results.FrameForce(ThLb, eItemTypeElm1, ref DsThen.NumberResults, ref DsThen.Obj, ref DsThen.ObjSta, ref DsThen.Elm, ref DsThen.ElmSta, ref DsThen.LoadCase, ref DsThen.StepType, ref DsThen.StepNum, ref DsThen.P, ref DsThen.V2, ref DsThen.V3, ref DsThen.T, ref DsThen.M2, ref DsThen.M3);
                    DsNoiLucThanh[t].NoiLucCombo.Add(DsThen);
                    frmtientrinh.captionLable2("Nội lực phần tử thanh số:" + t);
                }
                frmtientrinh.ProgessbarValueMax();
            }

            // Based on the total frame count before the L filter; with one frame or none, no frame
            // table is registered.
            if (SLPhanTuThanhFULL > 1)
            {
                cmbtenbang.Items.Add("BeamForceCase");
                cmbtenbang.Items.Add("BeamForceCombo");
                cmbtenbang.Items.Add("BraceForceCase");
                cmbtenbang.Items.Add("BraceForceCombo");
                cmbtenbang.Items.Add("ColumnForceCase");
                cmbtenbang.Items.Add("ColumnForceCombo");
                tenbangExcel.Add("BeamForceCase");
                tenbangExcel.Add("BeamForceCombo");
                tenbangExcel.Add("BraceForceCase");
                tenbangExcel.Add("BraceForceCombo");
                tenbangExcel.Add("ColumnForceCase");
                tenbangExcel.Add("ColumnForceCombo");
            }
        }

        /// <summary>
        /// Finds supported joints and reads their reactions. It first selects the first filtered
        /// load case and requests reactions for the group All. Each result row whose vertical
        /// reaction F3 exceeds 0.001 in absolute value marks a joint to keep. For each kept joint
        /// it then reads the label, the story, and one reaction record per load case and per
        /// combination. The list is rebuilt from empty on every call.
        /// </summary>
        public void docphanlucnut()
        {
            eItemTypeElm eItemTypeElm1 = eItemTypeElm.GroupElm;
            eItemTypeElm eItemTypeElm2 = eItemTypeElm.ObjectElm;
            ThongSoBaseReaction ketqua = new ThongSoBaseReaction();
            phanlucnut.Clear();
            if (mangtenTHtaiLuu != null)
            {
                string LoadCase = mangtenTHtaiLuu[0];
                ret = SapModel.Results.Setup.DeselectAllCasesAndCombosForOutput();
                ret = SapModel.Results.Setup.SetCaseSelectedForOutput(LoadCase);
                // The group All covers every object, so this single call lists reactions at all
                // joints for the first case.
                ret = SapModel.Results.JointReact("All", eItemTypeElm1, ref ketqua.NumberResults, ref ketqua.Obj, ref ketqua.Elm, ref ketqua.LoadCase, ref ketqua.StepType, ref ketqua.StepNum, ref ketqua.F1, ref ketqua.F2, ref ketqua.F3, ref ketqua.M1, ref ketqua.M2, ref ketqua.M3);
            }
            List<string> dspne = new List<string>();
            for (int t = 0; t < ketqua.NumberResults; t++)
            {
                // Example: an F3 of -12.4 keeps the joint and 0.0004 does not. Only the first load
                // case decides, so a joint with no vertical reaction in that case is not listed.
                if (Math.Abs(ketqua.F3[t]) > 0.001)
                {
                    dspne.Add(ketqua.Obj[t]);
                }
            }
            foreach (string tt in dspne)
            {
                luunutphanluc tennuto = new luunutphanluc();
                tennuto.tennut = tt;
                // Converts the unique point name into the label and story shown in the tables.
                ret = SapModel.PointObj.GetLabelFromName(tt, ref tennuto.tenlable, ref tennuto.tenstory);
                foreach (string LoadCase in mangtenTHtaiLuu)
                {
                    ret = SapModel.Results.Setup.DeselectAllCasesAndCombosForOutput();
                    ret = SapModel.Results.Setup.SetCaseSelectedForOutput(LoadCase);
                    ThongSoBaseReaction ketqua2 = new ThongSoBaseReaction();
                    // Reads this one joint as an object, with only the current case selected for
                    // output.
                    ret = SapModel.Results.JointReact(tt, eItemTypeElm2, ref ketqua2.NumberResults, ref ketqua2.Obj, ref ketqua2.Elm, ref ketqua2.LoadCase, ref ketqua2.StepType, ref ketqua2.StepNum, ref ketqua2.F1, ref ketqua2.F2, ref ketqua2.F3, ref ketqua2.M1, ref ketqua2.M2, ref ketqua2.M3);
                    tennuto.plnutcase.Add(ketqua2);
                }
                for (int tth = 0; tth <= SlToHopFULL - 1; tth++)
                {
                    ret = SapModel.Results.Setup.DeselectAllCasesAndCombosForOutput();
                    ret = SapModel.Results.Setup.SetComboSelectedForOutput(MangTenToHopFULL[tth]);
                    ThongSoBaseReaction ketqua3 = new ThongSoBaseReaction();
                    ret = SapModel.Results.JointReact(tt, eItemTypeElm2, ref ketqua3.NumberResults, ref ketqua3.Obj, ref ketqua3.Elm, ref ketqua3.LoadCase, ref ketqua3.StepType, ref ketqua3.StepNum, ref ketqua3.F1, ref ketqua3.F2, ref ketqua3.F3, ref ketqua3.M1, ref ketqua3.M2, ref ketqua3.M3);
                    tennuto.plnutcomb.Add(ketqua3);
                }
                frmtientrinh.captionLable2("Phản lực nút:" + tt);
                phanlucnut.Add(tennuto);
            }

            // Both joint table names are registered whenever the list object exists, even if no
            // joint was found.
            if (phanlucnut != null)
            {
                cmbtenbang.Items.Add("JointReactionsCase");
                cmbtenbang.Items.Add("JointReactionsCombo");
                tenbangExcel.Add("JointReactionsCase");
                tenbangExcel.Add("JointReactionsCombo");
            }
        }
        /// <summary>
        /// Reads concrete design summaries for every frame in DsNoiLucThanh, so it must run after
        /// DocDuLieuNoiLucThanh, as btndocdulieu_Click does. Labels starting with B or D are read
        /// as beams and those starting with C as columns; other labels are skipped.
        /// DuLieuDesignEtab is replaced first, so a repeated read starts empty.
        /// </summary>
        public void DocThietKeDamCot()
        {
            if (DsNoiLucThanh == null)
            {
                docdulieuthanh();
            }
            DuLieuDesignEtab = new ArrDesignEtab();
            //***********************Thiết kế dầm cột*****************************
            frmtientrinh.ProgessbarValueMin();
            foreach (ArrDsNoiLucThanh PT in DsNoiLucThanh)
            {
                if ((PT.TenLabel.Substring(0, 1) == "B") | (PT.TenLabel.Substring(0, 1) == "D"))
                {
                    ArrDesignDamEtab TS = new ArrDesignDamEtab();
                    TS.Tenlable = PT.TenLabel;
                    TS.Tentang = PT.TenTang;
                    TS.TenUnique = PT.TenUnique;
                    // eItemType.Objects asks for the single frame object named, rather than a
                    // group or the selection.
                    ret = SapModel.DesignConcrete.GetSummaryResultsBeam(TS.TenUnique, ref TS.TSdesignBeam.NumberItems, ref TS.TSdesignBeam.FrameName, ref TS.TSdesignBeam.Location, ref TS.TSdesignBeam.TopCombo, ref TS.TSdesignBeam.TopArea, ref TS.TSdesignBeam.BotCombo, ref TS.TSdesignBeam.BotArea, ref TS.TSdesignBeam.VMajorCombo, ref TS.TSdesignBeam.VMajorArea, ref TS.TSdesignBeam.TLCombo, ref TS.TSdesignBeam.TLArea, ref TS.TSdesignBeam.TTCombo, ref TS.TSdesignBeam.TTArea, ref TS.TSdesignBeam.ErrorSummary, ref TS.TSdesignBeam.WarningSummary, ETABS2016.eItemType.Objects);
                    // The design section name fills the Design Section column.
                    ret = SapModel.DesignConcrete.GetDesignSection(TS.TenUnique, ref TS.PropName);
                    if (ret == 0)
                    {
                        TS.TSdesignBeam.Name = PT.TenUnique;
                    }
                    // Frames for which the API returned no design stations (NumberItems 0) are
                    // left out.
                    if (TS.TSdesignBeam.NumberItems > 0)
                    {
                        DuLieuDesignEtab.DsDesignDam.Add(TS);
                    }
                    frmtientrinh.captionLable2("Kết quả thiết kế dầm:" + PT.TenLabel);
                }

                else if (PT.TenLabel.Substring(0, 1) == "C")
                {
                    ArrDesignCotEtab DS = new ArrDesignCotEtab();
                    DS.Tenlable = PT.TenLabel;
                    DS.Tentang = PT.TenTang;
                    DS.TenUnique = PT.TenUnique;
                    ret = SapModel.DesignConcrete.GetSummaryResultsColumn(DS.TenUnique, ref DS.TSdesignColumn.NumberItems, ref DS.TSdesignColumn.FrameName, ref DS.TSdesignColumn.MyOption, ref DS.TSdesignColumn.Location, ref DS.TSdesignColumn.PMMCombo, ref DS.TSdesignColumn.PMMArea, ref DS.TSdesignColumn.PMMRatio, ref DS.TSdesignColumn.VMajorCombo, ref DS.TSdesignColumn.AVMajor, ref DS.TSdesignColumn.VMinorCombo, ref DS.TSdesignColumn.AVMinor, ref DS.TSdesignColumn.ErrorSummary, ref DS.TSdesignColumn.WarningSummary, ETABS2016.eItemType.Objects);
                    ret = SapModel.DesignConcrete.GetDesignSection(DS.TenUnique, ref DS.PropName);
                    if (ret == 0)
                    {
                        DS.TSdesignColumn.Name = PT.TenUnique;
                    }
                    if (DS.TSdesignColumn.NumberItems > 0)
                    {
                        DuLieuDesignEtab.DsDesignCot.Add(DS);
                    }
                    frmtientrinh.captionLable2("Kết quả thiết kế cột:" + PT.TenLabel);
                }
            }
            frmtientrinh.ProgessbarValueMax();
            // The design code is read once and appended to both table entries, where
            // cmbtenbang_SelectedIndexChanged expects it.
            ret = SapModel.DesignConcrete.GetCode(ref TCTT);
            if (DuLieuDesignEtab.DsDesignDam != null)
            {
                cmbtenbang.Items.Add("Concrete Beam Summary" + " - " + TCTT);
                tenbangExcel.Add("Concrete Beam Summary");
            }
            if (DuLieuDesignEtab.DsDesignCot != null)
            {
                cmbtenbang.Items.Add("Concrete Column Summary" + " - " + TCTT);
                tenbangExcel.Add("Concrete Column Summary");
            }
        }

        /// <summary>
        /// Builds DsStoryPier and DsStoryPierCombo from the first load case record and the first
        /// combination record. Pass one collects distinct story names in the order they first
        /// appear. Pass two collects, for each story, the distinct pier names at that story.
        /// Example: rows (S2,P1), (S2,P2), (S1,P1), (S2,P1) give S2 with P1 and P2, then S1 with
        /// P1. Callers must make sure NoiLucCase[0] exists.
        /// </summary>
        public void locvach()
        {
            bool kt = true;
            int i = 0;
            if (DsNoiLucPier.NoiLucCase != null)
            {
                //lọc vách toàn bộ file
                for (int j = 0; j <= DsNoiLucPier.NoiLucCase[0].NumberResults - 1; j++)
                {
                    ArrDsStoryPier ds = new ArrDsStoryPier();
                    // The first row always opens a new story. For later rows, kt marks whether the
                    // row's story is already listed.
                    if (j == 0)
                    {
                        ds.TenTang = DsNoiLucPier.NoiLucCase[0].StoryNames[j];
                        DsStoryPier.Add(ds);
                    }
                    else
                    {
                        kt = false;
                        for (int k = 0; k <= DsStoryPier.Count - 1; k++)
                        {
                            if (DsStoryPier[k].TenTang == DsNoiLucPier.NoiLucCase[0].StoryNames[j])
                            {
                                kt = true;
                                break;
                            }
                        }
                        if (kt == false)
                        {
                            ds.TenTang = DsNoiLucPier.NoiLucCase[0].StoryNames[j];
                            DsStoryPier.Add(ds);
                        }

                    }
                    frmtientrinh.captionLable2("Lọc vách số:" + j);
                }
            }

            //lọc vách từng tầng
            for (int t = 0; t <= DsStoryPier.Count - 1; t++)
            {
                i = 0;
                // Each story rescans all rows of the first record to gather its pier names.
                for (int h = 0; h <= DsNoiLucPier.NoiLucCase[0].NumberResults - 1; h++)
                {
                    string tenvach = "";
                    if (DsStoryPier[t].TenTang == DsNoiLucPier.NoiLucCase[0].StoryNames[h])
                    {
                        // i is 0 until the story's first pier is added, so that pier is taken
                        // without a search.
                        if (i == 0)
                        {
                            tenvach = DsNoiLucPier.NoiLucCase[0].PierSpandrelName[h];
                            DsStoryPier[t].TenPier.Add(tenvach);
                            i = i + 1;
                        }
                        else
                        {
                            kt = false;
                            for (int k = 0; k <= DsStoryPier[t].TenPier.Count - 1; k++)
                            {
                                if (DsStoryPier[t].TenPier[k] == DsNoiLucPier.NoiLucCase[0].PierSpandrelName[h])
                                {
                                    kt = true;
                                    break;
                                }
                            }
                            if (kt == false)
                            {
                                tenvach = DsNoiLucPier.NoiLucCase[0].PierSpandrelName[h];
                                DsStoryPier[t].TenPier.Add(tenvach);
                            }
                        }
                    }
                    frmtientrinh.captionLable2("Sắp xếp vách số:" + t);
                }

            }

            // The combination grouping runs only when at least one combination record exists;
            // otherwise DsStoryPierCombo stays empty and the loop below does nothing.
            if (DsNoiLucPier.NoiLucCombo != null && DsNoiLucPier.NoiLucCombo.Count > 0)
            {
                //lọc vách toàn bộ file
                for (int j = 0; j <= DsNoiLucPier.NoiLucCombo[0].NumberResults - 1; j++)
                {
                    ArrDsStoryPier ds = new ArrDsStoryPier();
                    if (j == 0)
                    {
                        ds.TenTang = DsNoiLucPier.NoiLucCombo[0].StoryNames[j];
                        DsStoryPierCombo.Add(ds);
                    }
                    else
                    {
                        kt = false;
                        for (int k = 0; k <= DsStoryPierCombo.Count - 1; k++)
                        {
                            if (DsStoryPierCombo[k].TenTang == DsNoiLucPier.NoiLucCombo[0].StoryNames[j])
                            {
                                kt = true;
                                break;
                            }
                        }
                        if (kt == false)
                        {
                            ds.TenTang = DsNoiLucPier.NoiLucCombo[0].StoryNames[j];
                            DsStoryPierCombo.Add(ds);
                        }

                    }
                    frmtientrinh.captionLable2("Lọc vách số:" + j);
                }
            }

            //lọc vách từng tầng
            for (int t = 0; t <= DsStoryPierCombo.Count - 1; t++)
            {
                i = 0;
                for (int h = 0; h <= DsNoiLucPier.NoiLucCombo[0].NumberResults - 1; h++)
                {
                    string tenvach = "";
                    if (DsStoryPierCombo[t].TenTang == DsNoiLucPier.NoiLucCombo[0].StoryNames[h])
                    {
                        if (i == 0)
                        {
                            tenvach = DsNoiLucPier.NoiLucCombo[0].PierSpandrelName[h];
                            DsStoryPierCombo[t].TenPier.Add(tenvach);
                            i = i + 1;
                        }
                        else
                        {
                            kt = false;
                            for (int k = 0; k <= DsStoryPierCombo[t].TenPier.Count - 1; k++)
                            {
                                if (DsStoryPierCombo[t].TenPier[k] == DsNoiLucPier.NoiLucCombo[0].PierSpandrelName[h])
                                {
                                    kt = true;
                                    break;
                                }
                            }
                            if (kt == false)
                            {
                                tenvach = DsNoiLucPier.NoiLucCombo[0].PierSpandrelName[h];
                                DsStoryPierCombo[t].TenPier.Add(tenvach);
                            }
                        }
                    }
                }
                frmtientrinh.captionLable2("Sắp xếp vách số:" + t);

            }
        }

        /// <summary>
        /// The same two-pass grouping as locvach, applied to DsNoiLucSpandrel to fill
        /// DsStorySpandrel and DsStorySpandrelCombo, without progress captions.
        /// </summary>
        public void locSpandrel()
        {
            bool kt = true;
            int i = 0;
            if (DsNoiLucSpandrel.NoiLucCase != null)
            {
                //lọc vách toàn bộ file
                for (int j = 0; j <= DsNoiLucSpandrel.NoiLucCase[0].NumberResults - 1; j++)
                {
                    ArrDsStoryPier ds = new ArrDsStoryPier();
                    if (j == 0)
                    {
                        ds.TenTang = DsNoiLucSpandrel.NoiLucCase[0].StoryNames[j];
                        DsStorySpandrel.Add(ds);
                    }
                    else
                    {
                        kt = false;
                        for (int k = 0; k <= DsStorySpandrel.Count - 1; k++)
                        {
                            if (DsStorySpandrel[k].TenTang == DsNoiLucSpandrel.NoiLucCase[0].StoryNames[j])
                            {
                                kt = true;
                                break;
                            }
                        }
                        if (kt == false)
                        {
                            ds.TenTang = DsNoiLucSpandrel.NoiLucCase[0].StoryNames[j];
                            DsStorySpandrel.Add(ds);
                        }

                    }
                }
            }

            //lọc vách từng tầng
            for (int t = 0; t <= DsStorySpandrel.Count - 1; t++)
            {
                i = 0;
                for (int h = 0; h <= DsNoiLucSpandrel.NoiLucCase[0].NumberResults - 1; h++)
                {
                    string tenvach = "";
                    if (DsStorySpandrel[t].TenTang == DsNoiLucSpandrel.NoiLucCase[0].StoryNames[h])
                    {
                        if (i == 0)
                        {
                            tenvach = DsNoiLucSpandrel.NoiLucCase[0].PierSpandrelName[h];
                            DsStorySpandrel[t].TenPier.Add(tenvach);
                            i = i + 1;
                        }
                        else
                        {
                            kt = false;
                            for (int k = 0; k <= DsStorySpandrel[t].TenPier.Count - 1; k++)
                            {
                                if (DsStorySpandrel[t].TenPier[k] == DsNoiLucSpandrel.NoiLucCase[0].PierSpandrelName[h])
                                {
                                    kt = true;
                                    break;
                                }
                            }
                            if (kt == false)
                            {
                                tenvach = DsNoiLucSpandrel.NoiLucCase[0].PierSpandrelName[h];
                                DsStorySpandrel[t].TenPier.Add(tenvach);
                            }
                        }
                    }
                }

            }

            if (DsNoiLucSpandrel.NoiLucCombo != null && DsNoiLucSpandrel.NoiLucCombo.Count > 0)
            {
                //lọc vách toàn bộ file
                for (int j = 0; j <= DsNoiLucSpandrel.NoiLucCombo[0].NumberResults - 1; j++)
                {
                    ArrDsStoryPier ds = new ArrDsStoryPier();
                    if (j == 0)
                    {
                        ds.TenTang = DsNoiLucSpandrel.NoiLucCombo[0].StoryNames[j];
                        DsStorySpandrelCombo.Add(ds);
                    }
                    else
                    {
                        kt = false;
                        for (int k = 0; k <= DsStorySpandrelCombo.Count - 1; k++)
                        {
                            if (DsStorySpandrelCombo[k].TenTang == DsNoiLucSpandrel.NoiLucCombo[0].StoryNames[j])
                            {
                                kt = true;
                                break;
                            }
                        }
                        if (kt == false)
                        {
                            ds.TenTang = DsNoiLucSpandrel.NoiLucCombo[0].StoryNames[j];
                            DsStorySpandrelCombo.Add(ds);
                        }

                    }
                }
            }

            //lọc vách từng tầng
            for (int t = 0; t <= DsStorySpandrelCombo.Count - 1; t++)
            {
                i = 0;
                for (int h = 0; h <= DsNoiLucSpandrel.NoiLucCombo[0].NumberResults - 1; h++)
                {
                    string tenvach = "";
                    if (DsStorySpandrelCombo[t].TenTang == DsNoiLucSpandrel.NoiLucCombo[0].StoryNames[h])
                    {
                        if (i == 0)
                        {
                            tenvach = DsNoiLucSpandrel.NoiLucCombo[0].PierSpandrelName[h];
                            DsStorySpandrelCombo[t].TenPier.Add(tenvach);
                            i = i + 1;
                        }
                        else
                        {
                            kt = false;
                            for (int k = 0; k <= DsStorySpandrelCombo[t].TenPier.Count - 1; k++)
                            {
                                if (DsStorySpandrelCombo[t].TenPier[k] == DsNoiLucSpandrel.NoiLucCombo[0].PierSpandrelName[h])
                                {
                                    kt = true;
                                    break;
                                }
                            }
                            if (kt == false)
                            {
                                tenvach = DsNoiLucSpandrel.NoiLucCombo[0].PierSpandrelName[h];
                                DsStorySpandrelCombo[t].TenPier.Add(tenvach);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Reads pier and spandrel forces for every filtered load case and every combination into
        /// fresh containers, then groups them by story. Each API call returns rows for all piers
        /// (or all spandrels) at once, so one record is stored per case or combination.
        /// </summary>
        public void DocDuLieuNoiLucPierSpandrel()
        {
            //***********************Đọc data nội lực vách*****************************
            DsNoiLucPier = new ArrDsNoiLucPierSpandrel();
            DsNoiLucSpandrel = new ArrDsNoiLucPierSpandrel();
            // The story groupings are cleared here because locvach and locSpandrel only append to
            // them.
            DsStoryPier.Clear();
            DsStoryPierCombo.Clear();
            DsStorySpandrel.Clear();
            DsStorySpandrelCombo.Clear();
            frmtientrinh.ProgessbarValueMin();
            frmtientrinh.captionLable2("Nội lực vách");
            //lấy tên pier
            ret = SapModel.PierLabel.GetNameList(ref SlPier, ref MangTenPier);
            //Đọc data case
            foreach (string THT in mangtenTHtaiLuu)
            {
                ret = SapModel.Results.Setup.DeselectAllCasesAndCombosForOutput();
                ret = SapModel.Results.Setup.SetCaseSelectedForOutput(THT);
                ArrThongSoNoiLucPierSpandrelEtab DsCasePier = new ArrThongSoNoiLucPierSpandrelEtab();
                // PierForce takes no pier name; it returns every pier's rows for the output
                // currently selected.
                ret = SapModel.Results.PierForce(ref DsCasePier.NumberResults, ref DsCasePier.StoryNames, ref DsCasePier.PierSpandrelName, ref DsCasePier.LoadCase, ref DsCasePier.Location, ref DsCasePier.P, ref DsCasePier.V2, ref DsCasePier.V3, ref DsCasePier.T, ref DsCasePier.M2, ref DsCasePier.M3);
                DsNoiLucPier.NoiLucCase.Add(DsCasePier);
            }
            frmtientrinh.captionLable2("Tổ hợp nội lực vách");
            //Đọc data tổ hợp
            for (int tt = 0; tt <= SlToHopFULL - 1; tt++)
            {
                ret = SapModel.Results.Setup.DeselectAllCasesAndCombosForOutput();
                ret = SapModel.Results.Setup.SetComboSelectedForOutput(MangTenToHopFULL[tt]);
                ArrThongSoNoiLucPierSpandrelEtab DsCombPier = new ArrThongSoNoiLucPierSpandrelEtab();
                ret = SapModel.Results.PierForce(ref DsCombPier.NumberResults, ref DsCombPier.StoryNames, ref DsCombPier.PierSpandrelName, ref DsCombPier.LoadCase, ref DsCombPier.Location, ref DsCombPier.P, ref DsCombPier.V2, ref DsCombPier.V3, ref DsCombPier.T, ref DsCombPier.M2, ref DsCombPier.M3);
                DsNoiLucPier.NoiLucCombo.Add(DsCombPier);
            }

            // Grouping runs only when the first load case returned more than one row. With a
            // single row or none, DsStoryPier stays empty and the pier tables show no data.
            if (DsNoiLucPier.NoiLucCase != null && DsNoiLucPier.NoiLucCase[0].P != null && DsNoiLucPier.NoiLucCase[0].P.Length > 1)
            {//lọc pier
                frmtientrinh.captionLable2("Lọc phần tử vách");
                locvach();
                frmtientrinh.ProgessbarValueMax();
            }
            //***********************Đọc data nội lực Spandrel*****************************
            frmtientrinh.ProgessbarValueMin();
            frmtientrinh.captionLable2("Nội lực Spandrel");
            //lấy tên spandrel
            ret = SapModel.SpandrelLabel.GetNameList(ref SlSpandrel, ref MangTenSpandrel, ref SpandrelBoolean);
            //Đọc data case
            foreach (string THT in mangtenTHtaiLuu)
            {
                ret = SapModel.Results.Setup.DeselectAllCasesAndCombosForOutput();
                ret = SapModel.Results.Setup.SetCaseSelectedForOutput(THT);
                ArrThongSoNoiLucPierSpandrelEtab DsCasePier = new ArrThongSoNoiLucPierSpandrelEtab();
                ret = SapModel.Results.SpandrelForce(ref DsCasePier.NumberResults, ref DsCasePier.StoryNames, ref DsCasePier.PierSpandrelName, ref DsCasePier.LoadCase, ref DsCasePier.Location, ref DsCasePier.P, ref DsCasePier.V2, ref DsCasePier.V3, ref DsCasePier.T, ref DsCasePier.M2, ref DsCasePier.M3);
                DsNoiLucSpandrel.NoiLucCase.Add(DsCasePier);
            }
            frmtientrinh.captionLable2("Tổ hợp nội lực Spandrel");
            //Đọc data tổ hợp
            for (int tt = 0; tt <= SlToHopFULL - 1; tt++)
            {
                ret = SapModel.Results.Setup.DeselectAllCasesAndCombosForOutput();
                ret = SapModel.Results.Setup.SetComboSelectedForOutput(MangTenToHopFULL[tt]);
                ArrThongSoNoiLucPierSpandrelEtab DsCombPier = new ArrThongSoNoiLucPierSpandrelEtab();
                ret = SapModel.Results.SpandrelForce(ref DsCombPier.NumberResults, ref DsCombPier.StoryNames, ref DsCombPier.PierSpandrelName, ref DsCombPier.LoadCase, ref DsCombPier.Location, ref DsCombPier.P, ref DsCombPier.V2, ref DsCombPier.V3, ref DsCombPier.T, ref DsCombPier.M2, ref DsCombPier.M3);
                DsNoiLucSpandrel.NoiLucCombo.Add(DsCombPier);
            }

            if (DsNoiLucSpandrel.NoiLucCase != null && DsNoiLucSpandrel.NoiLucCase[0].P != null && DsNoiLucSpandrel.NoiLucCase[0].P.Length > 1)
            {//lọc pier
                frmtientrinh.captionLable2("Lọc phần tử Spandrel");
                locSpandrel();
                frmtientrinh.ProgessbarValueMax();
            }
            // The table names depend on whether pier or spandrel labels exist, not on whether any
            // rows were grouped.
            if (MangTenPier != null)
            {
                cmbtenbang.Items.Add("PierForceCase");
                cmbtenbang.Items.Add("PierForceCombo");
                tenbangExcel.Add("PierForceCase");
                tenbangExcel.Add("PierForceCombo");
            }
            if (MangTenSpandrel != null)
            {
                cmbtenbang.Items.Add("SpandrelForceCase");
                cmbtenbang.Items.Add("SpandrelForceCombo");
                tenbangExcel.Add("SpandrelForceCase");
                tenbangExcel.Add("SpandrelForceCombo");
            }
        }

        /// <summary>
        /// Reads the story drift tables: one StoryDrifts record per filtered load case and one per
        /// combination, each selected alone for output. Both table names are registered after every
        /// read.
        /// </summary>
        public void docbangstorydrif()
        {
            chuyenvilechtang.Clear();
            chuyenvilechtangComb.Clear();
            foreach (string THT in mangtenTHtaiLuu)
            {
                ret = SapModel.Results.Setup.DeselectAllCasesAndCombosForOutput();
                ret = SapModel.Results.Setup.SetCaseSelectedForOutput(THT);
                bangStorydriff dl = new bangStorydriff();
                // Each record holds every drift row the API returns for the selected case, across
                // stories and directions.
                ret = SapModel.Results.StoryDrifts(ref dl.NumberResults, ref dl.Story, ref dl.LoadCase, ref dl.StepType, ref dl.StepNum, ref dl.Direction, ref dl.Drift, ref dl.Label, ref dl.X, ref dl.Y, ref dl.Z);
                chuyenvilechtang.Add(dl);
                frmtientrinh.captionLable2("Chuyển vị lệch tầng trường hợp tải:" + THT);
            }
            for (int tt = 0; tt <= SlToHopFULL - 1; tt++)
            {
                ret = SapModel.Results.Setup.DeselectAllCasesAndCombosForOutput();
                ret = SapModel.Results.Setup.SetComboSelectedForOutput(MangTenToHopFULL[tt]);
                bangStorydriff dl = new bangStorydriff();
                ret = SapModel.Results.StoryDrifts(ref dl.NumberResults, ref dl.Story, ref dl.LoadCase, ref dl.StepType, ref dl.StepNum, ref dl.Direction, ref dl.Drift, ref dl.Label, ref dl.X, ref dl.Y, ref dl.Z);
                chuyenvilechtangComb.Add(dl);
                frmtientrinh.captionLable2("Chuyển vị lệch tầng trường hợp tải:" + MangTenToHopFULL[tt]);
            }

            if (chuyenvilechtang != null)
            {
                cmbtenbang.Items.Add("StoryDriftsCase");
                tenbangExcel.Add("StoryDriftsCase");
            }
            if (chuyenvilechtangComb != null)
            {
                cmbtenbang.Items.Add("StoryDriftsComb");
                tenbangExcel.Add("StoryDriftsComb");
            }

        }

        /// <summary>
        /// Chooses which station indexes of a frame force record are written. With n = chieudaimang
        /// stations, columns (kieu C) keep the two ends, 0 and n - 1. Other kinds keep the ends,
        /// the middle (n - 1) / 2 and one point between the middle and each end, all with integer
        /// division. Example: n = 7 gives 0, 1, 3, 4, 6, and n = 5 gives 0, 1, 2, 3, 4. Indexes are
        /// appended to vt, so callers pass a new list.
        /// </summary>
        public void vitrimc(string kieu, int chieudaimang, ref List<int> vt)
        {
            if (kieu == "C")
            {
                vt.Add(0);
                vt.Add(chieudaimang - 1);
            }
            else
            {
                int khoang = 0;
                vt.Add(khoang);
                //khoảng chia
                int khoangchia = Convert.ToInt16((chieudaimang - 1) / 2);
                khoang = Convert.ToInt16(khoangchia / 2);
                vt.Add(khoang);
                vt.Add(khoangchia);
                // Point between the middle and the last index, (n - 1 + middle) / 2; for n = 7
                // this is (6 + 3) / 2 = 4.
                khoang = Convert.ToInt16((chieudaimang - 1 + khoangchia) / 2);
                vt.Add(khoang);
                vt.Add(chieudaimang - 1);
            }
        }

        /// <summary>
        /// Shows frame forces for one member kind in the grid. Unlike ghiExcelthanh, it covers
        /// every story and every stored case or combination, with no range or list box filter. It
        /// adds grid rows directly, using the same station choice from vitrimc. The caller removes
        /// the grid's columns before calling.
        /// </summary>
        public void hienthidlthanh(string kieutai, string kieuthanh, string kieucolumn)
        {
            lbthongbao.Visible = true;
            // Units are part of the header text here, instead of a separate unit row.
            stgdulieu.Columns.Add("cl1", "Story");
            stgdulieu.Columns.Add("cl2", kieucolumn);
            stgdulieu.Columns.Add("cl3", "Unique Name");
            stgdulieu.Columns.Add("cl4", "Load Case/Combo");
            stgdulieu.Columns.Add("cl5", "Station m");
            stgdulieu.Columns.Add("cl6", "P tonf");
            stgdulieu.Columns.Add("cl7", "V2 tonf");
            stgdulieu.Columns.Add("cl8", "V3 tonf");
            stgdulieu.Columns.Add("cl9", "T tonf");
            stgdulieu.Columns.Add("cl10", "M2 tonf-m");
            stgdulieu.Columns.Add("cl11", "M3 tonf-m");
            stgdulieu.Columns.Add("cl12", "Element");
            stgdulieu.Columns.Add("cl13", "Element Station m");
            stgdulieu.Columns.Add("cl14", "Location");
            if (StoryEtab.NumberStories > 0)
            {
                for (int i = 0; i <= StoryEtab.NumberStories - 1; i++)
                {
                    for (int j = 0; j <= SLPhanTuThanh - 1; j++)
                    {
                        if (DsNoiLucThanh[j].TenTang == StoryEtab.StoryNames[i])
                        {
                            string kieu = DsNoiLucThanh[j].TenLabel.Substring(0, 1);
                            if (kieu == kieuthanh)
                            {
                                if (kieutai == "COMB")
                                {
                                    foreach (ArrThongSoNoiLucThanhEtab vitricauhinh in DsNoiLucThanh[j].NoiLucCombo)
                                    {
                                        List<int> b = new List<int>();
                                        vitrimc(kieu, vitricauhinh.ElmSta.Length, ref b);
                                        for (int k = 0; k <= vitricauhinh.ElmSta.Length - 1; k++)
                                        {
                                            foreach (int t in b)
                                            {
                                                if (k == t)
                                                {
                                                    stgdulieu.Rows.Add(new object[] { DsNoiLucThanh[j].TenTang, DsNoiLucThanh[j].TenLabel, DsNoiLucThanh[j].TenUnique, vitricauhinh.TenTruongHopTai, string.Format("{0:0.00}", vitricauhinh.ObjSta[k]), string.Format("{0:0.00}", vitricauhinh.P[k]), string.Format("{0:0.00}", vitricauhinh.V2[k]), string.Format("{0:0.00}", vitricauhinh.V3[k]), string.Format("{0:0.00}", vitricauhinh.T[k]), string.Format("{0:0.00}", vitricauhinh.M2[k]), string.Format("{0:0.00}", vitricauhinh.M3[k]), vitricauhinh.Elm[k], string.Format("{0:0.00}", vitricauhinh.ElmSta[k]) });
                                                }
                                            }
                                            lbthongbao.Text = "Nội lực thanh:" + j + ", " + StoryEtab.StoryNames[i];
                                            // DoEvents after every station keeps the label and the
                                            // grid repainting during long fills.
                                            Application.DoEvents();
                                        }
                                    }
                                }
                                else
                                {
                                    foreach (ArrThongSoNoiLucThanhEtab vitricauhinh in DsNoiLucThanh[j].NoiLucCase)
                                    {
                                        List<int> b = new List<int>();
                                        vitrimc(kieu, vitricauhinh.ElmSta.Length, ref b);
                                        //trườn hợp tải
                                        for (int k = 0; k <= vitricauhinh.ElmSta.Length - 1; k++)
                                        {
                                            foreach (int t in b)
                                            {
                                                if (k == t)
                                                {
                                                    stgdulieu.Rows.Add(new object[] { DsNoiLucThanh[j].TenTang, DsNoiLucThanh[j].TenLabel, DsNoiLucThanh[j].TenUnique, vitricauhinh.TenTruongHopTai, string.Format("{0:0.00}", vitricauhinh.ObjSta[k]), string.Format("{0:0.00}", vitricauhinh.P[k]), string.Format("{0:0.00}", vitricauhinh.V2[k]), string.Format("{0:0.00}", vitricauhinh.V3[k]), string.Format("{0:0.00}", vitricauhinh.T[k]), string.Format("{0:0.00}", vitricauhinh.M2[k]), string.Format("{0:0.00}", vitricauhinh.M3[k]), vitricauhinh.Elm[k], string.Format("{0:0.00}", vitricauhinh.ElmSta[k]) });
                                                }
                                            }
                                            lbthongbao.Text = "Nội lực thanh:" + j + ", " + StoryEtab.StoryNames[i];
                                            Application.DoEvents();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            lbthongbao.Visible = false;
            MessageBox.Show("Hoàn thành dữ liệu bảng: " + cmbtenbang.Text);
        }

        /// <summary>
        /// Shows pier (kieutam P) or spandrel forces in the grid, story by story in DsStoryPier or
        /// DsStorySpandrel order, for every stored case or combination without list box filtering.
        /// </summary>
        public void Hiendulieutam(string kieutai, string kieutam, string kieucolumn)
        {
            lbthongbao.Visible = true;
            stgdulieu.Columns.Add("cl1", "Story");
            stgdulieu.Columns.Add("cl2", kieucolumn);
            stgdulieu.Columns.Add("cl4", "Load Case/Combo");
            stgdulieu.Columns.Add("cl5", "Location");
            stgdulieu.Columns.Add("cl6", "P tonf");
            stgdulieu.Columns.Add("cl7", "V2 tonf");
            stgdulieu.Columns.Add("cl8", "V3 tonf");
            stgdulieu.Columns.Add("cl9", "T tonf");
            stgdulieu.Columns.Add("cl10", "M2 tonf-m");
            stgdulieu.Columns.Add("cl11", "M3 tonf-m");
            if (kieutam == "P")
            {
                foreach (ArrDsStoryPier tang in DsStoryPier)
                {
                    foreach (string tenpier in tang.TenPier)
                    {
                        if (kieutai == "COMB")
                        {
                            foreach (ArrThongSoNoiLucPierSpandrelEtab vitrituongtac in DsNoiLucPier.NoiLucCombo)
                            {

                                for (int i = 0; i <= vitrituongtac.PierSpandrelName.Length - 1; i++)
                                {
                                    if (tang.TenTang == vitrituongtac.StoryNames[i] && tenpier == vitrituongtac.PierSpandrelName[i])
                                    {
                                        stgdulieu.Rows.Add(new object[] { vitrituongtac.StoryNames[i], vitrituongtac.PierSpandrelName[i], vitrituongtac.LoadCase[i], vitrituongtac.Location[i], string.Format("{0:0.00}", vitrituongtac.P[i]), string.Format("{0:0.00}", vitrituongtac.V2[i]), string.Format("{0:0.00}", vitrituongtac.V3[i]), string.Format("{0:0.00}", vitrituongtac.T[i]), string.Format("{0:0.00}", vitrituongtac.M2[i]), string.Format("{0:0.00}", vitrituongtac.M3[i]) });
                                        lbthongbao.Text = "Nội lực tấm:" + vitrituongtac.PierSpandrelName[i] + ", " + vitrituongtac.StoryNames[i];
                                        Application.DoEvents();
                                    }
                                }

                            }
                        }
                        else
                        {
                            foreach (ArrThongSoNoiLucPierSpandrelEtab vitrituongtac in DsNoiLucPier.NoiLucCase)
                            {

                                for (int i = 0; i <= vitrituongtac.PierSpandrelName.Length - 1; i++)
                                {
                                    if (tang.TenTang == vitrituongtac.StoryNames[i] && tenpier == vitrituongtac.PierSpandrelName[i])
                                    {
                                        stgdulieu.Rows.Add(new object[] { vitrituongtac.StoryNames[i], vitrituongtac.PierSpandrelName[i], vitrituongtac.LoadCase[i], vitrituongtac.Location[i], string.Format("{0:0.00}", vitrituongtac.P[i]), string.Format("{0:0.00}", vitrituongtac.V2[i]), string.Format("{0:0.00}", vitrituongtac.V3[i]), string.Format("{0:0.00}", vitrituongtac.T[i]), string.Format("{0:0.00}", vitrituongtac.M2[i]), string.Format("{0:0.00}", vitrituongtac.M3[i]) });
                                        lbthongbao.Text = "Nội lực tấm:" + vitrituongtac.PierSpandrelName[i] + ", " + vitrituongtac.StoryNames[i];
                                        Application.DoEvents();
                                    }
                                }

                            }
                        }
                    }
                }
            }
            else
            {
                foreach (ArrDsStoryPier tang in DsStorySpandrel)
                {
                    foreach (string tenpier in tang.TenPier)
                    {
                        if (kieutai == "COMB")
                        {
                            foreach (ArrThongSoNoiLucPierSpandrelEtab vitrituongtac in DsNoiLucSpandrel.NoiLucCombo)
                            {

                                for (int i = 0; i <= vitrituongtac.PierSpandrelName.Length - 1; i++)
                                {
                                    if (tang.TenTang == vitrituongtac.StoryNames[i] && tenpier == vitrituongtac.PierSpandrelName[i])
                                    {
                                        stgdulieu.Rows.Add(new object[] { vitrituongtac.StoryNames[i], vitrituongtac.PierSpandrelName[i], vitrituongtac.LoadCase[i], vitrituongtac.Location[i], string.Format("{0:0.00}", vitrituongtac.P[i]), string.Format("{0:0.00}", vitrituongtac.V2[i]), string.Format("{0:0.00}", vitrituongtac.V3[i]), string.Format("{0:0.00}", vitrituongtac.T[i]), string.Format("{0:0.00}", vitrituongtac.M2[i]), string.Format("{0:0.00}", vitrituongtac.M3[i]) });
                                        lbthongbao.Text = "Nội lực tấm:" + vitrituongtac.PierSpandrelName[i] + ", " + vitrituongtac.StoryNames[i];
                                        Application.DoEvents();
                                    }
                                }

                            }
                        }
                        else
                        {
                            foreach (ArrThongSoNoiLucPierSpandrelEtab vitrituongtac in DsNoiLucSpandrel.NoiLucCase)
                            {

                                for (int i = 0; i <= vitrituongtac.PierSpandrelName.Length - 1; i++)
                                {
                                    if (tang.TenTang == vitrituongtac.StoryNames[i] && tenpier == vitrituongtac.PierSpandrelName[i])
                                    {
                                        stgdulieu.Rows.Add(new object[] { vitrituongtac.StoryNames[i], vitrituongtac.PierSpandrelName[i], vitrituongtac.LoadCase[i], vitrituongtac.Location[i], string.Format("{0:0.00}", vitrituongtac.P[i]), string.Format("{0:0.00}", vitrituongtac.V2[i]), string.Format("{0:0.00}", vitrituongtac.V3[i]), string.Format("{0:0.00}", vitrituongtac.T[i]), string.Format("{0:0.00}", vitrituongtac.M2[i]), string.Format("{0:0.00}", vitrituongtac.M3[i]) });
                                        lbthongbao.Text = "Nội lực tấm:" + vitrituongtac.PierSpandrelName[i] + ", " + vitrituongtac.StoryNames[i];
                                        Application.DoEvents();
                                    }
                                }

                            }
                        }
                    }
                }
            }
            lbthongbao.Visible = false;
            MessageBox.Show("Hoàn thành dữ liệu bảng: " + cmbtenbang.Text);

        }

        /// <summary>
        /// Grid version of ghiExcelthietkeDam. It covers all stories in StoryEtab order and puts
        /// the units in the headers.
        /// </summary>
        public void hienthidlthietkeDam()
        {
            lbthongbao.Visible = true;
            stgdulieu.Columns.Add("cl1", "Story");
            stgdulieu.Columns.Add("cl2", "Label");
            stgdulieu.Columns.Add("cl3", "Unique Name");
            stgdulieu.Columns.Add("cl4", "Design Section");
            stgdulieu.Columns.Add("cl5", "Station m");
            stgdulieu.Columns.Add("cl6", "Status");
            stgdulieu.Columns.Add("cl7", "As Top Combo");
            stgdulieu.Columns.Add("cl8", "As,min Top m2");
            stgdulieu.Columns.Add("cl9", "As Top m2");
            stgdulieu.Columns.Add("cl10", "As Bottom Combo");
            stgdulieu.Columns.Add("cl11", "As,min Bottom m2");
            stgdulieu.Columns.Add("cl12", "As, Bottom m2");
            stgdulieu.Columns.Add("cl13", "V Combo");
            stgdulieu.Columns.Add("cl14", "At Shear m2/m");
            stgdulieu.Columns.Add("cl15", "Torsion Long Combo");
            stgdulieu.Columns.Add("cl16", "Al Torsion m2");
            stgdulieu.Columns.Add("cl17", "Torsion Tran Combo");
            stgdulieu.Columns.Add("cl18", "At Torsion m2/m");
            stgdulieu.Columns.Add("cl19", "Warrings");
            stgdulieu.Columns.Add("cl20", "Errors");
            if (StoryEtab.NumberStories > 0)
            {
                for (int i = 0; i <= StoryEtab.NumberStories - 1; i++)
                {
                    foreach (ArrDesignDamEtab vitricauhinh in DuLieuDesignEtab.DsDesignDam)
                    {
                        if (vitricauhinh.Tentang == StoryEtab.StoryNames[i])
                        {
                            for (int j = 0; j <= vitricauhinh.TSdesignBeam.Location.Length - 1; j++)
                            {
                                stgdulieu.Rows.Add(new object[] { vitricauhinh.Tentang, vitricauhinh.Tenlable, vitricauhinh.TenUnique, vitricauhinh.PropName, string.Format("{0:0.00}", vitricauhinh.TSdesignBeam.Location[j]), "No Message", vitricauhinh.TSdesignBeam.TopCombo[j], 0, string.Format("{0:0.00000000}", vitricauhinh.TSdesignBeam.TopArea[j]), vitricauhinh.TSdesignBeam.BotCombo[j], 0, string.Format("{0:0.00000000}", vitricauhinh.TSdesignBeam.BotArea[j]), vitricauhinh.TSdesignBeam.VMajorCombo[j], string.Format("{0:0.00000000}", vitricauhinh.TSdesignBeam.VMajorArea[j]), vitricauhinh.TSdesignBeam.TLCombo[j], string.Format("{0:0.00000000}", vitricauhinh.TSdesignBeam.TLArea[j]), vitricauhinh.TSdesignBeam.TTCombo[j], string.Format("{0:0.00000000}", vitricauhinh.TSdesignBeam.TTArea[j]), vitricauhinh.TSdesignBeam.WarningSummary[j], vitricauhinh.TSdesignBeam.ErrorSummary[j] });
                                lbthongbao.Text = "Kết quả thiết kế dầm:" + vitricauhinh.PropName + ", vị trí:" + vitricauhinh.TSdesignBeam.Location[j] + ", " + StoryEtab.StoryNames[i];
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
            lbthongbao.Visible = false;
            MessageBox.Show("Hoàn thành dữ liệu bảng: " + cmbtenbang.Text);
        }

        /// <summary>
        /// Grid version of ghiExcelthietkeCot over all stories. MyOption 2 is shown as Design and
        /// any other value as Check.
        /// </summary>
        public void hienthidlthietkeCot()
        {
            lbthongbao.Visible = true;
            stgdulieu.Columns.Add("cl1", "Story");
            stgdulieu.Columns.Add("cl2", "Label");
            stgdulieu.Columns.Add("cl3", "Unique Name");
            stgdulieu.Columns.Add("cl4", "Design Section");
            stgdulieu.Columns.Add("cl5", "Station m");
            stgdulieu.Columns.Add("cl6", "Design/Check");
            stgdulieu.Columns.Add("cl7", "Status");
            stgdulieu.Columns.Add("cl8", "PMM Ratio");
            stgdulieu.Columns.Add("cl9", "PMM Combo");
            stgdulieu.Columns.Add("cl10", "As,min m2");
            stgdulieu.Columns.Add("cl11", "As m2");
            stgdulieu.Columns.Add("cl12", "Mid Bar As m2");
            stgdulieu.Columns.Add("cl13", "Corner Bar As m2");
            stgdulieu.Columns.Add("cl14", "V Major Combo");
            stgdulieu.Columns.Add("cl15", "At V Major m2/m");
            stgdulieu.Columns.Add("cl16", "V Minor Combo");
            stgdulieu.Columns.Add("cl17", "At V Minor m2/m");
            stgdulieu.Columns.Add("cl19", "Warrings");
            stgdulieu.Columns.Add("cl20", "Errors");
            string kieutk = "";
            if (StoryEtab.NumberStories > 0)
            {
                for (int i = 0; i <= StoryEtab.NumberStories - 1; i++)
                {
                    foreach (ArrDesignCotEtab vitricauhinh in DuLieuDesignEtab.DsDesignCot)
                    {
                        if (vitricauhinh.Tentang == StoryEtab.StoryNames[i])
                        {
                            for (int j = 0; j <= vitricauhinh.TSdesignColumn.Location.Length - 1; j++)
                            {
                                if (vitricauhinh.TSdesignColumn.MyOption[j] == 2)
                                {
                                    kieutk = "Design";
                                }
                                else
                                {
                                    kieutk = "Check";
                                }
                                stgdulieu.Rows.Add(new object[] { vitricauhinh.Tentang, vitricauhinh.Tenlable, vitricauhinh.TenUnique, vitricauhinh.PropName, string.Format("{0:0.00}", vitricauhinh.TSdesignColumn.Location[j]), kieutk, "No Message", string.Format("{0:0.00000000}", vitricauhinh.TSdesignColumn.PMMRatio[j]), vitricauhinh.TSdesignColumn.PMMCombo[j], 0, string.Format("{0:0.00000000}", vitricauhinh.TSdesignColumn.PMMArea[j]), 0, 0, vitricauhinh.TSdesignColumn.VMajorCombo[j], string.Format("{0:0.00000000}", vitricauhinh.TSdesignColumn.AVMajor[j]), vitricauhinh.TSdesignColumn.VMinorCombo[j], string.Format("{0:0.00000000}", vitricauhinh.TSdesignColumn.AVMinor[j]), vitricauhinh.TSdesignColumn.WarningSummary[j], vitricauhinh.TSdesignColumn.ErrorSummary[j] });
                                lbthongbao.Text = "Kết quả thiết kế Cột:" + vitricauhinh.PropName + ", vị trí:" + vitricauhinh.TSdesignColumn.Location[j] + ", " + StoryEtab.StoryNames[i];
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }
            lbthongbao.Visible = false;
            MessageBox.Show("Hoàn thành dữ liệu bảng: " + cmbtenbang.Text);
        }

        /// <summary>
        /// Grid version of ghiExcelphanlucnut. CASE shows the load case records and any other value
        /// the combination records, for every joint.
        /// </summary>
        public void hienthiphanlucnut(string loaitai)
        {
            lbthongbao.Visible = true;
            stgdulieu.Columns.Add("cl1", "Story");
            stgdulieu.Columns.Add("cl2", "Join Label");
            stgdulieu.Columns.Add("cl3", "Unique Name");
            stgdulieu.Columns.Add("cl4", "Load Case/Combo");
            stgdulieu.Columns.Add("cl5", "Fx tonf");
            stgdulieu.Columns.Add("cl6", "Fy tonf");
            stgdulieu.Columns.Add("cl7", "Fz tonf");
            stgdulieu.Columns.Add("cl8", "Mx tonf-m");
            stgdulieu.Columns.Add("cl9", "My tonf-m");
            stgdulieu.Columns.Add("cl10", "Mz tonf-m");
            foreach (luunutphanluc plnut in phanlucnut)
            {
                if (loaitai == "CASE")
                {
                    foreach (ThongSoBaseReaction tsplnut in plnut.plnutcase)
                    {
                        for (int i = 0; i < tsplnut.F1.Length; i++)
                        {
                            stgdulieu.Rows.Add(new object[] { plnut.tenstory, plnut.tenlable, plnut.tennut, tsplnut.LoadCase[i], string.Format("{0:0.00}", tsplnut.F1[i]), string.Format("{0:0.00}", tsplnut.F2[i]), string.Format("{0:0.00}", tsplnut.F3[i]), string.Format("{0:0.00}", tsplnut.M1[i]), string.Format("{0:0.00}", tsplnut.M2[i]), string.Format("{0:0.00}", tsplnut.M3[i]) });
                            lbthongbao.Text = "Phản lực nút:" + plnut.tenstory + ", " + tsplnut.LoadCase[i];
                            Application.DoEvents();
                        }

                    }
                }
                else
                {
                    foreach (ThongSoBaseReaction tsplnutcomb in plnut.plnutcomb)
                    {
                        for (int i = 0; i < tsplnutcomb.F1.Length; i++)
                        {
                            stgdulieu.Rows.Add(new object[] { plnut.tenstory, plnut.tenlable, plnut.tennut, tsplnutcomb.LoadCase[i], string.Format("{0:0.00}", tsplnutcomb.F1[i]), string.Format("{0:0.00}", tsplnutcomb.F2[i]), string.Format("{0:0.00}", tsplnutcomb.F3[i]), string.Format("{0:0.00}", tsplnutcomb.M1[i]), string.Format("{0:0.00}", tsplnutcomb.M2[i]), string.Format("{0:0.00}", tsplnutcomb.M3[i]) });
                            lbthongbao.Text = "Phản lực nút:" + plnut.tenstory + ", " + tsplnutcomb.LoadCase[i];
                            Application.DoEvents();
                        }
                    }

                }

            }
            lbthongbao.Visible = false;
            MessageBox.Show("Hoàn thành dữ liệu bảng: " + cmbtenbang.Text);
        }

        /// <summary>
        /// Grid version of ghiExcelStorydrifts, story by story in StoryEtab order.
        /// </summary>
        public void hienthiStorydrifts(string loaitai)
        {
            lbthongbao.Visible = true;
            stgdulieu.Columns.Add("cl1", "Story");
            stgdulieu.Columns.Add("cl4", "Load Case/Combo");
            stgdulieu.Columns.Add("cl2", "Direction");
            stgdulieu.Columns.Add("cl5", "Drift");
            stgdulieu.Columns.Add("cl6", "Lable");
            stgdulieu.Columns.Add("cl7", "X m");
            stgdulieu.Columns.Add("cl8", "Y m");
            stgdulieu.Columns.Add("cl9", "Z m");
            if (StoryEtab.NumberStories > 0)
            {
                for (int i = 0; i <= StoryEtab.NumberStories - 1; i++)
                {
                    if (loaitai == "CASE")
                    {
                        foreach (bangStorydriff csvt in chuyenvilechtang)
                        {
                            for (int j = 0; j < csvt.Story.Length; j++)
                            {
                                if (csvt.Story[j] == StoryEtab.StoryNames[i])
                                {
                                    stgdulieu.Rows.Add(new object[] { csvt.Story[j], csvt.LoadCase[j], csvt.Direction[j], csvt.Drift[j], csvt.Label[j], csvt.X[j], csvt.Y[j], csvt.Z[j] });

                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (bangStorydriff csvt in chuyenvilechtangComb)
                        {
                            for (int j = 0; j < csvt.Story.Length; j++)
                            {
                                if (csvt.Story[j] == StoryEtab.StoryNames[i])
                                {
                                    stgdulieu.Rows.Add(new object[] { csvt.Story[j], csvt.LoadCase[j], csvt.Direction[j], csvt.Drift[j], csvt.Label[j], csvt.X[j], csvt.Y[j], csvt.Z[j] });

                                }
                            }
                        }
                    }
                    lbthongbao.Text = "Hiển thị tầng: " + StoryEtab.StoryNames[i];
                }
            }
            lbthongbao.Visible = false;
            MessageBox.Show("Hoàn thành dữ liệu bảng: " + cmbtenbang.Text);
        }

        private void frm_main_Load(object sender, EventArgs e)
        {
            //đọc file cấu hình
            string path = Assembly.GetExecutingAssembly().Location;
            // Folder of the executable, where TaltaVel.dat is looked for.
            path = Path.GetDirectoryName(path);
            // TaltaVel.dat beside the executable may hold a model path on its first line. When it
            // does, ETABS is started and that model is opened at launch, which also sets
            // ktmoetabs.
            if (File.Exists(path + "\\TaltaVel.dat"))
            {
                FileStream files = new FileStream(path + "\\TaltaVel.dat", FileMode.Open);
                StreamReader reader = new StreamReader(files, Encoding.UTF8);
                // Only the first line is read. An empty file gives null, which becomes an empty
                // path, so ETABS is not launched.
                Filename_open = reader.ReadLine() ?? "";
                reader.Close();
            }
            //kiểm tra etabs có cài đặt hay không
            if (File.Exists(@"C:\Program Files\Computers and Structures\ETABS 2016\ETABS.exe"))
            {
                //kiểm tra etabs có mở lên hay không
                if (Filename_open != "")
                {
                    // CreateObject with the executable path starts a new ETABS process,
                    // ApplicationStart opens it, and OpenFile loads the model. ktmoetabs then lets
                    // btndocdulieu_Click read.
                    SapModel = null;
                    EtabsObject = null;
                    cHelper helper = new Helper();
                    EtabsObject = helper.CreateObject(@"C:\Program Files\Computers and Structures\ETABS 2016\ETABS.exe");
                    ret = EtabsObject.ApplicationStart();
                    SapModel = EtabsObject.SapModel;
                    SapModel.File.OpenFile(Filename_open);
                    ktmoetabs = true;
                }
            }
            else
            {
                // Without ETABS at its fixed install path, the form closes during Load.
                MessageBox.Show("Máy tính chưa được cài Etabs2016!");
                this.Close();
            }
        }

        /// <summary>
        /// Lets the user pick an .edb model and opens it in a new ETABS instance, as frm_main_Load
        /// does for the path in TaltaVel.dat. Filename_open takes the dialog's FileName even when
        /// the dialog is cancelled, so cancelling before any choice leaves it empty and nothing is
        /// started.
        /// </summary>
        private void btnmoetab_Click(object sender, EventArgs e)
        {
            if (File.Exists(@"C:\Program Files\Computers and Structures\ETABS 2016\ETABS.exe"))
            {
                //mở thư mục
                openFileDialog1.ShowDialog();
                Filename_open = openFileDialog1.FileName;
                if (Filename_open != "")
                {
                    SapModel = null;
                    EtabsObject = null;
                    cHelper helper = new Helper();
                    EtabsObject = helper.CreateObject(@"C:\Program Files\Computers and Structures\ETABS 2016\ETABS.exe");
                    ret = EtabsObject.ApplicationStart();
                    SapModel = EtabsObject.SapModel;
                    SapModel.File.OpenFile(Filename_open);
                    ktmoetabs = true;
                }
            }
            else
            {
                MessageBox.Show("Máy tính chưa được cài Etabs2016!");
                this.Close();
            }
        }

        /// <summary>
        /// Closes ETABS without saving the model, via ApplicationExit(false), when an application
        /// object is held, then closes the form. The button is also the form's CancelButton, so
        /// pressing Esc runs this handler.
        /// </summary>
        private void btnthoat_Click(object sender, EventArgs e)
        {
            if (EtabsObject != null)
            {
                EtabsObject.ApplicationExit(false);
            }
            this.Close();
        }
        /// <summary>
        /// Renders the chosen table into the grid, dispatching on the entry text. The grid's
        /// columns are removed first because every renderer adds its own. Design entries carry the
        /// code suffix, so they match only while TCTT still holds the code that was appended.
        /// </summary>
        private void cmbtenbang_SelectedIndexChanged(object sender, EventArgs e)
        {
            stgdulieu.ColumnCount = 0;
            if (cmbtenbang.Text == "Trường hợp tải")
            {
                // The first two entries show names only, taken from mangtenTHtaiLuu and
                // MangTenToHopFULL.
                stgdulieu.Columns.Add("clthtai", "Trường hợp tải");
                foreach (string l in mangtenTHtaiLuu)
                {
                    stgdulieu.Rows.Add(new object[] { l });
                }
            }
            else if (cmbtenbang.Text == "Tổ hợp tải")
            {
                stgdulieu.Columns.Add("clthtai", "Tổ hợp tải");
                for (int l = 0; l <= SlToHopFULL - 1; l++)
                {
                    stgdulieu.Rows.Add(new object[] { MangTenToHopFULL[l] });
                }
            }
            //biểu đồ chuyển vị lệch tầng
            else if (cmbtenbang.Text == "StoryDriftsCase")
            {
                hienthiStorydrifts("CASE");
            }
            else if (cmbtenbang.Text == "StoryDriftsComb")
            {
                hienthiStorydrifts("COMB");
            }
            else if (cmbtenbang.Text == "BeamForceCase")
            {
                hienthidlthanh("CASE", "B", "Beam");
            }
            else if (cmbtenbang.Text == "BeamForceCombo")
            {
                hienthidlthanh("COMB", "B", "Beam");
            }
            else if (cmbtenbang.Text == "JointReactionsCase")
            {
                hienthiphanlucnut("CASE");
            }
            else if (cmbtenbang.Text == "JointReactionsCombo")
            {
                hienthiphanlucnut("COMB");
            }
            else if (cmbtenbang.Text == "BraceForceCase")
            {
                hienthidlthanh("CASE", "D", "Brace");
            }
            else if (cmbtenbang.Text == "BraceForceCombo")
            {
                hienthidlthanh("COMB", "D", "Brace");
            }
            else if (cmbtenbang.Text == "ColumnForceCase")
            {
                hienthidlthanh("CASE", "C", "Column");
            }
            else if (cmbtenbang.Text == "ColumnForceCombo")
            {
                hienthidlthanh("COMB", "C", "Column");
            }
            else if (cmbtenbang.Text == "PierForceCase")
            {
                Hiendulieutam("CASE", "P", "Pier");
            }
            else if (cmbtenbang.Text == "PierForceCombo")
            {
                Hiendulieutam("COMB", "P", "Pier");
            }
            else if (cmbtenbang.Text == "SpandrelForceCase")
            {
                Hiendulieutam("CASE", "S", "Spandrel");
            }
            else if (cmbtenbang.Text == "SpandrelForceCombo")
            {
                Hiendulieutam("COMB", "S", "Spandrel");
            }
            else if (cmbtenbang.Text == "Concrete Beam Summary" + " - " + TCTT)
            {
                hienthidlthietkeDam();
            }
            else if (cmbtenbang.Text == "Concrete Column Summary" + " - " + TCTT)
            {
                hienthidlthietkeCot();
            }
        }

        /// <summary>
        /// Excel export. If no model path is known, it asks for one through the RDS save dialog,
        /// only to name the output. The path is then split into folder and base name, the story
        /// range is stored, and xuatdulieuExcel2 fills the Temps.xls template beside the
        /// executable.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            kieughiDL = "EXCEL";
            string path1 = Assembly.GetExecutingAssembly().Location;
            path1 = Path.GetDirectoryName(path1);
            if (Filename_open == "")
            {
                saveFileDialog2.ShowDialog();
                Filename_open = saveFileDialog2.FileName;
            }
            if (Filename_open != "")
            {
                string[] words = null;
                // Both slash kinds split the path, and the folder is rebuilt with backslashes.
                // Example: C:/work/tower.edb splits into C:, work and tower.edb, giving folder
                // C:\work.
                words = Filename_open.Split('\\', '/');
                Filename_ghitext = words[0];
                for (int i = 1; i < words.Length - 1; i++)
                {
                    Filename_ghitext = Filename_ghitext + "\\" + words[i];
                }
                string[] theodau = null;
                theodau = words[words.Length - 1].Split('.');
                // Text before the first dot: tower.v2.edb gives tower.
                Tenfile_text = theodau[0];
                tangdau = cmbtang1.SelectedIndex;
                tangcuoi = cmbtang2.SelectedIndex;

                //ghi kết quả
                xuatdulieuExcel2(path1 + "\\Temps.xls");
            }
        }

        /// <summary>
        /// Single-file text export to the path chosen in the RDS dialog; the designer hides this
        /// button.
        /// </summary>
        private void btnghitext_Click(object sender, EventArgs e)
        {
            saveFileDialog2.ShowDialog();
            // FileName stays empty when the dialog is cancelled without an earlier choice, so no
            // file is written then.
            if (saveFileDialog2.FileName != "")
            {
                xuatdulieuText(saveFileDialog2.FileName);
            }
        }

        /// <summary>
        /// Runs the whole read in the order the data depends on: connect and read stories, read
        /// case and combination names, frame forces, and pier and spandrel forces. Then, if
        /// analysis results exist, it reads drifts, joint reactions and design. This order also
        /// sets the table order in tenbangExcel. On success every load case is selected and a
        /// marker file &lt;name&gt;.kq containing OK is written next to the model.
        /// </summary>
        private void btndocdulieu_Click(object sender, EventArgs e)
        {
            if (ktmoetabs)
            {
                frmtientrinh.Show();
                frmtientrinh.captionLable1("Kết nối Etabs");
                Ketnoietab();
                frmtientrinh.ProgessbarValueMax();
                Application.DoEvents();
                //trường hợp tải + tổ hợp tải
                frmtientrinh.captionLable1("Đọc dữ liệu tổ hợp");
                Taitrong_tohopTaitrong();
                frmtientrinh.ProgessbarValueMax();
                Application.DoEvents();

                //nội lực thanh
                frmtientrinh.captionLable1("Đọc dữ liệu dầm, cột");
                DocDuLieuNoiLucThanh();
                //nội lực pier spandrel
                frmtientrinh.captionLable1("Đọc dữ liệu vách");
                DocDuLieuNoiLucPierSpandrel();
                // Results count as present when the first frame's first load case record or the
                // first pier record has force values; an unanalysed model returns none.
                if ((DsNoiLucThanh != null && DsNoiLucThanh[0].NoiLucCase != null && DsNoiLucThanh[0].NoiLucCase[0].P != null) || (DsNoiLucPier.NoiLucCase != null && DsNoiLucPier.NoiLucCase[0].P != null))
                {
                    frmtientrinh.captionLable1("Đọc dữ chuyển vị tầng");
                    docbangstorydrif();
                    frmtientrinh.captionLable1("Đọc dữ liệu phản lực nút");
                    docphanlucnut();
                    frmtientrinh.captionLable1("Đọc dữ liệu thiết kế dầm, cột");
                    DocThietKeDamCot();
                    frmtientrinh.ProgessbarValueMax();
                    frmtientrinh.Hide();
                    // Every load case is selected, so all of them are exported unless the user
                    // changes the selection.
                    for (int i = 0; i < lsttaitrong.Items.Count; i++)
                    {
                        lsttaitrong.SetSelected(i, true);
                    }
                    string[] words = null;
                    words = Filename_open.Split('\\', '/');
                    Filename_ghitext = words[0];
                    for (int i = 1; i < words.Length - 1; i++)
                    {
                        Filename_ghitext = Filename_ghitext + "\\" + words[i];
                    }
                    string[] theodau = null;
                    theodau = words[words.Length - 1].Split('.');
                    Tenfile_text = theodau[0];
                    // The marker is named after the model, for example C:\work\tower.kq, and is
                    // written only after every read above has finished.
                    if (File.Exists(Filename_ghitext + "\\" + Tenfile_text + ".kq"))
                    {
                        File.Delete(Filename_ghitext + "\\" + Tenfile_text + ".kq");
                    }
                    //tạo file đánh dấu đã đọc xong
                    FileStream files = new FileStream(Filename_ghitext + "\\" + Tenfile_text + ".kq", FileMode.Create);
                    StreamWriter writer = new StreamWriter(files, Encoding.UTF8);
                    writer.WriteLine("OK");
                    writer.Flush();
                    files.Close();
                }
                else
                {
                    // Without results, the program also exits ETABS and closes the form through
                    // btnthoat_Click.
                    MessageBox.Show("Mô hình Etabs chưa được phân tích");
                    //đóng eatbs + đóng phần mền
                    btnthoat_Click(sender, e);
                }

            }
            else
            {
                MessageBox.Show("Etabs 2016 chưa mở!");
            }

        }

        /// <summary>
        /// RDS export. It sets the mode that the per-table writers check, and derives the folder
        /// and base name from Filename_open as button1_Click does. It stores the story range in
        /// tangdau and tangcuoi, then writes the numbered files through xuatdulieuText2.
        /// </summary>
        private void BTNGHITEXT2_Click(object sender, EventArgs e)
        {
            kieughiDL = "RDS";
            if (Filename_open == "")
            {
                saveFileDialog2.ShowDialog();
                Filename_open = saveFileDialog2.FileName;
            }
            if (Filename_open != "")
            {
                string[] words = null;
                words = Filename_open.Split('\\', '/');
                Filename_ghitext = words[0];
                for (int i = 1; i < words.Length - 1; i++)
                {
                    Filename_ghitext = Filename_ghitext + "\\" + words[i];
                }
                string[] theodau = null;
                theodau = words[words.Length - 1].Split('.');
                Tenfile_text = theodau[0];
                tangdau = cmbtang1.SelectedIndex;
                tangcuoi = cmbtang2.SelectedIndex;
                xuatdulieuText2();
            }
        }

        /// <summary>
        /// Attached to the form's Shown event in the designer; the body is empty.
        /// </summary>
        private void frm_main_Shown(object sender, EventArgs e)
        {
            
        }
    }
}
