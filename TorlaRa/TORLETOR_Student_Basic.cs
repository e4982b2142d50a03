/*
 * Keeps one student's record. The properties hold the main row, and the static methods read and
 * write it together with the child tables keyed by the student id: resume, family, yearly scores,
 * practical and local course scores, conduct, health, attendance, change details and the
 * class-by-term link. A page first binds its DataLists, either to blank templates from the Get
 * overloads without an id or to stored rows from the overloads with an id. On postback it passes
 * the same DataLists to Insert or Update. Those queue every write into one NewTable, reading
 * DataList items through the Ref helpers and fixed-name fields through HttpContext, and send it to
 * db.ExecuteSql in one call. Passwords pass through utils.MD_CHR both when stored and when
 * checked.
 */
using System;
using System.Data;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Logic;
using NewControl;
using Sharing;
using N25Basic_Class;

namespace TorlaRa
{

    /// <summary>
    /// TORLETOR_Student_Basic 学生基本信息类。
    /// </summary>
    public class TORLETOR_Student_Basic : Main
    {

        #region 私有变量

        /// <summary>
        /// Filled only by the two GetTORLETOR_Student_Basic loaders. Insert ignores it and takes a
        /// new id from GetMaxId, and Update chooses its row by its own id argument, so setting this
        /// before a write has no effect on which row is written.
        /// </summary>
        private int _StuId;
        /// <summary>
        /// StuId
        /// </summary>
        public int StuId
        {
            get { return _StuId; }
            set { _StuId = value; }
        }

        /// <summary>
        /// The student number. It is the lookup key of the string loader, both Exist overloads,
        /// both LoginCheck overloads and ModifyPwd. BindPageData matches it with like, so part of a
        /// number is enough there, and it calls Trim on it, so it must not be null before a search.
        /// </summary>
        private string _StuItemNo;
        /// <summary>
        /// 学号
        /// </summary>
        public string StuItemNo
        {
            get { return _StuItemNo; }
            set { _StuItemNo = value; }
        }

        /// <summary>
        /// Insert and Update pass this through utils.MD_CHR before storing it, so before a write it
        /// must hold the typed password. The loaders fill it with the column exactly as stored,
        /// which is already the result of utils.MD_CHR.
        /// </summary>
        private string _StuPwd;
        /// <summary>
        /// 登陆密码
        /// </summary>
        public string StuPwd
        {
            get { return _StuPwd; }
            set { _StuPwd = value; }
        }

        private string _StuNo;
        /// <summary>
        /// 学生ID
        /// </summary>
        public string StuNo
        {
            get { return _StuNo; }
            set { _StuNo = value; }
        }

        private string _StuFirstName;
        /// <summary>
        /// 英文名
        /// </summary>
        public string StuFirstName
        {
            get { return _StuFirstName; }
            set { _StuFirstName = value; }
        }

        /// <summary>
        /// BindPageData calls Trim on this, so a search object needs a non-null value. An empty or
        /// whitespace name adds no name filter to the search.
        /// </summary>
        private string _StuName;
        /// <summary>
        /// 姓名
        /// </summary>
        public string StuName
        {
            get { return _StuName; }
            set { _StuName = value; }
        }

        private string _StuSex;
        /// <summary>
        /// 性别
        /// </summary>
        public string StuSex
        {
            get { return _StuSex; }
            set { _StuSex = value; }
        }

        private string _StuNative;
        /// <summary>
        /// 民族
        /// </summary>
        public string StuNative
        {
            get { return _StuNative; }
            set { _StuNative = value; }
        }

        /// <summary>
        /// When the stored column is blank, the loaders set this to DateTime.Now instead of
        /// attempting a conversion. A later Update then writes that moment back as the birth date.
        /// </summary>
        private DateTime _StuBirthDate;
        /// <summary>
        /// 出生年月
        /// </summary>
        public DateTime StuBirthDate
        {
            get { return _StuBirthDate; }
            set { _StuBirthDate = value; }
        }

        private string _StuProperties;
        /// <summary>
        /// 生源性质
        /// </summary>
        public string StuProperties
        {
            get { return _StuProperties; }
            set { _StuProperties = value; }
        }

        private string _StuRegion;
        /// <summary>
        /// 区域
        /// </summary>
        public string StuRegion
        {
            get { return _StuRegion; }
            set { _StuRegion = value; }
        }

        private string _StuFamilyAddress;
        /// <summary>
        /// 家庭住址
        /// </summary>
        public string StuFamilyAddress
        {
            get { return _StuFamilyAddress; }
            set { _StuFamilyAddress = value; }
        }

        private string _StuTel;
        /// <summary>
        /// 联系电话
        /// </summary>
        public string StuTel
        {
            get { return _StuTel; }
            set { _StuTel = value; }
        }

        private string _StuPolitical;
        /// <summary>
        /// 政治面貌
        /// </summary>
        public string StuPolitical
        {
            get { return _StuPolitical; }
            set { _StuPolitical = value; }
        }

        private string _StuSpecialty;
        /// <summary>
        /// 特长
        /// </summary>
        public string StuSpecialty
        {
            get { return _StuSpecialty; }
            set { _StuSpecialty = value; }
        }

        private string _StuPosition;
        /// <summary>
        /// 职务
        /// </summary>
        public string StuPosition
        {
            get { return _StuPosition; }
            set { _StuPosition = value; }
        }

        private string _StuHonor;
        /// <summary>
        /// 荣誉及成果
        /// </summary>
        public string StuHonor
        {
            get { return _StuHonor; }
            set { _StuHonor = value; }
        }

        /// <summary>
        /// Sent with size 200, where most other text columns in Insert and Update use 50.
        /// </summary>
        private string _StuPhoto;
        /// <summary>
        /// 学生照片
        /// </summary>
        public string StuPhoto
        {
            get { return _StuPhoto; }
            set { _StuPhoto = value; }
        }

        /// <summary>
        /// Unlike the birth date, the loaders convert this with no blank check. A null column
        /// becomes an empty string, and Convert.ToDateTime then throws a FormatException. It is
        /// also the column that the date range in BindPageData filters on.
        /// </summary>
        private DateTime _StuDate;
        /// <summary>
        /// 实际入学年月
        /// </summary> 
        public DateTime StuDate
        {
            get { return _StuDate; }
            set { _StuDate = value; }
        }

        private string _StuSportsIs;
        /// <summary>
        /// 是否国家二级及以上运动员
        /// </summary>
        public string StuSportsIs
        {
            get { return _StuSportsIs; }
            set { _StuSportsIs = value; }
        }

        private string _StuStatus;
        /// <summary>
        /// 状态
        /// </summary>
        public string StuStatus
        {
            get { return _StuStatus; }
            set { _StuStatus = value; }
        }

        /// <summary>
        /// Lower bound of the StuDate search in BindPageData, not a table column. It is compared as
        /// text with StuDate rendered by SQL Server style 23, which is yyyy-mm-dd, so it must use
        /// that same form for the text order to match the date order. The range applies only when
        /// both bounds are non-empty.
        /// </summary>
        private string _startDate;
        public string startDate
        {
            get { return _startDate; }
            set { _startDate = value; }
        }

        /// <summary>
        /// Upper bound of the same search. The clause uses &lt;=, so a bound in yyyy-mm-dd form
        /// includes its own day.
        /// </summary>
        private string _endDate;
        public string endDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }
        /// <summary>
        /// Class id, not stored in the main table. Insert writes it into a new
        /// TORLETOR_Student_Change row for the current term. Update changes the class on that row,
        /// and BindPageData treats the default 0 as no class filter.
        /// </summary>
        private int _ChaClaId;
        public int ChaClaId
        {
            get { return _ChaClaId; }
            set { _ChaClaId = value; }
        }

        /// <summary>
        /// Sent with size 200, like StuPhoto.
        /// </summary>
        private string _StuMakeUp;
        /// <summary>
        /// 补录流程
        /// </summary>
        public string StuMakeUp
        {
            get { return _StuMakeUp; }
            set { _StuMakeUp = value; }
        }

        private string _StuSoldiers;
        /// <summary>
        /// 是否军人子女
        /// </summary>
        public string StuSoldiers
        {
            get { return _StuSoldiers; }
            set { _StuSoldiers = value; }
        }

        private string _StuOverseas;
        /// <summary>
        /// 是否归侨子女
        /// </summary>
        public string StuOverseas
        {
            get { return _StuOverseas; }
            set { _StuOverseas = value; }
        }

        private string _StuTaiwan;
        /// <summary>
        /// 台湾同胞子女
        /// </summary>
        public string StuTaiwan
        {
            get { return _StuTaiwan; }
            set { _StuTaiwan = value; }
        }

        private string _StuIdentity;
        /// <summary>
        /// 身份证号码
        /// </summary>
        public string StuIdentity
        {
            get { return _StuIdentity; }
            set { _StuIdentity = value; }
        }

        private string _StuFromSchool;
        /// <summary>
        /// 来自学校
        /// </summary>
        public string StuFromSchool
        {
            get { return _StuFromSchool; }
            set { _StuFromSchool = value; }
        }

        private string _StuRemark;
        /// <summary>
        /// 备注
        /// </summary>
        public string StuRemark
        {
            get { return _StuRemark; }
            set { _StuRemark = value; }
        }
        #endregion
        /// <summary>
        /// Leaves every field at its default: strings null, ints 0 and dates DateTime.MinValue.
        /// Before BindPageData, a search object needs StuName, StuItemNo and startDate set to
        /// strings, because that method trims them.
        /// </summary>
        public TORLETOR_Student_Basic()
        {
        }


        #region 添加、修改、删除操作

        /// <summary>
        /// 获取一个最大Id值+1
        /// </summary>
        public static int GetMaxId()
        {
            // isnull turns the max of an empty table into 0, so the first student gets 1. With a
            // highest StuId of 41 the result is 42. The value is only read here, not reserved,
            // which is why Insert holds InsertLock until its own write has run.
            string sql = "select isnull(max(StuId),0)+1 from TORLETOR_Student_Basic";
            return db.Scalar(sql);
        }

