// STAND-IN for the ETABS 2016 .NET API (ETABS2016.dll). ETABS is a host program that cannot run
// here, so this plain stand-in lets TaltaVel run: it has only the members frm_main.cs calls and it
// computes nothing an analysis would. It serves the model and result tables of a plain-text model
// file (one record per line, fields split on ';'; see Sample.edb beside this file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

namespace ETABS2016
{
    public enum eUnits { Ton_m_C }
    public enum eItemTypeElm { ObjectElm, Element, GroupElm, SelectionElm }
    public enum eItemType { Objects, Group, SelectedObjects }

    public interface cHelper
    {
        cOAPI CreateObject(string duongDanExe);
        cOAPI GetObject(string tenChuongTrinh);
    }

    public class Helper : cHelper
    {
        /// <summary>A new instance, not started yet.</summary>
        public cOAPI CreateObject(string duongDanExe)
        {
            return new cOAPI();
        }

        /// <summary>Attaches to the instance last started and not exited.</summary>
        public cOAPI GetObject(string tenChuongTrinh)
        {
            if (cOAPI.DangChay == null)
            {
                throw new COMException("Không có Etabs đang chạy: " + tenChuongTrinh);
            }
            return cOAPI.DangChay;
        }
    }

    public class cOAPI
    {
        internal static cOAPI DangChay;
        public cSapModel SapModel { get; } = new cSapModel();

        public int ApplicationStart()
        {
            DangChay = this;
            return 0;
        }

        /// <summary>Stops this instance. Nothing is ever saved.</summary>
        public int ApplicationExit(bool luuFile)
        {
            if (DangChay == this)
            {
                DangChay = null;
            }
            return 0;
        }
    }

    public class cSapModel
    {
        internal List<string[]> BanGhi = new List<string[]>();
        internal HashSet<string> TaiChon = new HashSet<string>();
        internal eUnits DonVi;

        public cSapModel()
        {
            File = new cFile { m = this };
            Story = new cStory { m = this };
            LoadCases = new cDanhSachTen { m = this, loai = "LoadCase" };
            RespCombo = new cDanhSachTen { m = this, loai = "Combo" };
            PierLabel = new cDanhSachTen { m = this, loai = "Pier" };
            SpandrelLabel = new cDanhSachTen { m = this, loai = "Spandrel" };
            FrameObj = new cFrameObj { m = this };
            PointObj = new cPointObj { m = this };
            Results = new cAnalysisResults { m = this, Setup = new cAnalysisResultsSetup { m = this } };
            DesignConcrete = new cDesignConcrete { m = this };
        }

        public cFile File { get; }
        public cStory Story { get; }
        public cDanhSachTen LoadCases { get; }
        public cDanhSachTen RespCombo { get; }
        public cDanhSachTen PierLabel { get; }
        public cDanhSachTen SpandrelLabel { get; }
        public cFrameObj FrameObj { get; }
        public cPointObj PointObj { get; }
        public cAnalysisResults Results { get; }
        public cDesignConcrete DesignConcrete { get; }

        public int SetPresentUnits(eUnits donVi)
        {
            DonVi = donVi;
            return 0;
        }

        internal List<string[]> Dong(string loai)
        {
            return BanGhi.Where(r => r[0] == loai).ToList();
        }

        internal string[] Tim(string loai, string ten)
        {
            return BanGhi.FirstOrDefault(r => r[0] == loai && r[1] == ten);
        }

        internal static string[] Cot(List<string[]> d, int i)
        {
            return d.Select(r => r[i]).ToArray();
        }

        internal static double[] CotSo(List<string[]> d, int i)
        {
            return d.Select(r => double.Parse(r[i], CultureInfo.InvariantCulture)).ToArray();
        }
    }

    public class cFile
    {
        internal cSapModel m;

        /// <summary>Reads the model file; nonzero, and nothing loaded, when it can't be read.</summary>
        public int OpenFile(string duongDan)
        {
            string[] dong;
            try
            {
                dong = System.IO.File.ReadAllLines(duongDan);
            }
            catch (Exception)
            {
                return 1;
            }
            m.BanGhi = dong.Select(l => l.Trim()).Where(l => l != "" && !l.StartsWith("#"))
                .Select(l => l.Split(';').Select(f => f.Trim()).ToArray()).ToList();
            m.TaiChon.Clear();
            return 0;
        }
    }

