/*
 * A plain pair of strings, each defaulting to empty rather than null.
 */
namespace NewControl
{
   public class FieldList
    {
           //字段名称
           public string Filed = "";
           //字段值
           public string Value = "";
           
    }  
}
