/*
 * Holds static page addresses for the list, insert and update pages of each N25_Student table.
 */
using System.Security.Cryptography;



namespace TorlaRa
{
/// <summary>
///PageFlow 的摘要说明
/// </summary>
public class PageFlow{
    //N25_Student_Basic
    public static string Url_N25_Student_Basic_Insert = "N25_Student_Basic_Handle.aspx" ;
    /// <summary>
    /// The {0} placeholder in the Update addresses is filled with the record id, while Insert uses
    /// the same handle page with no id.
    /// </summary>
    public static string Url_N25_Student_Basic_Update = "N25_Student_Basic_Handle.aspx?id={0}" ;
    public static string Url_N25_Student_Basic_List = "N25_Student_Basic.aspx" ;
    //N25_Student_Parents
    public static string Url_N25_Student_Parents_Insert = "N25_Student_Parents_Handle.aspx" ;
    public static string Url_N25_Student_Parents_Update = "N25_Student_Parents_Handle.aspx?id={0}";
    public static string Url_N25_Student_Parents_List = "N25_Student_Parents.aspx";
    public static string Url_N25_Student_Parents_Adds = "N25_Student_Parents_Adds.aspx";


}
}