        /// <summary>
        /// Queues the main row, three resume rows, three family rows, one row per item of each of
        /// the six DataLists, one change-details row and the class link, all keyed by the id from
        /// GetMaxId. It runs them with one db.ExecuteSql call and returns that result. d1 to d6
        /// must be the scores, practical scores, local scores, conduct, health and attendance lists
        /// in that order, because each goes to its own Ref helper.
        /// </summary>
        public static bool Insert(TORLETOR_Student_Basic src, DataList d1, DataList d2, DataList d3, DataList d4, DataList d5, DataList d6)
        {
          // db.ExecuteSql runs inside the lock. Another Insert in this process therefore cannot
          // read the same max id until this student's rows have been sent.
          lock (InsertLock)
          {
            NewTable newtable = new NewTable();
            SubFields s = new SubFields();

            #region 学生基本信息
            // Kept as a string because every SubFields value is passed as text. The same string
            // becomes the foreign key of every child row queued below, so all of them point to
            // this student.
            string NewId = GetMaxId().ToString();
            s.Add("StuId", NewId, "int", "0");
            s.Add("StuItemNo", src.StuItemNo, "nvarchar", "50");
            // The typed password is stored only after utils.MD_CHR. LoginCheck applies the same
            // call before comparing, so the two sides agree.
            s.Add("StuPwd", utils.MD_CHR(src.StuPwd), "nvarchar", "50");
            s.Add("StuNo", src.StuNo, "nvarchar", "50");
            s.Add("StuFirstName", src.StuFirstName, "nvarchar", "50");
            s.Add("StuName", src.StuName, "nvarchar", "50");
            s.Add("StuSex", src.StuSex, "nvarchar", "10");
            s.Add("StuNative", src.StuNative, "nvarchar", "50");
            // Convert.ToString renders the DateTime in the current culture, and it is sent with
            // type datetime. An unset property therefore goes out as DateTime.MinValue in text.
            s.Add("StuBirthDate", Convert.ToString(src.StuBirthDate), "datetime", "0");
            s.Add("StuProperties", src.StuProperties, "nvarchar", "50");
            s.Add("StuRegion", src.StuRegion, "nvarchar", "50");
            s.Add("StuFamilyAddress", src.StuFamilyAddress, "nvarchar", "50");
            s.Add("StuTel", src.StuTel, "nvarchar", "50");
            s.Add("StuPolitical", src.StuPolitical, "nvarchar", "50");
            s.Add("StuSpecialty", src.StuSpecialty, "nvarchar", "50");
            s.Add("StuPosition", src.StuPosition, "nvarchar", "50");
            s.Add("StuHonor", src.StuHonor, "nvarchar", "50");
            s.Add("StuPhoto", src.StuPhoto, "nvarchar", "200");
            s.Add("StuDate", Convert.ToString(src.StuDate), "datetime", "0");
            s.Add("StuSportsIs", src.StuSportsIs, "nvarchar", "50");
            s.Add("StuStatus", src.StuStatus, "nvarchar", "50");
            s.Add("StuMakeUp", src.StuMakeUp, "nvarchar", "200");
            s.Add("StuSoldiers", src.StuSoldiers, "nvarchar", "50");
            s.Add("StuOverseas", src.StuOverseas, "nvarchar", "50");
            s.Add("StuTaiwan", src.StuTaiwan, "nvarchar", "50");
            s.Add("StuIdentity", src.StuIdentity, "nvarchar", "50");
            s.Add("StuFromSchool", src.StuFromSchool, "nvarchar", "50");
            s.Add("StuRemark", src.StuRemark, "nvarchar", "50");
            // Queued before any child row, so the main row comes first in the batch.
            newtable.Add(HandleType.Insert, "TORLETOR_Student_Basic", s);
            #endregion

            #region 学习履历
            // Always writes three rows, one per numbered set of form fields, even when a set is
            // empty. Each Request.Form value is followed by ToString, so all nine fields must be
            // posted; an absent one is null and throws NullReferenceException.
            for (int i = 1; i <= 3; i++)
            {
                // The second date field of row i is posted as "ResDate_" + i + "_1". For example,
                // row 2 reads ResDate_2 and ResDate_2_1, the same names
                // ShowTORLETOR_Student_Resume fills.
                string ResDate = System.Web.HttpContext.Current.Request.Form["ResDate_" + i.ToString()].ToString();
                string ResDate_1 = System.Web.HttpContext.Current.Request.Form["ResDate_" + i.ToString() + "_1"].ToString();
                string ResDetails = System.Web.HttpContext.Current.Request.Form["ResDetails_" + i.ToString()].ToString();
                // A fresh SubFields for each row, so fields added for the previous row are not
                // carried into this one.
                s = new SubFields();
                s.Add("ResStuId", NewId, "int", "0");
                s.Add("ResDate", ResDate, "nvarchar", "50");
                s.Add("ResDate_1", ResDate_1, "nvarchar", "50");
                s.Add("ResDetails", ResDetails, "nvarchar", "50");
                newtable.Add(HandleType.Insert, "TORLETOR_Student_Resume", s);
            }
            #endregion

            #region 家庭成员及社会关系
            // Also a fixed three rows, read from FamName_1 through FamTel_3. All eighteen fields
            // must be posted for the same ToString reason as the resume loop.
            for (int i = 1; i <= 3; i++)
            {
                string FamName = System.Web.HttpContext.Current.Request.Form["FamName_" + i.ToString()].ToString();
                string FamAppellation = System.Web.HttpContext.Current.Request.Form["FamAppellation_" + i.ToString()].ToString();
                string FamAge = System.Web.HttpContext.Current.Request.Form["FamAge_" + i.ToString()].ToString();
                string FamPolitical = System.Web.HttpContext.Current.Request.Form["FamPolitical_" + i.ToString()].ToString();
                string FamDetails = System.Web.HttpContext.Current.Request.Form["FamDetails_" + i.ToString()].ToString();
                string FamTel = System.Web.HttpContext.Current.Request.Form["FamTel_" + i.ToString()].ToString();
                s = new SubFields();
                s.Add("FamStuId", NewId, "int", "0");
                s.Add("FamName", FamName, "nvarchar", "50");
                s.Add("FamAppellation", FamAppellation, "nvarchar", "50");
                // An empty age is left out of the insert instead of being sent as an empty value
                // with type int. The other family fields are always sent, empty or not.
                if (FamAge != "")
                    s.Add("FamAge", FamAge, "int", "0");
                s.Add("FamPolitical", FamPolitical, "nvarchar", "50");
                s.Add("FamDetails", FamDetails, "nvarchar", "50");
                s.Add("FamTel", FamTel, "nvarchar", "50");
                newtable.Add(HandleType.Insert, "TORLETOR_Student_Family", s);
            }
            #endregion

            // Each helper appends one insert per item of its DataList to the same newtable,
            // received by ref, so these rows join the single batch sent at the end.
            RefTORLETOR_Student_Scores(d1, ref newtable, NewId);
            RefTORLETOR_Student_ActSocres(d2, ref newtable, NewId);
            RefTORLETOR_Student_LocalScores(d3, ref newtable, NewId);
            RefTORLETOR_Student_Conduct(d4, ref newtable, NewId);
            RefTORLETOR_Student_HeaScores(d5, ref newtable, NewId);
            RefTORLETOR_Student_AttScores(d6, ref newtable, NewId);
            // Reads the ten change-detail fields from the posted form and queues exactly one
            // TORLETOR_Student_Changes row for the new id.
            RefTORLETOR_Student_Changes(ref newtable, NewId);

            #region 学生班级
            // Links the new student to the chosen class for the term that
            // GetTORLETOR_Basic_TermNow reports as current. BindPageData lists only students who
            // have such a row for the current term.
            s = new SubFields();
            s.Add("ChaTerId",Convert.ToString(TORLETOR_Basic_Term.GetTORLETOR_Basic_TermNow().TerId),"int","0");
            s.Add("ChaClaId", Convert.ToString(src.ChaClaId), "int", "0");
            s.Add("ChaStuId", NewId, "int", "0");
            newtable.Add(HandleType.Insert, "TORLETOR_Student_Change", s);
            #endregion

            // Returns whatever db.ExecuteSql reports for the whole batch. The new id is not
            // returned, so a caller that needs it must look the student up again, for example by
            // StuItemNo.
            return db.ExecuteSql(newtable);
          }
        }

