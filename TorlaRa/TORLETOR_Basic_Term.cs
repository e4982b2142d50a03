using System;
using Logic;
using System.Data;

namespace TorlaRa
{
    /// <summary>
    /// TORLETOR_Basic_Term 学期类。
    /// </summary>
    public class TORLETOR_Basic_Term : Main
    {
        private static IDb db = new DbFactory().DriverDb("SOLLAZO_School");

        private int _TerId;
        private int _TerYeaId;
        private string _TerName;

        /// <summary>
        /// 学期ID
        /// </summary>
        public int TerId
        {
            get { return _TerId; }
            set { _TerId = value; }
        }
        /// <summary>
        /// 所属学年ID
        /// </summary>
        public int TerYeaId
        {
            get { return _TerYeaId; }
            set { _TerYeaId = value; }
        }
        /// <summary>
        /// 学期名称
        /// </summary>
        public string TerName
        {
            get { return _TerName; }
            set { _TerName = value; }
        }

        /// <summary>
        /// 当前学期(TerNow=1); 没有时各值为默认
        /// </summary>
        public static TORLETOR_Basic_Term GetTORLETOR_Basic_TermNow()
        {
            TORLETOR_Basic_Term src = new TORLETOR_Basic_Term();
            // With no matching row, TerId and TerYeaId stay 0 and TerName stays null, so callers
            // must treat TerId 0 as no current term.
            DataRow dr = db.DataRow("select * from TORLETOR_Basic_Term where TerNow=1");
            if (dr != null)
            {
                // A DBNull column becomes "" here, and Convert.ToInt32("") throws FormatException
                // instead of yielding 0.
                src.TerId = Convert.ToInt32(dr["TerId"].ToString());
                src.TerYeaId = Convert.ToInt32(dr["TerYeaId"].ToString());
                src.TerName = dr["TerName"].ToString();
            }
            return src;
        }
    }
}
