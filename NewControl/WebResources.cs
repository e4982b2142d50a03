using System.Web.UI;

// 控件通过 GetWebResourceUrl 按名字取用的内嵌资源(文件在 NewControl/res, 由 Web.csproj 以这些名字嵌入)
[assembly: WebResource("NewControl.NewTree.js", "text/javascript")]
[assembly: WebResource("NewControl.NewTreeNoMenu.js", "text/javascript")]
[assembly: WebResource("NewControl.NewTree.css", "text/css")]
[assembly: WebResource("NewControl.NewGridView.css", "text/css")]
[assembly: WebResource("NewControl.NewPagerSub.css", "text/css")]
[assembly: WebResource("NewControl.ArrowUp.gif", "image/gif")]
[assembly: WebResource("NewControl.ArrowDown.gif", "image/gif")]
[assembly: WebResource("NewControl.css.s.gif", "image/gif")]