        /// <summary>
        /// Rewrites the student with this id in place. It queues one update of the main row,
        /// deletes from nine child tables, re-inserts from the form and the DataLists, and then
        /// changes the class for the current term, all in one NewTable sent by a single
        /// db.ExecuteSql call. src.StuId is not read; only id picks the rows.
        /// </summary>
        public static bool Update(TORLETOR_Student_Basic src, DataList d1, DataList d2, DataList d3, DataList d4, DataList d5, DataList d6,int id)
        {
            NewTable newtable = new NewTable();
            SubFields s = new SubFields();

            #region 学生基本信息
            s.Add("StuItemNo", src.StuItemNo, "nvarchar", "50");
            // Every update passes the password through utils.MD_CHR again. src.StuPwd must
            // therefore hold the typed password, not the value a loader read from the table.
            s.Add("StuPwd", utils.MD_CHR(src.StuPwd), "nvarchar", "50");
            s.Add("StuNo", src.StuNo, "nvarchar", "50");
            s.Add("StuFirstName", src.StuFirstName, "nvarchar", "50");
            s.Add("StuName", src.StuName, "nvarchar", "50");
            s.Add("StuSex", src.StuSex, "nvarchar", "10");
            s.Add("StuNative", src.StuNative, "nvarchar", "50");
            s.Add("StuBirthDate", Convert.ToString(src.StuBirthDate), "datetime", "0");
            s.Add("StuProperties", src.StuProperties, "nvarchar", "50");
            s.Add("StuRegion", src.StuRegion, "nvarchar", "50");
            s.Add("StuFamilyAddress", src.StuFamilyAddress, "nvarchar", "50");
            s.Add("StuTel", src.StuTel, "nvarchar", "50");
            s.Add("StuPolitical", src.StuPolitical, "nvarchar", "50");
            s.Add("StuSpecialty", src.StuSpecialty, "nvarchar", "50");
            s.Add("StuPosition", src.StuPosition, "nvarchar", "50");
            s.Add("StuHonor", src.StuHonor, "nvarchar", "50");
            s.Add("StuPhoto", src.StuPhoto, "nvarchar", "200");
            s.Add("StuDate", Convert.ToString(src.StuDate), "datetime", "0");
            s.Add("StuSportsIs", src.StuSportsIs, "nvarchar", "50");
            s.Add("StuStatus", src.StuStatus, "nvarchar", "50");
            s.Add("StuMakeUp", src.StuMakeUp, "nvarchar", "200");
            s.Add("StuSoldiers", src.StuSoldiers, "nvarchar", "50");
            s.Add("StuOverseas", src.StuOverseas, "nvarchar", "50");
            s.Add("StuTaiwan", src.StuTaiwan, "nvarchar", "50");
            s.Add("StuIdentity", src.StuIdentity, "nvarchar", "50");
            s.Add("StuFromSchool", src.StuFromSchool, "nvarchar", "50");
            s.Add("StuRemark", src.StuRemark, "nvarchar", "50");
            // The where text is formatted from the int id, so only digits enter it and only that
            // student's row is updated.
            newtable.Add(HandleType.Update, "TORLETOR_Student_Basic", s, string.Format("StuId={0}", id));
            #endregion

            #region 学习履历
            // All child deletes are queued before the inserts below. If they were reversed, the
            // deletes would remove the freshly inserted rows, since both match on the same student
            // id.
            newtable.Add(HandleType.Delete, "TORLETOR_Student_Resume", "", string.Format("ResStuId={0}", id));
            #endregion

            #region 家庭成员及社会关系
            newtable.Add(HandleType.Delete, "TORLETOR_Student_Family", "", string.Format("FamStuId={0}", id));
            #endregion

            #region 各学年成绩
            newtable.Add(HandleType.Delete, "TORLETOR_Student_Scores", "", string.Format("ScoStuId={0}", id));
            #endregion

            #region 实行性课程成绩
            newtable.Add(HandleType.Delete, "TORLETOR_Student_ActScores", "", string.Format("ActStuId={0}", id));
            #endregion

            #region 地方课程成绩
            newtable.Add(HandleType.Delete, "TORLETOR_Student_LocalScores", "", string.Format("LocStuId={0}", id));
            #endregion

            #region 各项品德表现
            newtable.Add(HandleType.Delete, "TORLETOR_Student_Conduct", "", string.Format("ConStuId={0}", id));
            #endregion

            #region 身体健康考察
            newtable.Add(HandleType.Delete, "TORLETOR_Student_HeaScores", "", string.Format("HeaStuId={0}", id));
            #endregion

            #region 缺勤
            newtable.Add(HandleType.Delete, "TORLETOR_Student_AttScores", "", string.Format("AttStuId={0}", id));
            #endregion

            #region 其他信息
            // This clears TORLETOR_Student_Changes, the details table. The class-by-term table
            // TORLETOR_Student_Change is left alone here and handled by the update below.
            newtable.Add(HandleType.Delete, "TORLETOR_Student_Changes", "", string.Format("ChaStuId={0}", id));
            #endregion

            #region 学习履历
            // The same three sets of form fields as in Insert, now written with the existing id as
            // ResStuId.
            for (int i = 1; i <= 3; i++)
            {
                string ResDate = System.Web.HttpContext.Current.Request.Form["ResDate_" + i.ToString()].ToString();
                string ResDate_1 = System.Web.HttpContext.Current.Request.Form["ResDate_" + i.ToString() + "_1"].ToString();
                string ResDetails = System.Web.HttpContext.Current.Request.Form["ResDetails_" + i.ToString()].ToString();
                s = new SubFields();
                s.Add("ResStuId", id.ToString(), "int", "0");
                s.Add("ResDate", ResDate, "nvarchar", "50");
                s.Add("ResDate_1", ResDate_1, "nvarchar", "50");
                s.Add("ResDetails", ResDetails, "nvarchar", "50");
                newtable.Add(HandleType.Insert, "TORLETOR_Student_Resume", s);
            }
            #endregion
            #region 家庭成员及社会关系
            for (int i = 1; i <= 3; i++)
            {
                string FamName = System.Web.HttpContext.Current.Request.Form["FamName_" + i.ToString()].ToString();
                string FamAppellation = System.Web.HttpContext.Current.Request.Form["FamAppellation_" + i.ToString()].ToString();
                string FamAge = System.Web.HttpContext.Current.Request.Form["FamAge_" + i.ToString()].ToString();
                string FamPolitical = System.Web.HttpContext.Current.Request.Form["FamPolitical_" + i.ToString()].ToString();
                string FamDetails = System.Web.HttpContext.Current.Request.Form["FamDetails_" + i.ToString()].ToString();
                string FamTel = System.Web.HttpContext.Current.Request.Form["FamTel_" + i.ToString()].ToString();
                s = new SubFields();
                s.Add("FamStuId", id.ToString(), "int", "0");
                s.Add("FamName", FamName, "nvarchar", "50");
                s.Add("FamAppellation", FamAppellation, "nvarchar", "50");
                if (FamAge != "")
                    s.Add("FamAge", FamAge, "int", "0");
                s.Add("FamPolitical", FamPolitical, "nvarchar", "50");
                s.Add("FamDetails", FamDetails, "nvarchar", "50");
                s.Add("FamTel", FamTel, "nvarchar", "50");
                newtable.Add(HandleType.Insert, "TORLETOR_Student_Family", s);
            }
            #endregion

            // The DataLists must still hold their items on postback. Each item becomes a new row
            // that replaces the ones deleted above, so the number of rows written equals the
            // number of items bound.
            RefTORLETOR_Student_Scores(d1, ref newtable, id.ToString());
            RefTORLETOR_Student_ActSocres(d2, ref newtable, id.ToString());
            RefTORLETOR_Student_LocalScores(d3, ref newtable, id.ToString());
            RefTORLETOR_Student_Conduct(d4, ref newtable, id.ToString());
            RefTORLETOR_Student_HeaScores(d5, ref newtable, id.ToString());
            RefTORLETOR_Student_AttScores(d6, ref newtable, id.ToString());
            RefTORLETOR_Student_Changes(ref newtable, id.ToString());

            #region 学生班级
            // Only the row for the current term is changed. If the student has no row for that
            // term, the update matches nothing and no link is created, so BindPageData will still
            // not list the student.
            string sql = "update TORLETOR_Student_Change set ChaClaId={0} where  ChaTerId={1} And ChaStuId={2}";
            // All three values are ints, so the formatted text holds only numbers. The term is the
            // one GetTORLETOR_Basic_TermNow reports at the time of the call, the same term
            // BindPageData filters on.
            sql = string.Format(sql, src.ChaClaId, TORLETOR_Basic_Term.GetTORLETOR_Basic_TermNow().TerId,id.ToString());
            newtable.Add(HandleType.Execute, sql);
            #endregion

            return db.ExecuteSql(newtable);
        }

        /// <summary>
        /// 按 ID数组 删除数据
        /// </summary>
        public static bool Delete(string[] ids)
        {
            // For each id that parses as int, queues a delete of the main row and fifteen
            // child-table deletes, then runs everything with one db.ExecuteSql call and returns
            // its result.
            NewTable newtable = new NewTable();
            for (int i = 0; i < ids.Length; i++)
            {
                int checkedId;
                // Only text that int.TryParse accepts reaches the string.Format where clauses
                // below; anything else is skipped without failing the batch. For example, {"5",
                // "x", "9"} queues deletes for 5 and 9 only.
                if (!int.TryParse(ids[i], out checkedId))
                    continue;

                newtable.Add(HandleType.Delete, "TORLETOR_Student_Basic", "", string.Format("StuId={0}", ids[i]));

                #region 学习履历
                newtable.Add(HandleType.Delete, "TORLETOR_Student_Resume", "", string.Format("ResStuId={0}", ids[i]));
                #endregion

                #region 家庭成员及社会关系
                newtable.Add(HandleType.Delete, "TORLETOR_Student_Family", "", string.Format("FamStuId={0}", ids[i]));
                #endregion

                #region 各学年成绩
                newtable.Add(HandleType.Delete, "TORLETOR_Student_Scores", "", string.Format("ScoStuId={0}", ids[i]));
                #endregion

                #region 实行性课程成绩
                newtable.Add(HandleType.Delete, "TORLETOR_Student_ActScores", "", string.Format("ActStuId={0}", ids[i]));
                #endregion

                #region 地方课程成绩
                newtable.Add(HandleType.Delete, "TORLETOR_Student_LocalScores", "", string.Format("LocStuId={0}", ids[i]));
                #endregion

                #region 各项品德表现
                newtable.Add(HandleType.Delete, "TORLETOR_Student_Conduct", "", string.Format("ConStuId={0}", ids[i]));
                #endregion

                #region 身体健康考察
                newtable.Add(HandleType.Delete, "TORLETOR_Student_HeaScores", "", string.Format("HeaStuId={0}", ids[i]));
                #endregion

                #region 缺勤
                newtable.Add(HandleType.Delete, "TORLETOR_Student_AttScores", "", string.Format("AttStuId={0}", ids[i]));
                #endregion

                #region 其他信息
                newtable.Add(HandleType.Delete, "TORLETOR_Student_Changes", "", string.Format("ChaStuId={0}", ids[i]));
                #endregion

                #region 班级历史
                // Removes the student's class-by-term rows for every term, not only the current
                // one.
                newtable.Add(HandleType.Delete, "TORLETOR_Student_Change", "", string.Format("ChaStuId={0}", ids[i]));
                #endregion

                #region 家长信箱
                // Besides the tables that Insert and Update write, Delete also clears the parents,
                // result, choose and selected tables keyed by this student.
                newtable.Add(HandleType.Delete, "TORLETOR_Student_Parents", "", string.Format("ParStuId={0}", ids[i]));
                #endregion

                #region 学生成绩表
                // This table's key column is also named ResStuId, the same name used by
                // TORLETOR_Student_Resume above. The two deletes hit different tables.
                newtable.Add(HandleType.Delete, "TORLETOR_Student_Result", "", string.Format("ResStuId={0}", ids[i]));
                #endregion

                #region 班级历史
                newtable.Add(HandleType.Delete, "TORLETOR_Student_Change", "", string.Format("ChaStuId={0}", ids[i]));
                #endregion

                #region 选课
                newtable.Add(HandleType.Delete, "TORLETOR_Student_Choose", "", string.Format("ChoStuId={0}", ids[i]));
                #endregion

                #region 学生报名
                newtable.Add(HandleType.Delete, "TORLETOR_Student_Selected", "", string.Format("SelStuId={0}", ids[i]));
                #endregion
            }
            // With an empty array, or with no entry parsing, newtable holds no statements when it
            // is run.
            return db.ExecuteSql(newtable);
        }

        #endregion

