// 授权页的部门、岗位树: the TreeView's onclick. Ticking or unticking a node's box ticks or unticks the boxes of the nodes
// under it, which the TreeView renders in the element after the node's table.
function OnTreeNodeChecked() {
    var o = window.event.target || window.event.srcElement;
    if (o.type != "checkbox") return;
    var t = o;
    while (t.tagName != "TABLE") t = t.parentNode;
    var d = t.nextElementSibling;
    if (d == null || d.tagName == "TABLE") return;
    var b = d.getElementsByTagName("input");
    for (var i = 0; i < b.length; i++) if (b[i].type == "checkbox") b[i].checked = o.checked;
}
