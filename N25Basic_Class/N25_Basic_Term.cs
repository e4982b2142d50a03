using System;
using Logic;

using System.Data;
//学期
namespace N25Basic_Class
{
    public class N25_Basic_Term:Main
    {
        #region//数据库
        private static IDb db = new DbFactory().DriverDb("SOLLAZO_School");

        #endregion

        #region //数据类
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
        #endregion
        #region 方法

        /// <summary>
        /// 当前学期(TerNow=1); 没有时各值为默认
        /// </summary>
        /// <returns></returns>
        public static N25_Basic_Term GetN25_Basic_TermNow()
        {
            N25_Basic_Term src = new N25_Basic_Term();
            // No current term gives a new object with TerId and TerYeaId at 0 and TerName null,
            // never a null result, so callers must test TerId instead of null.
            DataRow dr = db.DataRow("select * from N25_Basic_Term where TerNow=1");
            if (dr != null)
            {
                // A NULL column turns into an empty string here, and Convert.ToInt32 then throws
                // FormatException.
                src.TerId = Convert.ToInt32(dr["TerId"].ToString());
                src.TerYeaId = Convert.ToInt32(dr["TerYeaId"].ToString());
                src.TerName = dr["TerName"].ToString();
            }
            return src;
        }

        /// <summary>
        /// 判断学年下是否有学期
        /// </summary>
        /// <param name="YeaId"></param>
        /// <returns></returns>
        public static bool Exist(int YeaId)
        {
            SubFields fi = new SubFields();
            // The year id is passed as a parameter, not joined into the SQL text.
            fi.Add("TerYeaId", YeaId.ToString(), "int", "0");
            return db.Scalar("select count(1) from N25_Basic_Term where TerYeaId=@TerYeaId", fi) > 0;
        }

        #endregion
    }
}