        #region 扩展操作


        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public static void BindPageData(TORLETOR_Student_Basic src, NewGridView ngv, NewPagerSub nps)
        {
            // Holds parameters only for the optional filters. The fixed join conditions need none,
            // because the term id is an int formatted directly into the text.
            SubFields s = new SubFields();
            StringBuilder strWhere = new StringBuilder();
            // The tables are joined in the where clause. A student appears only with a
            // TORLETOR_Student_Change row for the current term whose class and grade both exist.
            strWhere.Append(" And TORLETOR_Student_Basic.StuId=TORLETOR_Student_Change.ChaStuId ");
            // The current term is looked up on each search. When it changes, students without a
            // TORLETOR_Student_Change row for the new term no longer appear.
            strWhere.AppendFormat(" And TORLETOR_Student_Change.ChaTerId={0} ", TORLETOR_Basic_Term.GetTORLETOR_Basic_TermNow().TerId);
            strWhere.Append(" And TORLETOR_Student_Change.ChaClaId=TORLETOR_Basic_Class.ClaId ");
            strWhere.Append(" And TORLETOR_Basic_Class.ClaGraId=TORLETOR_Basic_Grade.GraId ");

            // Reads the field directly. 0 means all classes; for example, ChaClaId 12 adds the
            // parameter @ChaClaId with value 12 and keeps only that class.
            if(src._ChaClaId!=0)
            {
                s.Add("ChaClaId", src.ChaClaId.ToString(),"int","0");
                strWhere.Append(" And TORLETOR_Student_Change.ChaClaId=@ChaClaId ");
            }
            // A blank or whitespace name adds no filter. Any other value is wrapped in % on both
            // sides, so it matches names that contain it anywhere.
            if (src.StuName.Trim() != "")
            {
                s.Add("StuName", src.StuName, "nvarchar", "50");
                strWhere.Append(" And StuName like '%'+@StuName+'%' ");
            }
            // Same contains-match rule as the name, applied to the student number.
            if (src.StuItemNo.Trim() != "")
            {
                s.Add("StuItemNo", src.StuItemNo, "nvarchar", "50");
                strWhere.Append(" And StuItemNo like '%'+@StuItemNo+'%' ");
            }
            // The range needs both bounds. With only one of them set, no date filter is added at
            // all.
            if (src.startDate.Trim() != "" && src.endDate != "")
            {
                // Style 23 renders StuDate as yyyy-mm-dd text, so both comparisons are between
                // strings. A bound written in that same form includes its whole day at either end.
                strWhere.Append(" And (Convert(varchar(100),StuDate,23)>=@startDate And Convert(varchar(100),StuDate,23)<=@endDate) ");
                s.Add("startDate", src.startDate, "nvarchar", "50");
                s.Add("endDate", src.endDate, "nvarchar", "50");
            }
            // The leading 1=1 lets every appended condition start with And. Rows come newest id
            // first, which is the reverse of insertion order since ids come from GetMaxId. The
            // four tables are listed together and joined only by the where conditions above, StuId
            // is named as the key column, and s carries the optional parameters.
            BindPageData(db, "", ngv, nps, " 1=1 " + strWhere.ToString(), "order by StuId desc", "TORLETOR_Student_Basic,TORLETOR_Student_Change,TORLETOR_Basic_Class,TORLETOR_Basic_Grade", "StuId",s);
        }

        /// <summary>
        /// 取得学生基本信息实体类
        /// </summary>
        /// <param name="id"> StuId</param>
        public static TORLETOR_Student_Basic GetTORLETOR_Student_Basic(int id)
        {
            // A fresh object is returned even when no row matches. Then StuId stays 0, strings
            // stay null and dates stay DateTime.MinValue, which is how a caller can tell that
            // nothing was found.
            TORLETOR_Student_Basic result = new TORLETOR_Student_Basic();
            // id is an int, so formatting it into the text adds only digits.
            string sql = "select * from TORLETOR_Student_Basic where StuId={0}";
            sql = string.Format(sql, id);
            DataRow rd = db.DataRow(sql.ToString());
            if (rd != null)
            {
                result.StuId = Convert.ToInt32(rd["StuId"].ToString());
                result.StuItemNo = rd["StuItemNo"].ToString();
                result.StuPwd = rd["StuPwd"].ToString();
                result.StuNo = rd["StuNo"].ToString();
                result.StuFirstName = rd["StuFirstName"].ToString();
                result.StuName = rd["StuName"].ToString();
                result.StuSex = rd["StuSex"].ToString();
                result.StuNative = rd["StuNative"].ToString();
                // A null column reads as an empty string, and that case becomes DateTime.Now
                // instead of a failed conversion.
                result.StuBirthDate = rd["StuBirthDate"].ToString().Trim() == "" ? DateTime.Now : Convert.ToDateTime(rd["StuBirthDate"].ToString()); ;
                result.StuProperties = rd["StuProperties"].ToString();
                result.StuRegion = rd["StuRegion"].ToString();
                result.StuFamilyAddress = rd["StuFamilyAddress"].ToString();
                result.StuTel = rd["StuTel"].ToString();
                result.StuPolitical = rd["StuPolitical"].ToString();
                result.StuSpecialty = rd["StuSpecialty"].ToString();
                result.StuPosition = rd["StuPosition"].ToString();
                result.StuHonor = rd["StuHonor"].ToString();
                result.StuPhoto = rd["StuPhoto"].ToString();
                result.StuDate = Convert.ToDateTime(rd["StuDate"].ToString());
                result.StuSportsIs = rd["StuSportsIs"].ToString();
                result.StuStatus = rd["StuStatus"].ToString();
                result.StuMakeUp = rd["StuMakeUp"].ToString();
                result.StuSoldiers = rd["StuSoldiers"].ToString();
                result.StuOverseas = rd["StuOverseas"].ToString();
                result.StuTaiwan = rd["StuTaiwan"].ToString();
                result.StuIdentity = rd["StuIdentity"].ToString();
                result.StuFromSchool = rd["StuFromSchool"].ToString();
                result.StuRemark = rd["StuRemark"].ToString();
            }
            return result;
        }
        /// <summary>
        /// 取得学生基本信息实体类
        /// </summary>
        /// <param name="StuItemNo">学号</param>
        public static TORLETOR_Student_Basic GetTORLETOR_Student_Basic(string StuItemNo)
        {
            TORLETOR_Student_Basic result = new TORLETOR_Student_Basic();
            // Unlike the id overload, the number goes in as the @StuItemNo parameter. When nothing
            // matches, the caller again gets an object with StuId 0.
            string sql = "select * from TORLETOR_Student_Basic where StuItemNo=@StuItemNo";
            SubFields s = new SubFields();
            s.Add("StuItemNo", StuItemNo, "nvarchar", "50");
            DataRow rd = db.DataRow(sql.ToString(), s);
            if (rd != null)
            {
                result.StuId = Convert.ToInt32(rd["StuId"].ToString());
                result.StuItemNo = rd["StuItemNo"].ToString();
                result.StuPwd = rd["StuPwd"].ToString();
                result.StuNo = rd["StuNo"].ToString();
                result.StuFirstName = rd["StuFirstName"].ToString();
                result.StuName = rd["StuName"].ToString();
                result.StuSex = rd["StuSex"].ToString();
                result.StuNative = rd["StuNative"].ToString();
                result.StuBirthDate = rd["StuBirthDate"].ToString().Trim() == "" ? DateTime.Now : Convert.ToDateTime(rd["StuBirthDate"].ToString()); ;
                result.StuProperties = rd["StuProperties"].ToString();
                result.StuRegion = rd["StuRegion"].ToString();
                result.StuFamilyAddress = rd["StuFamilyAddress"].ToString();
                result.StuTel = rd["StuTel"].ToString();
                result.StuPolitical = rd["StuPolitical"].ToString();
                result.StuSpecialty = rd["StuSpecialty"].ToString();
                result.StuPosition = rd["StuPosition"].ToString();
                result.StuHonor = rd["StuHonor"].ToString();
                result.StuPhoto = rd["StuPhoto"].ToString();
                result.StuDate = Convert.ToDateTime(rd["StuDate"].ToString());
                result.StuSportsIs = rd["StuSportsIs"].ToString();
                result.StuStatus = rd["StuStatus"].ToString();
                result.StuMakeUp = rd["StuMakeUp"].ToString();
                result.StuSoldiers = rd["StuSoldiers"].ToString();
                result.StuOverseas = rd["StuOverseas"].ToString();
                result.StuTaiwan = rd["StuTaiwan"].ToString();
                result.StuIdentity = rd["StuIdentity"].ToString();
                result.StuFromSchool = rd["StuFromSchool"].ToString();
                result.StuRemark = rd["StuRemark"].ToString();
            }
            return result;
        }

        /// <summary>
        /// 判断数据是否存在
        /// </summary>
        public static bool Exist(string StuItemNo)
        {
            // True when one or more rows hold this number, whoever they belong to.
            string sql = "select count(1) from TORLETOR_Student_Basic where StuItemNo=@StuItemNo";
            SubFields s = new SubFields();
            s.Add("StuItemNo", StuItemNo, "nvarchar", "50");
            return db.Scalar(sql, s) > 0 ? true : false;
        }
        /// <summary>
        /// 判断数据是否存在
        /// </summary>
        public static bool Exist(string StuItemNo, string StuId)
        {
            // Counts other students with this number while excluding StuId itself, so editing a
            // student who keeps their own number is not reported as a duplicate. For student 7,
            // the check for that student's own number with "7" returns false unless another
            // student also holds it.
            string sql = "select count(1) from TORLETOR_Student_Basic where StuItemNo=@StuItemNo And StuId<>@StuId";
            SubFields s = new SubFields();
            s.Add("StuItemNo", StuItemNo, "nvarchar", "50");
            s.Add("StuId", StuId, "nvarchar", "50");
            return db.Scalar(sql, s) > 0 ? true : false;
        }