    public class cStory
    {
        internal cSapModel m;

        public int GetStories(ref int NumberStories, ref string[] StoryNames, ref double[] StoryElevations, ref double[] StoryHeights, ref bool[] IsMasterStory, ref string[] SimilarToStory, ref bool[] SpliceAbove, ref double[] SpliceHeight)
        {
            List<string[]> d = m.Dong("Story");
            NumberStories = d.Count;
            if (d.Count > 0)
            {
                StoryNames = cSapModel.Cot(d, 1);
                StoryElevations = cSapModel.CotSo(d, 2);
                StoryHeights = cSapModel.CotSo(d, 3);
                IsMasterStory = d.Select(r => true).ToArray();
                SimilarToStory = d.Select(r => "").ToArray();
                SpliceAbove = new bool[d.Count];
                SpliceHeight = new double[d.Count];
            }
            return 0;
        }
    }

    /// <summary>LoadCases, RespCombo, PierLabel and SpandrelLabel: names in file order.</summary>
    public class cDanhSachTen
    {
        internal cSapModel m;
        internal string loai;

        public int GetNameList(ref int NumberNames, ref string[] MyName)
        {
            List<string[]> d = m.Dong(loai);
            NumberNames = d.Count;
            if (d.Count > 0)
            {
                MyName = cSapModel.Cot(d, 1);
            }
            return 0;
        }

        public int GetNameList(ref int NumberNames, ref string[] MyName, ref bool[] MyBool)
        {
            GetNameList(ref NumberNames, ref MyName);
            if (NumberNames > 0)
            {
                MyBool = new bool[NumberNames];
            }
            return 0;
        }
    }

    public class cFrameObj
    {
        internal cSapModel m;

        public int GetLabelNameList(ref int NumberNames, ref string[] MyName, ref string[] MyLabel, ref string[] MyStory)
        {
            List<string[]> d = m.Dong("Frame");
            NumberNames = d.Count;
            if (d.Count > 0)
            {
                MyName = cSapModel.Cot(d, 1);
                MyLabel = cSapModel.Cot(d, 2);
                MyStory = cSapModel.Cot(d, 3);
            }
            return 0;
        }
    }

    public class cPointObj
    {
        internal cSapModel m;

        public int GetLabelFromName(string Name, ref string Label, ref string Story)
        {
            string[] r = m.Tim("Point", Name);
            if (r == null)
            {
                return 1;
            }
            Label = r[2];
            Story = r[3];
            return 0;
        }
    }

    public class cAnalysisResultsSetup
    {
        internal cSapModel m;

        public int DeselectAllCasesAndCombosForOutput()
        {
            m.TaiChon.Clear();
            return 0;
        }

        public int SetCaseSelectedForOutput(string Name)
        {
            return Chon("LoadCase", Name);
        }

        public int SetComboSelectedForOutput(string Name)
        {
            return Chon("Combo", Name);
        }

        int Chon(string loai, string ten)
        {
            if (m.Tim(loai, ten) == null)
            {
                return 1;
            }
            m.TaiChon.Add(ten);
            return 0;
        }
    }

    public class cAnalysisResults
    {
        static readonly string[] LoaiKetQua = { "FrameForce", "JointReaction", "PierForce", "SpandrelForce", "StoryDrift" };
        internal cSapModel m;
        public cAnalysisResultsSetup Setup { get; internal set; }

        /// <summary>
        /// Rows of one result kind whose load (field cotTai) is selected for output, in file order;
        /// null when the model holds no result record, that is, it has not been analysed.
        /// </summary>
        List<string[]> KetQua(string loai, int cotTai, Func<string[], bool> loc)
        {
            if (!m.BanGhi.Any(r => LoaiKetQua.Contains(r[0])))
            {
                return null;
            }
            return m.Dong(loai).Where(r => m.TaiChon.Contains(r[cotTai]) && loc(r)).ToList();
        }

