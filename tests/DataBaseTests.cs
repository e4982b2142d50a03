using System;
using System.Collections.Generic;
using System.Data;
using DataBase;
using Xunit;

namespace Tests
{
    // The data-access library DataBase (and SqlDBOperate, the same code), against the SQL Server stand-in.
    public class DataBaseTests
    {
        /// <summary>
        /// The argument names the connection setting by key, not by connection string.
        /// </summary>
        static SqlServer Db() { return new SqlServer("connStr[SOLLAZO_School]"); }

        static int Count(string sql) { return Convert.ToInt32(Db().DataTable(sql).Rows[0][0]); }

        [Fact]
        public void OnLineTest_DAL_N25_User_Email_adds_reads_updates_and_deletes_a_row()
        {
            OnLineTest_DAL.N25_User_Email dal = new OnLineTest_DAL.N25_User_Email();
            OnLineTest_Model.N25_User_Email m = new OnLineTest_Model.N25_User_Email();
            m.E_ReceiveId = 31; m.E_SenderId = 32; m.E_Title = "h3-邮件"; m.E_Context = "内容"; m.E_fujian = ""; m.E_DATE = new DateTime(2015, 3, 4);
            // Add answers with the number of rows written.
            Assert.Equal(1, dal.Add(m));
            // The highest id under this title is taken, since earlier runs may leave rows with the
            // same title.
            int id = Convert.ToInt32(Db().DataTable("select max(Eid) from N25_User_Email where E_Title='h3-邮件'").Rows[0][0]);
            m = dal.GetModel(id);
            Assert.Equal(31, m.E_ReceiveId);
            Assert.Equal(new DateTime(2015, 3, 4), m.E_DATE);
            m.E_Title = "h3-已改";
            Assert.Equal(1, dal.Update(m));
            Assert.Equal("h3-已改", dal.GetModel(id).E_Title);
            // The DAL's Delete first looks for the mail's attachments through the page's Server.MapPath,
            // which needs a hosted request; under Mono the in-process one hides the settings, so the row goes here.
            List<SqlParameter2> pars = new List<SqlParameter2>();
            // The id goes in as text and is bound as an int.
            pars.Add(new SqlParameter2("@Eid", id.ToString(), SqlDbType.Int, "0"));
            Assert.True(Db().ExecuteSql(new List<SqlServerPara2> { new SqlServerPara2("delete from N25_User_Email where Eid=@Eid", pars) }));
            Assert.Null(dal.GetModel(id));
        }

        [Fact]
        public void ExecuteSql_of_a_text_answers_false_when_it_ran_and_true_when_it_failed()
        {
            // Both statements run as one text; false here means they ran.
            Assert.False(Db().ExecuteSql("insert into N25_Basic_Year(YeaName,YeaSort) values('h3-text',1); update N25_Basic_Year set YeaSort=2 where YeaName='h3-text'"));
            Assert.Equal(1, Count("select count(*) from N25_Basic_Year where YeaName='h3-text' and YeaSort=2"));
            Assert.True(Db().ExecuteSql("update N25_No_Such_Table set x=1"));
        }

        [Fact]
        public void A_list_runs_in_one_transaction_with_its_parameter_list_reused()
        {
            List<SqlParameter2> pars = new List<SqlParameter2>();
            pars.Add(new SqlParameter2("@YeaName", "h3-list", SqlDbType.NVarChar, "0"));
            // Both statements share this one parameter list.
            pars.Add(new SqlParameter2("@YeaSort", "5", SqlDbType.Int));
            string insert = "insert into N25_Basic_Year(YeaName,YeaSort) values(@YeaName,@YeaSort)";
            List<SqlServerPara2> list = new List<SqlServerPara2>();
            list.Add(new SqlServerPara2(insert, pars));
            list.Add(new SqlServerPara2(insert, pars));
            Assert.True(Db().ExecuteSql(list));
            Assert.Equal(2, Count("select count(*) from N25_Basic_Year where YeaName='h3-list' and YeaSort=5"));

            // The second statement fails: the first one's rows go too.
            list[1] = new SqlServerPara2("insert into N25_No_Such_Table(x) values(@YeaSort)", pars);
            Assert.False(Db().ExecuteSql(list));
            // The count stays at the two rows from the first call; the new first insert is undone
            // with the failing second.
            Assert.Equal(2, Count("select count(*) from N25_Basic_Year where YeaName='h3-list'"));
        }

        [Fact]
        public void CreatePagingSql_gives_page_2_of_a_distinct_select_in_order()
        {
            List<string> rows = new List<string>();
            for (int i = 1; i <= 5; i++)
            {
                rows.Add("insert into N25_Basic_Year(YeaName,YeaSort) values('h3-page" + i + "'," + i + ")");
            }
            Assert.True(Db().ExecuteSql(rows));
            // Five rows sorted by YeaSort descending (5, 4, 3, 2, 1); two per page, page 2 holds 3
            // and 2.
            string sql = PagingHelper.CreatePagingSql(5, 2, 2, "select distinct YeaName,YeaSort from N25_Basic_Year where YeaName like 'h3-page%'", "YeaSort DESC");
            // Run on SqlHelper's own connection string, so only the SQL text comes from
            // PagingHelper.
            DataTable dt = SqlHelper.ExecuteDataset(SqlHelper.Getconnstr(), CommandType.Text, sql).Tables[0];
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("h3-page3", dt.Rows[0]["YeaName"]);
            Assert.Equal("h3-page2", dt.Rows[1]["YeaName"]);
        }
    }
}
