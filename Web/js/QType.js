// 大题按钮: the exam and practice sheets put a button per part at the top (btn<TidType>) and the bottom (btnbottom<TidType>);
// a part is div#QType<TidType>.QType. btnClick shows that part only and marks its two buttons; btnClick1 (sent after an
// answer's postback) shows it again once the UpdatePanel has redrawn the sheet; clear_choose shows every part and unmarks them.
function qt_show(type) {
    var d = document.querySelectorAll("div.QType"), b = document.querySelectorAll("input[name='btn'],input[name='btnbottom']");
    for (var i = 0; i < d.length; i++) d[i].style.display = type == null || d[i].id == "QType" + type ? "block" : "none";
    for (var i = 0; i < b.length; i++) b[i].style.fontWeight = type != null && (b[i].id == "btn" + type || b[i].id == "btnbottom" + type) ? "bold" : "";
}
function btnClick(type, name) { qt_show(type); }
function btnClick1(type, name) { qt_show(type); }
function clear_choose() { qt_show(null); }