        public int FrameForce(string Name, eItemTypeElm ItemTypeElm, ref int NumberResults, ref string[] Obj, ref double[] ObjSta, ref string[] Elm, ref double[] ElmSta, ref string[] LoadCase, ref string[] StepType, ref double[] StepNum, ref double[] P, ref double[] V2, ref double[] V3, ref double[] T, ref double[] M2, ref double[] M3)
        {
            List<string[]> d = KetQua("FrameForce", 2, r => r[1] == Name);
            if (d == null)
            {
                return 1;
            }
            NumberResults = d.Count;
            Obj = cSapModel.Cot(d, 1);
            LoadCase = cSapModel.Cot(d, 2);
            ObjSta = cSapModel.CotSo(d, 3);
            Elm = cSapModel.Cot(d, 4);
            ElmSta = cSapModel.CotSo(d, 5);
            StepType = d.Select(r => "").ToArray();
            StepNum = new double[d.Count];
            LucVaMomen(d, 6, ref P, ref V2, ref V3, ref T, ref M2, ref M3);
            return 0;
        }

        /// <summary>ObjectElm gives the named point's rows; GroupElm "All" gives every point's rows.</summary>
        public int JointReact(string Name, eItemTypeElm ItemTypeElm, ref int NumberResults, ref string[] Obj, ref string[] Elm, ref string[] LoadCase, ref string[] StepType, ref double[] StepNum, ref double[] F1, ref double[] F2, ref double[] F3, ref double[] M1, ref double[] M2, ref double[] M3)
        {
            List<string[]> d = KetQua("JointReaction", 2, r => (ItemTypeElm == eItemTypeElm.GroupElm && Name == "All") || r[1] == Name);
            if (d == null)
            {
                return 1;
            }
            NumberResults = d.Count;
            Obj = cSapModel.Cot(d, 1);
            Elm = cSapModel.Cot(d, 1);
            LoadCase = cSapModel.Cot(d, 2);
            StepType = d.Select(r => "").ToArray();
            StepNum = new double[d.Count];
            LucVaMomen(d, 3, ref F1, ref F2, ref F3, ref M1, ref M2, ref M3);
            return 0;
        }

        public int PierForce(ref int NumberResults, ref string[] StoryName, ref string[] PierName, ref string[] LoadCase, ref string[] Location, ref double[] P, ref double[] V2, ref double[] V3, ref double[] T, ref double[] M2, ref double[] M3)
        {
            return NoiLucTam("PierForce", ref NumberResults, ref StoryName, ref PierName, ref LoadCase, ref Location, ref P, ref V2, ref V3, ref T, ref M2, ref M3);
        }

        public int SpandrelForce(ref int NumberResults, ref string[] StoryName, ref string[] SpandrelName, ref string[] LoadCase, ref string[] Location, ref double[] P, ref double[] V2, ref double[] V3, ref double[] T, ref double[] M2, ref double[] M3)
        {
            return NoiLucTam("SpandrelForce", ref NumberResults, ref StoryName, ref SpandrelName, ref LoadCase, ref Location, ref P, ref V2, ref V3, ref T, ref M2, ref M3);
        }

        public int StoryDrifts(ref int NumberResults, ref string[] Story, ref string[] LoadCase, ref string[] StepType, ref double[] StepNum, ref string[] Direction, ref double[] Drift, ref string[] Label, ref double[] X, ref double[] Y, ref double[] Z)
        {
            List<string[]> d = KetQua("StoryDrift", 2, r => true);
            if (d == null)
            {
                return 1;
            }
            NumberResults = d.Count;
            Story = cSapModel.Cot(d, 1);
            LoadCase = cSapModel.Cot(d, 2);
            StepType = d.Select(r => "").ToArray();
            StepNum = new double[d.Count];
            Direction = cSapModel.Cot(d, 3);
            Drift = cSapModel.CotSo(d, 4);
            Label = cSapModel.Cot(d, 5);
            X = cSapModel.CotSo(d, 6);
            Y = cSapModel.CotSo(d, 7);
            Z = cSapModel.CotSo(d, 8);
            return 0;
        }

        int NoiLucTam(string loai, ref int NumberResults, ref string[] StoryName, ref string[] Name, ref string[] LoadCase, ref string[] Location, ref double[] P, ref double[] V2, ref double[] V3, ref double[] T, ref double[] M2, ref double[] M3)
        {
            List<string[]> d = KetQua(loai, 3, r => true);
            if (d == null)
            {
                return 1;
            }
            NumberResults = d.Count;
            StoryName = cSapModel.Cot(d, 1);
            Name = cSapModel.Cot(d, 2);
            LoadCase = cSapModel.Cot(d, 3);
            Location = cSapModel.Cot(d, 4);
            LucVaMomen(d, 5, ref P, ref V2, ref V3, ref T, ref M2, ref M3);
            return 0;
        }

