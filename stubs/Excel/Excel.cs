// STAND-IN for the Excel interop assembly (Microsoft.Office.Interop.Excel). Excel is a host program
// that cannot run here, so this small replacement hands the workbook work to the NPOI package
// (HSSF, .xls files). It has only the members TaltaVel calls. As Excel does, it serializes calls
// made from several threads: every member takes the same lock.
using System;
using System.Globalization;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform { xlWindows }
    public enum XlFileFormat { xlWorkbookNormal }
    public enum XlSaveAsAccessMode { xlExclusive }

    public class Application
    {
        internal static readonly object Khoa = new object();

        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        /// <summary>Opens an .xls file.</summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            lock (Application.Khoa)
            {
                using (FileStream fs = new FileStream(Filename, FileMode.Open, FileAccess.Read))
                {
                    return new Workbook(new HSSFWorkbook(fs), Filename);
                }
            }
        }

        /// <summary>A new workbook with one sheet, "Sheet1".</summary>
        public Workbook Add(object Template)
        {
            lock (Application.Khoa)
            {
                HSSFWorkbook so = new HSSFWorkbook();
                so.CreateSheet("Sheet1");
                return new Workbook(so, null);
            }
        }
    }

    public class Workbook
    {
        readonly HSSFWorkbook So;
        string DuongDan;

        internal Workbook(HSSFWorkbook so, string duongDan)
        {
            So = so;
            DuongDan = duongDan;
            Worksheets = new Sheets(so);
        }

        public Sheets Worksheets { get; }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, object AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            lock (Application.Khoa)
            {
                DuongDan = (string)Filename;
                Ghi();
            }
        }

        /// <summary>Writes the workbook again when SaveChanges is true.</summary>
        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            lock (Application.Khoa)
            {
                if (SaveChanges is bool && (bool)SaveChanges && DuongDan != null)
                {
                    Ghi();
                }
            }
        }

        void Ghi()
        {
            using (FileStream fs = new FileStream(DuongDan, FileMode.Create))
            {
                So.Write(fs);
            }
        }
    }

    public class Sheets
    {
        readonly HSSFWorkbook So;

        internal Sheets(HSSFWorkbook so)
        {
            So = so;
        }

        /// <summary>Inserts a new sheet before the active one and makes it active.</summary>
        public object Add(object Before, object After, object Count, object Type)
        {
            lock (Application.Khoa)
            {
                int vitri = So.ActiveSheetIndex;
                int n = So.NumberOfSheets + 1;
                while (So.GetSheet("Sheet" + n) != null)
                {
                    n++;
                }
                ISheet trang = So.CreateSheet("Sheet" + n);
                So.SetSheetOrder(trang.SheetName, vitri);
                So.SetActiveSheet(vitri);
                return new Worksheet(So, trang);
            }
        }

        /// <summary>The sheet with that name.</summary>
        public object this[object Index]
        {
            get
            {
                lock (Application.Khoa)
                {
                    return new Worksheet(So, So.GetSheet((string)Index));
                }
            }
        }
    }

    public class Worksheet
    {
        readonly HSSFWorkbook So;
        readonly ISheet Trang;

        internal Worksheet(HSSFWorkbook so, ISheet trang)
        {
            So = so;
            Trang = trang;
            Cells = new Range(trang);
        }

        public string Name
        {
            get
            {
                lock (Application.Khoa)
                {
                    return Trang.SheetName;
                }
            }
            set
            {
                lock (Application.Khoa)
                {
                    So.SetSheetName(So.GetSheetIndex(Trang), value);
                }
            }
        }

        public Range Cells { get; }
    }

    public class Range
    {
        readonly ISheet Trang;

        internal Range(ISheet trang)
        {
            Trang = trang;
        }

        /// <summary>Cells[row, column] = value, 1-based, sets the cell to the value's text.</summary>
        public object this[object RowIndex, object ColumnIndex]
        {
            set
            {
                lock (Application.Khoa)
                {
                    int dong = Convert.ToInt32(RowIndex) - 1;
                    IRow hang = Trang.GetRow(dong) ?? Trang.CreateRow(dong);
                    hang.CreateCell(Convert.ToInt32(ColumnIndex) - 1).SetCellValue(Convert.ToString(value, CultureInfo.InvariantCulture));
                }
            }
        }
    }
}
