using System.Data;

namespace TaltaVel
{
    /// <summary>
    /// The sixteen tables that "Ghi Excels" fills and hands to the sheet-writing threads. They are
    /// fields because the builders take them by ref.
    /// </summary>
    public class dataexcel
    {
        public DataTable plcase = new DataTable();
        public DataTable plcomb = new DataTable();
        public DataTable cvtangcase = new DataTable();
        public DataTable cvtangcomb = new DataTable();
        public DataTable beamcase = new DataTable();
        public DataTable beamcomb = new DataTable();
        public DataTable breaccase = new DataTable();
        public DataTable breaccomb = new DataTable();
        public DataTable columncase = new DataTable();
        public DataTable columncomb = new DataTable();
        public DataTable piercase = new DataTable();
        public DataTable piercomb = new DataTable();
        public DataTable spancase = new DataTable();
        public DataTable spancomb = new DataTable();
        public DataTable tkdam = new DataTable();
        public DataTable tkcot = new DataTable();
    }
}