        /// <summary>
        /// TORLETOR_Student_Family 数据显示 服务器控件值
        /// </summary>
        public static void ShowTORLETOR_Student_Family(Page page, int id)
        {
            // Fills the family boxes from the stored rows, putting row 0 into the boxes ending in
            // 1. The page needs a box set for every row returned. Insert and Update always write
            // exactly three rows, matching the three sets FamName_1 to FamTel_3.
            string sql = "select * from TORLETOR_Student_Family where FamStuId={0}";
            sql = string.Format(sql, id);
            DataTable dt = db.DataTable(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A missing box comes back null, and the Text assignment below then throws
                // NullReferenceException.
                TextBox c1 = (TextBox)page.FindControl("FamName_" +Convert.ToString(i + 1));
                TextBox c2 = (TextBox)page.FindControl("FamAppellation_" + Convert.ToString(i + 1));
                TextBox c3 = (TextBox)page.FindControl("FamAge_" + Convert.ToString(i + 1));
                TextBox c4 = (TextBox)page.FindControl("FamPolitical_" + Convert.ToString(i + 1));
                TextBox c5 = (TextBox)page.FindControl("FamDetails_" + Convert.ToString(i + 1));
                TextBox c6 = (TextBox)page.FindControl("FamTel_" + Convert.ToString(i + 1));
                c1.Text = dt.Rows[i]["FamName"].ToString();
                c2.Text = dt.Rows[i]["FamAppellation"].ToString();
                // DBNull turns into an empty string here, so a family row saved without an age
                // shows an empty box.
                c3.Text = dt.Rows[i]["FamAge"].ToString();
                c4.Text = dt.Rows[i]["FamPolitical"].ToString();
                c5.Text = dt.Rows[i]["FamDetails"].ToString();
                c6.Text = dt.Rows[i]["FamTel"].ToString();
            }
        }
        /// <summary>
        /// TORLETOR_Student_Resume 数据显示 服务器控件值
        /// </summary>
        public static void ShowTORLETOR_Student_Resume(Page page, int id)
        {
            // Resume rows fill ResDate_n, ResDate_n_1 and ResDetails_n by position, three sets in
            // all, just as Insert and Update read them back on postback.
            string sql = "select * from TORLETOR_Student_Resume where ResStuId={0}";
            sql = string.Format(sql, id);
            DataTable dt = db.DataTable(sql);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                TextBox c1 = (TextBox)page.FindControl("ResDate_" + Convert.ToString(i + 1));
                TextBox c2 = (TextBox)page.FindControl("ResDate_" + Convert.ToString(i + 1) + "_1");
                TextBox c3 = (TextBox)page.FindControl("ResDetails_" + Convert.ToString(i + 1));
                c1.Text = dt.Rows[i]["ResDate"].ToString();
                c2.Text = dt.Rows[i]["ResDate_1"].ToString();
                c3.Text = dt.Rows[i]["ResDetails"].ToString();
            }
        }
        /// <summary>
        /// TORLETOR_Student_Scores 数据显示
        /// </summary>
        /// <param name="dl">绑定的DataList服务器控件</param>
        public static void GetTORLETOR_Student_Scores(DataList dl)
        {
            // Builds the blank score grid for a new student: twelve fixed course rows, each with
            // an empty blank column and ten empty score columns, bound to dl.
            // RefTORLETOR_Student_Scores later inserts the rows in this same order.
            string[] Project = { "思想品德", "语文", "数学", "英语", "物理", "化学", "历史", "地理", "生物", "体育与健康", "音乐", "美术" };
            DataTable dt = new DataTable();
            dt.Columns.Add("ScoCouName", typeof(string));
            dt.Columns.Add("ScoCouBlank", typeof(string));
            dt.Columns.Add("Sco1Ter1", typeof(string));
            dt.Columns.Add("Sco1Ter2", typeof(string));
            dt.Columns.Add("Sco1Ter3", typeof(string));
            dt.Columns.Add("Sco2Ter1", typeof(string));
            dt.Columns.Add("Sco2Ter2", typeof(string));
            dt.Columns.Add("Sco2Ter3", typeof(string));
            dt.Columns.Add("Sco3Ter1", typeof(string));
            dt.Columns.Add("Sco3Ter2", typeof(string));
            dt.Columns.Add("Sco3Ter3", typeof(string));
            dt.Columns.Add("Sco4Ter1", typeof(string));
            for (int i = 0; i < Project.Length; i++)
            {
                DataRow dr = dt.NewRow();
                // The course name goes into ScoCouName, which RefTORLETOR_Student_Scores reads
                // from a HiddenField. The item template therefore carries the name unchanged
                // through the postback.
                dr["ScoCouName"] = Project[i];
                dr["ScoCouBlank"] = "";
                dr["Sco1Ter1"] = "";
                dr["Sco1Ter2"] = "";
                dr["Sco1Ter3"] = "";
                dr["Sco2Ter1"] = "";
                dr["Sco2Ter2"] = "";
                dr["Sco2Ter3"] = "";
                dr["Sco3Ter1"] = "";
                dr["Sco3Ter2"] = "";
                dr["Sco3Ter3"] = "";
                dr["Sco4Ter1"] = "";
                dt.Rows.Add(dr);
            }
            dl.DataSource = dt;
            dl.DataBind();

        }

        /// <summary>
        ///  TORLETOR_Student_Scores 数据显示
        /// </summary>
        /// <param name="dl">绑定的DataList服务器控件</param>
        /// <param name="StuId">学生ID</param>
        public static void GetTORLETOR_Student_Scores(DataList dl, int StuId)
        {
            // Binds the student's stored score rows instead of the template. On Update, dl.Items
            // then holds one item per stored row, and that many rows are written back.
            string sql = "select * from TORLETOR_Student_Scores where ScoStuId={0}";
            sql = string.Format(sql, StuId);
            DataTable dt = db.DataTable(sql);
            dl.DataSource = dt;
            dl.DataBind();
        }

        /// <summary>
        ///  TORLETOR_Student_LocalScores 数据显示
        /// </summary>
        /// <param name="dl">绑定的DataList服务器控件</param>
        public static void GetTORLETOR_Student_LocalScores(DataList dl)
        {
            // Two rows with a space for the course name. The name is typed in, and
            // RefTORLETOR_Student_LocalScores reads LocCouName from a TextBox.
            string[] Project = { " ", " " };
            // Same layout as the score grid, with the Loc prefix on each column.
            DataTable dt = new DataTable();
            dt.Columns.Add("LocCouName", typeof(string));
            dt.Columns.Add("LocCouBlank", typeof(string));
            dt.Columns.Add("Loc1Ter1", typeof(string));
            dt.Columns.Add("Loc1Ter2", typeof(string));
            dt.Columns.Add("Loc1Ter3", typeof(string));
            dt.Columns.Add("Loc2Ter1", typeof(string));
            dt.Columns.Add("Loc2Ter2", typeof(string));
            dt.Columns.Add("Loc2Ter3", typeof(string));
            dt.Columns.Add("Loc3Ter1", typeof(string));
            dt.Columns.Add("Loc3Ter2", typeof(string));
            dt.Columns.Add("Loc3Ter3", typeof(string));
            dt.Columns.Add("Loc4Ter1", typeof(string));
            for (int i = 0; i < Project.Length; i++)
            {
                DataRow dr = dt.NewRow();
                dr["LocCouName"] = Project[i];
                dr["LocCouBlank"] = "";
                dr["Loc1Ter1"] = "";
                dr["Loc1Ter2"] = "";
                dr["Loc1Ter3"] = "";
                dr["Loc2Ter1"] = "";
                dr["Loc2Ter2"] = "";
                dr["Loc2Ter3"] = "";
                dr["Loc3Ter1"] = "";
                dr["Loc3Ter2"] = "";
                dr["Loc3Ter3"] = "";
                dr["Loc4Ter1"] = "";
                dt.Rows.Add(dr);
            }
            dl.DataSource = dt;
            dl.DataBind();

        }

        /// <summary>
        ///  TORLETOR_Student_LocalScores 数据显示
        /// </summary>
        /// <param name="dl">绑定的DataList服务器控件</param>
        /// <param name="StuId">学生ID</param>
        public static void GetTORLETOR_Student_LocalScores(DataList dl, int StuId)
        {
            // Binds the stored local-course rows, whose item count decides how many rows Update
            // writes back.
            string sql = "select * from TORLETOR_Student_LocalScores where locStuId={0}";
            sql = string.Format(sql, StuId);
            DataTable dt = db.DataTable(sql);
            dl.DataSource = dt;
            dl.DataBind();
        }

        /// <summary>
        ///  TORLETOR_Student_ActScores 数据显示
        /// </summary>
        /// <param name="dl">绑定的DataList服务器控件</param>
        public static void GetTORLETOR_Student_ActScores(DataList dl)
        {
            // Four fixed course rows with the same column layout as the score grid, using the Act
            // prefix.
            string[] Project = { "信息技术", "研究性学习", "劳动技术", "社会实践"};
            DataTable dt = new DataTable();
            dt.Columns.Add("ActCouName", typeof(string));
            dt.Columns.Add("ActCouBlank", typeof(string));
            dt.Columns.Add("Act1Ter1", typeof(string));
            dt.Columns.Add("Act1Ter2", typeof(string));
            dt.Columns.Add("Act1Ter3", typeof(string));
            dt.Columns.Add("Act2Ter1", typeof(string));
            dt.Columns.Add("Act2Ter2", typeof(string));
            dt.Columns.Add("Act2Ter3", typeof(string));
            dt.Columns.Add("Act3Ter1", typeof(string));
            dt.Columns.Add("Act3Ter2", typeof(string));
            dt.Columns.Add("Act3Ter3", typeof(string));
            dt.Columns.Add("Act4Ter1", typeof(string));
            for (int i = 0; i < Project.Length; i++)
            {
                DataRow dr = dt.NewRow();
                dr["ActCouName"] = Project[i];
                dr["ActCouBlank"] = "";
                dr["Act1Ter1"] = "";
                dr["Act1Ter2"] = "";
                dr["Act1Ter3"] = "";
                dr["Act2Ter1"] = "";
                dr["Act2Ter2"] = "";
                dr["Act2Ter3"] = "";
                dr["Act3Ter1"] = "";
                dr["Act3Ter2"] = "";
                dr["Act3Ter3"] = "";
                dr["Act4Ter1"] = "";
                dt.Rows.Add(dr);
            }
            dl.DataSource = dt;
            dl.DataBind();

        }

        /// <summary>
        ///  TORLETOR_Student_ActScores 数据显示
        /// </summary>
        /// <param name="dl">绑定的DataList服务器控件</param>
        /// <param name="StuId">学生ID</param>
        public static void GetTORLETOR_Student_ActScores(DataList dl, int StuId)
        {
            // Binds the stored practical-course rows for editing, in the same way as the other
            // stored-row overloads.
            string sql = "select * from TORLETOR_Student_ActScores where ActStuId={0}";
            sql = string.Format(sql, StuId);
            DataTable dt = db.DataTable(sql);
            dl.DataSource = dt;
            dl.DataBind();
        }
        /// <summary>
        /// TORLETOR_Student_Scores 数据处理
        /// </summary>
        /// <param name="dl">绑定的DataList服务器控件</param>
        /// <param name="NT">执行队列</param>
        /// <param name="StuId">学生ID</param>
        public static void RefTORLETOR_Student_Scores(DataList dl, ref NewTable NT, string StuId)
        {
            // One insert per DataList item, each carrying StuId as ScoStuId. Every FindControl
            // result is cast directly, so each item template needs a HiddenField ScoCouName and
            // TextBoxes with the eleven other ids. A missing control throws NullReferenceException
            // at its first use, and one of another type throws InvalidCastException.
            for (int i = 0; i < dl.Items.Count; i++)
            {
                SubFields s = new SubFields();
                HiddenField c1 = (HiddenField)dl.Items[i].FindControl("ScoCouName");
                TextBox c2 = (TextBox)dl.Items[i].FindControl("ScoCouBlank");
                TextBox c3 = (TextBox)dl.Items[i].FindControl("Sco1Ter1");
                TextBox c4 = (TextBox)dl.Items[i].FindControl("Sco1Ter2");
                TextBox c5 = (TextBox)dl.Items[i].FindControl("Sco1Ter3");
                TextBox c6 = (TextBox)dl.Items[i].FindControl("Sco2Ter1");
                TextBox c7 = (TextBox)dl.Items[i].FindControl("Sco2Ter2");
                TextBox c8 = (TextBox)dl.Items[i].FindControl("Sco2Ter3");
                TextBox c9 = (TextBox)dl.Items[i].FindControl("Sco3Ter1");
                TextBox c10 = (TextBox)dl.Items[i].FindControl("Sco3Ter2");
                TextBox c11 = (TextBox)dl.Items[i].FindControl("Sco3Ter3");
                TextBox c12 = (TextBox)dl.Items[i].FindControl("Sco4Ter1");
                s.Add("ScoStuId",StuId,"int","0");
                s.Add("ScoCouName", c1.Value, "nvarchar", "50");
                s.Add("ScoCouBlank", c2.Text, "nvarchar", "50");
                // Convert.ToString of a string returns it unchanged, so each score goes out
                // exactly as typed, with type float.
                s.Add("Sco1Ter1", Convert.ToString(c3.Text), "float", "0");
                s.Add("Sco1Ter2", Convert.ToString(c4.Text), "float", "0");
                s.Add("Sco1Ter3", Convert.ToString(c5.Text), "float", "0");
                s.Add("Sco2Ter1", Convert.ToString(c6.Text), "float", "0");
                s.Add("Sco2Ter2", Convert.ToString(c7.Text), "float", "0");
                s.Add("Sco2Ter3", Convert.ToString(c8.Text), "float", "0");
                s.Add("Sco3Ter1", Convert.ToString(c9.Text), "float", "0");
                s.Add("Sco3Ter2", Convert.ToString(c10.Text), "float", "0");
                s.Add("Sco3Ter3", Convert.ToString(c11.Text), "float", "0");
                s.Add("Sco4Ter1", Convert.ToString(c12.Text), "float", "0");
                NT.Add(HandleType.Insert, "TORLETOR_Student_Scores", s);
            }
        }

        /// <summary>
        /// TORLETOR_Student_ActSocres 数据处理
        /// </summary>
        /// <param name="dl">绑定的DataList服务器控件</param>
        /// <param name="NT">执行队列</param>
        /// <param name="StuId">学生ID</param>
        public static void RefTORLETOR_Student_ActSocres(DataList dl, ref NewTable NT, string StuId)
        {
            // The table written here is TORLETOR_Student_ActScores, spelled the same as the table
            // that Update and Delete clear.
            for (int i = 0; i < dl.Items.Count; i++)
            {
                // Follows RefTORLETOR_Student_Scores, using the Act control ids and ActStuId.
                SubFields s = new SubFields();
                HiddenField c1 = (HiddenField)dl.Items[i].FindControl("ActCouName");
                TextBox c2 = (TextBox)dl.Items[i].FindControl("ActCouBlank");
                TextBox c3 = (TextBox)dl.Items[i].FindControl("Act1Ter1");
                TextBox c4 = (TextBox)dl.Items[i].FindControl("Act1Ter2");
                TextBox c5 = (TextBox)dl.Items[i].FindControl("Act1Ter3");
                TextBox c6 = (TextBox)dl.Items[i].FindControl("Act2Ter1");
                TextBox c7 = (TextBox)dl.Items[i].FindControl("Act2Ter2");
                TextBox c8 = (TextBox)dl.Items[i].FindControl("Act2Ter3");
                TextBox c9 = (TextBox)dl.Items[i].FindControl("Act3Ter1");
                TextBox c10 = (TextBox)dl.Items[i].FindControl("Act3Ter2");
                TextBox c11 = (TextBox)dl.Items[i].FindControl("Act3Ter3");
                TextBox c12 = (TextBox)dl.Items[i].FindControl("Act4Ter1");
                s.Add("ActStuId", StuId, "int", "0");
                s.Add("ActCouName", c1.Value, "nvarchar", "50");
                s.Add("ActCouBlank", c2.Text, "nvarchar", "50");
                s.Add("Act1Ter1", Convert.ToString(c3.Text), "float", "0");
                s.Add("Act1Ter2", Convert.ToString(c4.Text), "float", "0");
                s.Add("Act1Ter3", Convert.ToString(c5.Text), "float", "0");
                s.Add("Act2Ter1", Convert.ToString(c6.Text), "float", "0");
                s.Add("Act2Ter2", Convert.ToString(c7.Text), "float", "0");
                s.Add("Act2Ter3", Convert.ToString(c8.Text), "float", "0");
                s.Add("Act3Ter1", Convert.ToString(c9.Text), "float", "0");
                s.Add("Act3Ter2", Convert.ToString(c10.Text), "float", "0");
                s.Add("Act3Ter3", Convert.ToString(c11.Text), "float", "0");
                s.Add("Act4Ter1", Convert.ToString(c12.Text), "float", "0");
                NT.Add(HandleType.Insert, "TORLETOR_Student_ActScores", s);
            }
        }

        /// <summary>
        /// TORLETOR_Student_LocalScores 数据处理
        /// </summary>
        /// <param name="dl">绑定的DataList服务器控件</param>
        /// <param name="NT">执行队列</param>
        /// <param name="StuId">学生ID</param>
        public static void RefTORLETOR_Student_LocalScores(DataList dl, ref NewTable NT, string StuId)
        {
            // Like the score helper, except that LocCouName is read from a TextBox, because the
            // local course names are typed in rather than fixed.
            for (int i = 0; i < dl.Items.Count; i++)
            {
                SubFields s = new SubFields();
                TextBox c1 = (TextBox)dl.Items[i].FindControl("LocCouName");
                TextBox c2 = (TextBox)dl.Items[i].FindControl("LocCouBlank");
                TextBox c3 = (TextBox)dl.Items[i].FindControl("Loc1Ter1");
                TextBox c4 = (TextBox)dl.Items[i].FindControl("Loc1Ter2");
                TextBox c5 = (TextBox)dl.Items[i].FindControl("Loc1Ter3");
                TextBox c6 = (TextBox)dl.Items[i].FindControl("Loc2Ter1");
                TextBox c7 = (TextBox)dl.Items[i].FindControl("Loc2Ter2");
                TextBox c8 = (TextBox)dl.Items[i].FindControl("Loc2Ter3");
                TextBox c9 = (TextBox)dl.Items[i].FindControl("Loc3Ter1");
                TextBox c10 = (TextBox)dl.Items[i].FindControl("Loc3Ter2");
                TextBox c11 = (TextBox)dl.Items[i].FindControl("Loc3Ter3");
                TextBox c12 = (TextBox)dl.Items[i].FindControl("Loc4Ter1");
                s.Add("LocStuId", StuId, "int", "0");
                s.Add("LocCouName", c1.Text, "nvarchar", "50");
                s.Add("LocCouBlank", c2.Text, "nvarchar", "50");
                s.Add("Loc1Ter1", Convert.ToString(c3.Text), "float", "0");
                s.Add("Loc1Ter2", Convert.ToString(c4.Text), "float", "0");
                s.Add("Loc1Ter3", Convert.ToString(c5.Text), "float", "0");
                s.Add("Loc2Ter1", Convert.ToString(c6.Text), "float", "0");
                s.Add("Loc2Ter2", Convert.ToString(c7.Text), "float", "0");
                s.Add("Loc2Ter3", Convert.ToString(c8.Text), "float", "0");
                s.Add("Loc3Ter1", Convert.ToString(c9.Text), "float", "0");
                s.Add("Loc3Ter2", Convert.ToString(c10.Text), "float", "0");
                s.Add("Loc3Ter3", Convert.ToString(c11.Text), "float", "0");
                s.Add("Loc4Ter1", Convert.ToString(c12.Text), "float", "0");
                NT.Add(HandleType.Insert, "TORLETOR_Student_LocalScores", s);
            }
        }

        /// <summary>
        /// TORLETOR_Student_Conduct 数据显示
        /// </summary>
        /// <param name="dl">绑定的DataList服务器控件</param>
        public static void GetTORLETOR_Student_Conduct(DataList dl)
        {
            // Three year rows. Each holds two term halves whose names are preset to fixed labels
            // and whose five other fields start empty.
            string[] Project = {"第一学年", "第二学年", "第三学年" };
            DataTable dt = new DataTable();
            dt.Columns.Add("ConYeaName", typeof(string));
            dt.Columns.Add("ConTerName1", typeof(string));
            dt.Columns.Add("ConComments1", typeof(string));
            dt.Columns.Add("ConMerit1", typeof(string));
            dt.Columns.Add("ConRewards1", typeof(string));
            dt.Columns.Add("ConSocial1", typeof(string));
            dt.Columns.Add("ConAdviser1", typeof(string));
            dt.Columns.Add("ConTerName2", typeof(string));
            dt.Columns.Add("ConComments2", typeof(string));
            dt.Columns.Add("ConMerit2", typeof(string));
            dt.Columns.Add("ConRewards2", typeof(string));
            dt.Columns.Add("ConSocial2", typeof(string));
            dt.Columns.Add("ConAdviser2", typeof(string));
            for (int i = 0; i < Project.Length; i++)
            {
                DataRow dr = dt.NewRow();
                dr["ConYeaName"] = Project[i];
                dr["ConTerName1"] ="上学期";
                dr["ConComments1"] = "";
                dr["ConMerit1"] = "";
                dr["ConRewards1"] = "";
                dr["ConSocial1"] = "";
                dr["ConAdviser1"] = "";
                dr["ConTerName2"] ="下学期";
                dr["ConComments2"] = "";
                dr["ConMerit2"] = "";
                dr["ConRewards2"] = "";
                dr["ConSocial2"] = "";
                dr["ConAdviser2"] = "";
                dt.Rows.Add(dr);
            }
            dl.DataSource = dt;
            dl.DataBind();
        }

        /// <summary>
        /// TORLETOR_Student_Conduct 数据处理
        /// </summary>
        /// <param name="dl">绑定的DataList服务器控件</param>
        /// <param name="NT">执行队列</param>
        /// <param name="StuId">学生ID</param>
        public static void RefTORLETOR_Student_Conduct(DataList dl, ref NewTable NT, string StuId)
        {
            // Unlike the score helpers, every field here is a TextBox, the year and term names
            // included. The template must render all thirteen as TextBoxes with these ids.
            for (int i = 0; i < dl.Items.Count; i++)
            {
                SubFields s = new SubFields();
                TextBox c1 = (TextBox)dl.Items[i].FindControl("ConYeaName");
                TextBox c2 = (TextBox)dl.Items[i].FindControl("ConTerName1");
                TextBox c3 = (TextBox)dl.Items[i].FindControl("ConComments1");
                TextBox c4 = (TextBox)dl.Items[i].FindControl("ConMerit1");
                TextBox c5 = (TextBox)dl.Items[i].FindControl("ConRewards1");
                TextBox c6 = (TextBox)dl.Items[i].FindControl("ConSocial1");
                TextBox c7 = (TextBox)dl.Items[i].FindControl("ConAdviser1");
                TextBox c8 = (TextBox)dl.Items[i].FindControl("ConTerName2");
                TextBox c9 = (TextBox)dl.Items[i].FindControl("ConComments2");
                TextBox c10 = (TextBox)dl.Items[i].FindControl("ConMerit2");
                TextBox c11 = (TextBox)dl.Items[i].FindControl("ConRewards2");
                TextBox c12 = (TextBox)dl.Items[i].FindControl("ConSocial2");
                TextBox c13 = (TextBox)dl.Items[i].FindControl("ConAdviser2");
                s.Add("ConStuId", StuId, "nvarchar", "50");
                s.Add("ConYeaName", c1.Text, "nvarchar", "50");
                s.Add("ConTerName1", c2.Text, "nvarchar", "50");
                // The comment fields use ntext, so they are not sent with the size 50 that the
                // other text fields carry.
                s.Add("ConComments1", c3.Text, "ntext", "0");
                s.Add("ConMerit1", c4.Text, "nvarchar", "50");
                s.Add("ConRewards1", c5.Text, "nvarchar", "50");
                s.Add("ConSocial1", c6.Text, "nvarchar", "50");
                s.Add("ConAdviser1", c7.Text, "nvarchar", "50");
                s.Add("ConTerName2", c8.Text, "nvarchar", "50");
                s.Add("ConComments2", c9.Text, "ntext", "0");
                s.Add("ConMerit2", c10.Text, "nvarchar", "50");
                s.Add("ConRewards2", c11.Text, "nvarchar", "50");
                s.Add("ConSocial2", c12.Text, "nvarchar", "50");
                s.Add("ConAdviser2", c13.Text, "nvarchar", "50");
                NT.Add(HandleType.Insert, "TORLETOR_Student_Conduct", s);
            }
        }

        /// <summary>
        ///  TORLETOR_Student_Conduct 数据显示
        /// </summary>
        /// <param name="dl">绑定的DataList服务器控件</param>
        /// <param name="StuId">学生ID</param>
        public static void GetTORLETOR_Student_Conduct(DataList dl, int StuId)
        {
            // Binds the student's stored conduct rows. On Update they are read back through the
            // same control ids and re-inserted.
            string sql = "select * from TORLETOR_Student_Conduct where ConStuId={0}";
            sql = string.Format(sql, StuId);
            DataTable dt = db.DataTable(sql);
            dl.DataSource = dt;
            dl.DataBind();
        }

        /// <summary>
        /// TORLETOR_Student_HeaScores 数据显示
        /// </summary>
        /// <param name="dl">绑定的DataList服务器控件</param>
        public static void GetTORLETOR_Student_HeaScores(DataList dl)
        {
            // Four fixed measurement rows with six empty cells each, from Hea1Ter1 to Hea3Ter2,
            // the ids that RefTORLETOR_Student_HeaScores reads.
            string[] Project = {"身高", "体重", "视力-左","视力-右"};
            DataTable dt = new DataTable();
            dt.Columns.Add("HeaProject", typeof(string));
            dt.Columns.Add("Hea1Ter1", typeof(string));
            dt.Columns.Add("Hea1Ter2", typeof(string));
            dt.Columns.Add("Hea2Ter1", typeof(string));
            dt.Columns.Add("Hea2Ter2", typeof(string));
            dt.Columns.Add("Hea3Ter1", typeof(string));
            dt.Columns.Add("Hea3Ter2", typeof(string));
            for (int i = 0; i < Project.Length; i++)
            {
                DataRow dr = dt.NewRow();
                dr["HeaProject"] = Project[i];
                dr["Hea1Ter1"] = "";
                dr["Hea1Ter2"] = "";
                dr["Hea2Ter1"] = "";
                dr["Hea2Ter2"] = "";
                dr["Hea3Ter1"] = "";
                dr["Hea3Ter2"] = "";
                dt.Rows.Add(dr);
            }
            dl.DataSource = dt;
            dl.DataBind();
        }
        /// <summary>
        /// TORLETOR_Student_HeaScores 数据处理
        /// </summary>
        /// <param name="dl">绑定的DataList服务器控件</param>
        /// <param name="NT">执行队列</param>
        /// <param name="Id">学生ID</param>
        private static void RefTORLETOR_Student_HeaScores(DataList dl, ref NewTable NT, string Id)
        {
            // Private, so it is reached only through Insert and Update. Each item gives one insert
            // with the student id and the project name from a HiddenField.
            for (int i = 0; i < dl.Items.Count; i++)
            {
                SubFields s = new SubFields();
                HiddenField c1 = (HiddenField)dl.Items[i].FindControl("HeaProject");
                TextBox c2 = (TextBox)dl.Items[i].FindControl("Hea1Ter1");
                TextBox c3 = (TextBox)dl.Items[i].FindControl("Hea1Ter2");
                TextBox c4 = (TextBox)dl.Items[i].FindControl("Hea2Ter1");
                TextBox c5 = (TextBox)dl.Items[i].FindControl("Hea2Ter2");
                TextBox c6 = (TextBox)dl.Items[i].FindControl("Hea3Ter1");
                TextBox c7 = (TextBox)dl.Items[i].FindControl("Hea3Ter2");
                s.Add("HeaStuId", Id, "int", "0");
                s.Add("HeaProject", c1.Value, "nvarchar", "50");
                // A blank or whitespace cell is left out of the insert, so only filled cells are
                // sent as float. For example, a height row with only Hea1Ter1 filled inserts
                // HeaStuId, HeaProject and Hea1Ter1.
                if (c2.Text.Trim() != "")  s.Add("Hea1Ter1", c2.Text, "float", "0");
                if (c3.Text.Trim() != "") s.Add("Hea1Ter2", c3.Text, "float", "0");
                if (c4.Text.Trim() != "") s.Add("Hea2Ter1", c4.Text, "float", "0");
                if (c5.Text.Trim() != "") s.Add("Hea2Ter2", c5.Text, "float", "0");
                if (c6.Text.Trim() != "") s.Add("Hea3Ter1", c6.Text, "float", "0");
                if (c7.Text.Trim() != "") s.Add("Hea3Ter2", c7.Text, "float", "0");
                NT.Add(HandleType.Insert, "TORLETOR_Student_HeaScores", s);
            }
        }

        /// <summary>
        ///  TORLETOR_Student_HeaScores 数据显示
        /// </summary>
        /// <param name="dl">绑定的DataList服务器控件</param>
        /// <param name="Id">学生ID</param>
        public static void GetTORLETOR_Student_HeaScores(DataList dl, int Id)
        {
            // Binds stored health rows. Cells that were left out at insert come back as DBNull.
            string sql = "select * from TORLETOR_Student_HeaScores where HeaStuId={0}";
            sql = string.Format(sql, Id);
            DataTable dt = db.DataTable(sql);
            dl.DataSource = dt;
            dl.DataBind();
        }

        /// <summary>
        /// TORLETOR_Student_AttScores 数据显示
        /// </summary>
        /// <param name="dl">绑定的DataList服务器控件</param>
        public static void GetTORLETOR_Student_AttScores(DataList dl)
        {
            // Three fixed leave and absence rows with six empty cells each, the same layout as the
            // health grid.
            string[] Project = { "事假(天)", "病假(天)", "旷课(天)" };
            DataTable dt = new DataTable();
            dt.Columns.Add("AttProject", typeof(string));
            dt.Columns.Add("Att1Ter1", typeof(string));
            dt.Columns.Add("Att1Ter2", typeof(string));
            dt.Columns.Add("Att2Ter1", typeof(string));
            dt.Columns.Add("Att2Ter2", typeof(string));
            dt.Columns.Add("Att3Ter1", typeof(string));
            dt.Columns.Add("Att3Ter2", typeof(string));
            for (int i = 0; i < Project.Length; i++)
            {
                DataRow dr = dt.NewRow();
                dr["AttProject"] = Project[i];
                dr["Att1Ter1"] = "";
                dr["Att1Ter2"] = "";
                dr["Att2Ter1"] = "";
                dr["Att2Ter2"] = "";
                dr["Att3Ter1"] = "";
                dr["Att3Ter2"] = "";
                dt.Rows.Add(dr);
            }
            dl.DataSource = dt;
            dl.DataBind();
        }
        /// <summary>
        /// TORLETOR_Student_AttScores 数据处理
        /// </summary>
        /// <param name="dl">绑定的DataList服务器控件</param>
        /// <param name="NT">执行队列</param>
        /// <param name="Id">学生ID</param>
        private static void RefTORLETOR_Student_AttScores(DataList dl, ref NewTable NT, string Id)
        {
            // Same shape as the health helper: the project name comes from a HiddenField, and only
            // non-blank cells are sent.
            for (int i = 0; i < dl.Items.Count; i++)
            {
                SubFields s = new SubFields();
                HiddenField c1 = (HiddenField)dl.Items[i].FindControl("AttProject");
                TextBox c2 = (TextBox)dl.Items[i].FindControl("Att1Ter1");
                TextBox c3 = (TextBox)dl.Items[i].FindControl("Att1Ter2");
                TextBox c4 = (TextBox)dl.Items[i].FindControl("Att2Ter1");
                TextBox c5 = (TextBox)dl.Items[i].FindControl("Att2Ter2");
                TextBox c6 = (TextBox)dl.Items[i].FindControl("Att3Ter1");
                TextBox c7 = (TextBox)dl.Items[i].FindControl("Att3Ter2");
                s.Add("AttStuId", Id, "int", "0");
                s.Add("AttProject", c1.Value, "nvarchar", "50");
                if (c2.Text.Trim() != "") s.Add("Att1Ter1", c2.Text, "float", "0");
                if (c3.Text.Trim() != "") s.Add("Att1Ter2", c3.Text, "float", "0");
                if (c4.Text.Trim() != "") s.Add("Att2Ter1", c4.Text, "float", "0");
                if (c5.Text.Trim() != "") s.Add("Att2Ter2", c5.Text, "float", "0");
                if (c6.Text.Trim() != "") s.Add("Att3Ter1", c6.Text, "float", "0");
                if (c7.Text.Trim() != "") s.Add("Att3Ter2", c7.Text, "float", "0");
                NT.Add(HandleType.Insert, "TORLETOR_Student_AttScores", s);
            }
        }

        /// <summary>
        ///  TORLETOR_Student_AttScores 数据显示
        /// </summary>
        /// <param name="dl">绑定的DataList服务器控件</param>
        /// <param name="Id">学生ID</param>
        public static void GetTORLETOR_Student_AttScores(DataList dl, int Id)
        {
            // Binds the stored attendance rows for editing.
            string sql = "select * from TORLETOR_Student_AttScores where AttStuId={0}";
            sql = string.Format(sql, Id);
            DataTable dt = db.DataTable(sql);
            dl.DataSource = dt;
            dl.DataBind();
        }

        /// <summary>
        /// TORLETOR_Student_Changes 数据处理
        /// </summary>
        /// <param name="NT">执行队列</param>
        /// <param name="Id">学生ID</param>
        private static void RefTORLETOR_Student_Changes(ref NewTable NT, string Id)
        {
            // Queues exactly one TORLETOR_Student_Changes row per call from ten fixed form field
            // names. Each value is followed by ToString, so every one of them must be posted.
            string StuId = Id;
            string ChaStartSchoolDate = System.Web.HttpContext.Current.Request.Form["ChaStartSchoolDate"].ToString();
            string ChaGraduationDate = System.Web.HttpContext.Current.Request.Form["ChaGraduationDate"].ToString();
            string ChaSchoolTo = System.Web.HttpContext.Current.Request.Form["ChaSchoolTo"].ToString();
            string ChaGapYearDate = System.Web.HttpContext.Current.Request.Form["ChaGapYearDate"].ToString();
            string ChaGapYearReason = System.Web.HttpContext.Current.Request.Form["ChaGapYearReason"].ToString();
            string ChaReinstatementDate = System.Web.HttpContext.Current.Request.Form["ChaReinstatementDate"].ToString();
            string ChaDropoutDate = System.Web.HttpContext.Current.Request.Form["ChaDropoutDate"].ToString();
            string ChaDropoutReason = System.Web.HttpContext.Current.Request.Form["ChaDropoutReason"].ToString();
            string ChaTransferDate = System.Web.HttpContext.Current.Request.Form["ChaTransferDate"].ToString();
            string ChaTransferSchool = System.Web.HttpContext.Current.Request.Form["ChaTransferSchool"].ToString();
            SubFields s = new SubFields();
            s.Add("ChaStuId", StuId, "int", "0");
            // A date field is added only when utils.IsDate accepts it, so an empty or unparsable
            // date is left out instead of being sent as datetime. The four text fields are always
            // sent, empty or not.
            if (utils.IsDate(ChaStartSchoolDate)) s.Add("ChaStartSchoolDate", ChaStartSchoolDate, "datetime", "0");
            if (utils.IsDate(ChaGraduationDate)) s.Add("ChaGraduationDate", ChaGraduationDate, "datetime", "0");
            s.Add("ChaSchoolTo", ChaSchoolTo, "nvarchar", "50");
            if (utils.IsDate(ChaGapYearDate)) s.Add("ChaGapYearDate", ChaGapYearDate, "datetime", "0");
            s.Add("ChaGapYearReason", ChaGapYearReason, "nvarchar", "50");
            if (utils.IsDate(ChaReinstatementDate)) s.Add("ChaReinstatementDate", ChaReinstatementDate, "datetime", "0");
            if (utils.IsDate(ChaDropoutDate)) s.Add("ChaDropoutDate", ChaDropoutDate, "datetime", "0");
            s.Add("ChaDropoutReason", ChaDropoutReason, "nvarchar", "50");
            if (utils.IsDate(ChaTransferDate)) s.Add("ChaTransferDate", ChaTransferDate, "datetime", "0");
            s.Add("ChaTransferSchool", ChaTransferSchool, "nvarchar", "50");
            NT.Add(HandleType.Insert, "TORLETOR_Student_Changes", s);
       
        }

        /// <summary>
        /// TORLETOR_Student_Changes 数据显示 服务器控件值
        /// </summary>
        public static void ShowTORLETOR_Student_Changes(Page page, int id)
        {
            // Insert and Update each write one row after any delete, and top 1 limits the read to
            // a single row in any case.
            string sql = "select top 1 * from TORLETOR_Student_Changes where ChaStuId={0}";
            sql = string.Format(sql, id);
            DataTable dt = db.DataTable(sql);
            // With no row, the ten boxes keep whatever they already held.
            if (dt.Rows.Count > 0)
            {
                TextBox c1 = (TextBox)page.FindControl("ChaStartSchoolDate");
                TextBox c2 = (TextBox)page.FindControl("ChaGraduationDate");
                TextBox c3 = (TextBox)page.FindControl("ChaSchoolTo");
                TextBox c4 = (TextBox)page.FindControl("ChaGapYearDate");
                TextBox c5 = (TextBox)page.FindControl("ChaGapYearReason");
                TextBox c6 = (TextBox)page.FindControl("ChaReinstatementDate");
                TextBox c7 = (TextBox)page.FindControl("ChaDropoutDate");
                TextBox c8 = (TextBox)page.FindControl("ChaDropoutReason");
                TextBox c9 = (TextBox)page.FindControl("ChaTransferDate");
                TextBox c10 = (TextBox)page.FindControl("ChaTransferSchool");
                // DataRow values are rendered with ToString, so dates appear in the server's
                // current culture and a null column becomes an empty string.
                c1.Text = dt.Rows[0]["ChaStartSchoolDate"].ToString();
                c2.Text = dt.Rows[0]["ChaGraduationDate"].ToString();
                c3.Text = dt.Rows[0]["ChaSchoolTo"].ToString();
                c4.Text = dt.Rows[0]["ChaGapYearDate"].ToString();
                c5.Text = dt.Rows[0]["ChaGapYearReason"].ToString();
                c6.Text = dt.Rows[0]["ChaReinstatementDate"].ToString();
                c7.Text = dt.Rows[0]["ChaDropoutDate"].ToString();
                c8.Text = dt.Rows[0]["ChaDropoutReason"].ToString();
                c9.Text = dt.Rows[0]["ChaTransferDate"].ToString();
                c10.Text = dt.Rows[0]["ChaTransferSchool"].ToString();
                
            }
        }

        #endregion

        #region 学生个人操作

        /// <summary>
        /// 学生登录验证
        /// </summary>
        /// <param name="StuItemNo">学号</param>
        /// <param name="StuPwd">密码</param>
        /// <returns></returns>
        public static bool LoginCheck(string StuItemNo, string StuPwd)
        {
            // The typed password is passed through utils.MD_CHR first, so it is compared in the
            // same form that Insert and Update store. Returns true when at least one row matches
            // both the number and the password.
            string sql = "select count(1) from TORLETOR_Student_Basic where StuItemNo=@StuItemNo And StuPwd=@StuPwd";
            SubFields s = new SubFields();
            s.Add("StuItemNo", StuItemNo, "nvarchar", "50");
            s.Add("StuPwd", utils.MD_CHR(StuPwd), "nvarchar", "50");
            return db.Scalar(sql, s) > 0 ? true : false;
        }

        
        /// <summary>
        /// 学生登录验证
        /// </summary>
        /// <param name="StuItemNo">学号</param>
        /// <param name="StuPwd">密码</param>
        /// <param name="id">学生id</param>
        /// <returns></returns>
        public static bool LoginCheck(string StuItemNo, string StuPwd, ref int id)
        {
            // Same match as the other overload, but it also hands back the matched StuId.
            string sql = "select Top 1 StuId from TORLETOR_Student_Basic where StuItemNo=@StuItemNo And StuPwd=@StuPwd";
            SubFields s = new SubFields();
            s.Add("StuItemNo", StuItemNo, "nvarchar", "50");
            s.Add("StuPwd", utils.MD_CHR(StuPwd), "nvarchar", "50");
            DataTable dt = db.DataTable(sql, s);
            if (dt.Rows.Count > 0)
            {
                // id changes only on success. On failure it keeps whatever value the caller passed
                // in.
                id = int.Parse(dt.Rows[0][0].ToString());
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="StuItemNo">学号</param>
        /// <param name="StuPwd">旧密码</param>
        /// <param name="StuNewPwd">新密码</param>
        /// <returns></returns>
        public static bool ModifyPwd(string StuItemNo, string StuPwd, string StuNewPwd)
        {
            // Checks the old password through LoginCheck, so it must be the typed password, not
            // the stored value.
            if (LoginCheck(StuItemNo, StuPwd) == false)
            {
                // On a wrong old password, utils.JsAlert shows the message and the method returns
                // false without queuing any change.
                utils.JsAlert("抱歉!旧密码错误!请重新输入!");
                return false;
            }
            else
            {
                // The update matches by number alone, so it changes every row that holds this
                // StuItemNo.
                string sql = "update TORLETOR_Student_Basic set StuPwd=@StuPwd where StuItemNo=@StuItemNo";
                SubFields s=new SubFields();
                s.Add("StuPwd", utils.MD_CHR(StuNewPwd), "nvarchar", "50");
                s.Add("StuItemNo", StuItemNo, "nvarchar", "50");
                NewTable NT=new NewTable();
                NT.Add(HandleType.Execute, sql, "", s);
                bool result = db.ExecuteSql(NT);
                return result;
            }
        }
        #endregion

        /// <summary>
        /// One static database handle, built once from a named connection and shared by every
        /// static method in this class.
        /// </summary>
        private static IDb db = new DbFactory().DriverDb("SOLLAZO_School");

        /// <summary>
        /// Serialises Insert so the id read by GetMaxId is written before another insert reads it.
        /// </summary>
        private static readonly object InsertLock = new object();

    }
}