        /// <summary>Six numeric fields starting at cot: three forces, then three moments.</summary>
        static void LucVaMomen(List<string[]> d, int cot, ref double[] a, ref double[] b, ref double[] c, ref double[] e, ref double[] f, ref double[] g)
        {
            a = cSapModel.CotSo(d, cot);
            b = cSapModel.CotSo(d, cot + 1);
            c = cSapModel.CotSo(d, cot + 2);
            e = cSapModel.CotSo(d, cot + 3);
            f = cSapModel.CotSo(d, cot + 4);
            g = cSapModel.CotSo(d, cot + 5);
        }
    }

    public class cDesignConcrete
    {
        internal cSapModel m;

        public int GetSummaryResultsBeam(string Name, ref int NumberItems, ref string[] FrameName, ref double[] Location, ref string[] TopCombo, ref double[] TopArea, ref string[] BotCombo, ref double[] BotArea, ref string[] VMajorCombo, ref double[] VMajorArea, ref string[] TLCombo, ref double[] TLArea, ref string[] TTCombo, ref double[] TTArea, ref string[] ErrorSummary, ref string[] WarningSummary, eItemType ItemType)
        {
            List<string[]> d = m.Dong("BeamDesign").Where(r => r[1] == Name).ToList();
            NumberItems = d.Count;
            FrameName = cSapModel.Cot(d, 1);
            Location = cSapModel.CotSo(d, 2);
            TopCombo = cSapModel.Cot(d, 3);
            TopArea = cSapModel.CotSo(d, 4);
            BotCombo = cSapModel.Cot(d, 5);
            BotArea = cSapModel.CotSo(d, 6);
            VMajorCombo = cSapModel.Cot(d, 7);
            VMajorArea = cSapModel.CotSo(d, 8);
            TLCombo = cSapModel.Cot(d, 9);
            TLArea = cSapModel.CotSo(d, 10);
            TTCombo = cSapModel.Cot(d, 11);
            TTArea = cSapModel.CotSo(d, 12);
            ErrorSummary = cSapModel.Cot(d, 13);
            WarningSummary = cSapModel.Cot(d, 14);
            return 0;
        }

        public int GetSummaryResultsColumn(string Name, ref int NumberItems, ref string[] FrameName, ref int[] MyOption, ref double[] Location, ref string[] PMMCombo, ref double[] PMMArea, ref double[] PMMRatio, ref string[] VMajorCombo, ref double[] AVMajor, ref string[] VMinorCombo, ref double[] AVMinor, ref string[] ErrorSummary, ref string[] WarningSummary, eItemType ItemType)
        {
            List<string[]> d = m.Dong("ColumnDesign").Where(r => r[1] == Name).ToList();
            NumberItems = d.Count;
            FrameName = cSapModel.Cot(d, 1);
            MyOption = d.Select(r => int.Parse(r[2], CultureInfo.InvariantCulture)).ToArray();
            Location = cSapModel.CotSo(d, 3);
            PMMCombo = cSapModel.Cot(d, 4);
            PMMArea = cSapModel.CotSo(d, 5);
            PMMRatio = cSapModel.CotSo(d, 6);
            VMajorCombo = cSapModel.Cot(d, 7);
            AVMajor = cSapModel.CotSo(d, 8);
            VMinorCombo = cSapModel.Cot(d, 9);
            AVMinor = cSapModel.CotSo(d, 10);
            ErrorSummary = cSapModel.Cot(d, 11);
            WarningSummary = cSapModel.Cot(d, 12);
            return 0;
        }

        public int GetDesignSection(string Name, ref string PropName)
        {
            string[] r = m.Tim("Frame", Name);
            if (r == null)
            {
                return 1;
            }
            PropName = r[4];
            return 0;
        }

        public int GetCode(ref string CodeName)
        {
            string[] r = m.Dong("DesignCode").FirstOrDefault();
            if (r == null)
            {
                return 1;
            }
            CodeName = r[1];
            return 0;
        }
    }
}
