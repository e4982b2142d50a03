// 权限树: the browser side of admin/N25_quanxian, N25_quanxian_dep and the role pages (N25_Role_add, N25_Role_lookset,
// N25_Role_modify). The trees come from N25_QuanXian.ashx (N25_QuanXian.get_quanxian/get_quanxian_Dep/get_quanxian_role)
// into <div id="div_quanxian"> inside the form; a ticked box carries value 'true', which the save methods read.
var qx_ashx = document.scripts[document.scripts.length - 1].src.replace(/js\/N25_QuanXian\.js.*$/, "N25_QuanXian.ashx");
function qx_load(fn, id) {
    var x = new XMLHttpRequest();
    x.open("GET", qx_ashx + "?fn=" + fn + "&id=" + encodeURIComponent(id) + "&t=" + new Date().getTime(), true);
    x.onreadystatechange = function () { if (x.readyState == 4 && x.status == 200) document.getElementById("div_quanxian").innerHTML = x.responseText; };
    x.send(null);
}
function get_quanxian() { qx_load("get_quanxian", document.getElementById("Tea").value); }
function get_quanxian_role(id) { qx_load("get_quanxian_role", id); }
function get_quanxian_Dep1(id) { qx_load("get_quanxian_Dep", id); }
function qx_tick(box, on) { if (box) { box.checked = on; box.value = on ? "true" : "false"; } }
function qx_boxes(sel) { return document.getElementById("div_quanxian").querySelectorAll(sel); }
// 一级菜单: every box under it
function selectCheckBoxes(id, on, box) {
    qx_tick(box, on);
    var b = document.getElementById(id).getElementsByTagName("input");
    for (var i = 0; i < b.length; i++) qx_tick(b[i], on);
}
// 二级菜单 ck_<一级>_<二级>: its buttons child_<二级>, and ticks the first level
function list_chick_1(box, zoor, id) {
    qx_tick(box, box.checked);
    var b = qx_boxes("input[id='child_" + id + "']");
    for (var i = 0; i < b.length; i++) qx_tick(b[i], box.checked);
    if (box.checked) qx_tick(document.getElementById("zoor_" + zoor), true);
}
// 按钮 child_<一级>_<按钮>: ticks its page and the first level
function child_check(box, zoor, id) {
    qx_tick(box, box.checked);
    if (box.checked) { qx_tick(document.getElementById("ck_" + id), true); qx_tick(document.getElementById("zoor_" + zoor), true); }
}
function ll_hide(id) { document.getElementById(id).style.display = "none"; document.getElementById("hide_" + id).style.display = "none"; document.getElementById("show_" + id).style.display = ""; }
function ll_show(id) { document.getElementById(id).style.display = ""; document.getElementById("show_" + id).style.display = "none"; document.getElementById("hide_" + id).style.display = ""; }
function jAlert(m) { alert(m.replace(/<\/?br>/g, "\n")); }
