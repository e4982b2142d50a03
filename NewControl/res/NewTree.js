// NewTree 带菜单: 展开, 添加同级/子级, 修改, 前移, 后移, 删除; 通过 AjaxManager 的代理对象 Tree 调用服务器方法
if (typeof $ == 'undefined') {
    window.$ = function (s) { var e = document.getElementById(s.replace('#', '')); return { val: function () { return e ? e.value : ''; } }; };
}
function NewTreeEsc(s) { return String(s).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/"/g, '&quot;'); }
function NewTreeList(id) {
    var box = id == 0 ? document.getElementById('CategoryTree') : document.getElementById('NewTreeNode' + id);
    var ul = box.getElementsByTagName('ul')[0];
    if (!ul) { ul = document.createElement('ul'); box.appendChild(ul); }
    return ul;
}
function NewTreeLoad(id) {
    Tree.GetSubCategory(id, function (rows) {
        var ul = NewTreeList(id), html = '';
        for (var i = 0; i < rows.length; i++) {
            var r = rows[i], c = r.CategoryID, f = r.FatherID;
            html += '<li id="NewTreeNode' + c + '" data-father="' + f + '">';
            html += r.IsChild ? '<img class="leaf" src="' + sgif + '" />' : '<a class="toggle" href="javascript:void(0)" onclick="NewTreeToggle(' + c + ',this)">+</a>';
            if (check) html += '<input type="checkbox" name="CategoryID" value="' + c + '" />';
            html += '<span class="name">' + NewTreeEsc(r.CategoryName) + '</span><span class="menu">'
                + '<a href="javascript:void(0)" onclick="NewTreeAdd(' + c + ',' + f + ',\'AddFather\')">同级</a>'
                + '<a href="javascript:void(0)" onclick="NewTreeAdd(' + c + ',' + f + ',\'AddChild\')">子级</a>'
                + '<a href="javascript:void(0)" onclick="NewTreeRename(' + c + ')">修改</a>'
                + '<a href="javascript:void(0)" onclick="NewTreeUp(' + c + ',' + f + ')">前移</a>'
                + '<a href="javascript:void(0)" onclick="NewTreeDown(' + c + ',' + f + ')">后移</a>'
                + '<a href="javascript:void(0)" onclick="NewTreeDelete(' + c + ',' + f + ')">删除</a></span><ul></ul></li>';
        }
        ul.innerHTML = html;
    });
}
function NewTreeToggle(id, a) {
    var ul = NewTreeList(id);
    if (a.innerHTML == '+') { a.innerHTML = '-'; ul.style.display = ''; NewTreeLoad(id); }
    else { a.innerHTML = '+'; ul.style.display = 'none'; }
}
function NewTreeShow(html) {
    var box = document.getElementById('NewTreeBox');
    if (!box) { box = document.createElement('div'); box.id = 'NewTreeBox'; document.body.appendChild(box); }
    box.innerHTML = html; box.style.display = 'block';
}
function ShowRemove() { var box = document.getElementById('NewTreeBox'); if (box) box.style.display = 'none'; }
function NewTreeFields(fields) {
    var o = {};
    if (fields) { var a = fields.split(','); for (var i = 0; i < a.length; i++) o[a[i]] = $('#' + a[i]).val(); }
    return o;
}
function NewTreeAdd(id, father, str) { Tree.GetAddHtml(id, father, str, NewTreeShow); }
function NewTreeRename(id) { Tree.GetModifyHtml(id, NewTreeShow); }
function AddFather(id, father, name, fields) {
    Tree.AddNodeFatherTree(id, father, name, NewTreeFields(fields), function (r) { ShowRemove(); if (r.indexOf('True') != 0) alert(r); NewTreeLoad(father); });
}
function AddChild(id, father, name, fields) {
    Tree.AddNodeChildTree(id, father, name, NewTreeFields(fields), function (r) { ShowRemove(); if (r.indexOf('True') != 0) alert(r); NewTreeLoad(id); });
}
function Modify(id, name, fields) {
    var father = document.getElementById('NewTreeNode' + id).getAttribute('data-father');
    Tree.ModifyNodeTree(id, name, NewTreeFields(fields), function (r) { ShowRemove(); if (r != 'True') alert(r); NewTreeLoad(father); });
}
function NewTreeUp(id, father) {
    Tree.GetTopCategoryID(id, function (t) { if (t != 'stop') Tree.TopMoveUpdate(id, t, function () { NewTreeLoad(father); }); });
}
function NewTreeDown(id, father) {
    Tree.GetBottomCategoryID(id, function (b) { if (b != 'stop') Tree.BottomMoveUpdate(id, b, function () { NewTreeLoad(father); }); });
}
function NewTreeDelete(id, father) {
    if (!confirm('确定删除?')) return;
    Tree.DeleteNodeTree(id, function (r) { if (r == 'Next') alert('请先删除下级分类!'); else NewTreeLoad(father); });
}
NewTreeLoad(0);
