namespace OnLineTest_quanxian
{
    public class outstr
    {
        public outstr()
        { }
        /// <summary>
        /// tt reads TrackingHtml on each access, so reassigning that public field changes what tt
        /// returns.
        /// </summary>
        public static string tt { get { return TrackingHtml; } }
        public static string TrackingHtml = "<DIV style=\"DISPLAY: none\"><SCRIPT language=JavaScript src=\"http://s120.cnzz.com/stat.php?id=YOUR_CNZZ_SITE_ID&amp;web_id=YOUR_CNZZ_SITE_ID\" charset=gb2312></SCRIPT></DIV><div id=\"myinfo_alexa_01\" style=\"display: none;\"><SCRIPT type='text/javascript' language='javascript' src='http://xslt.alexa.com/site_stats/js/t/a?url=testsite.example'></SCRIPT></div>";
        public static string bottom = "Copyright 2004-2006 <a href=\"http://www.testsite.example\" target=\"_blank\">talnorex</a>, AllRights Reserved &nbsp;&nbsp;&nbsp;&nbsp;<a href=\"http://www.testsite.example/web/Article_Detail.aspx?ArticleId=10\"target=\"_blank\">联系我们</a>";
    }
}
