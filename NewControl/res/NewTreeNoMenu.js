// NewTree 无菜单: 只展开/收起(可带选择框); 通过 AjaxManager 的代理对象 Tree 调用服务器方法
function NewTreeEsc(s) { return String(s).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/"/g, '&quot;'); }
function NewTreeList(id) {
    var box = id == 0 ? document.getElementById('CategoryTree') : document.getElementById('NewTreeNode' + id);
    var ul = box.getElementsByTagName('ul')[0];
    if (!ul) { ul = document.createElement('ul'); box.appendChild(ul); }
    return ul;
}
function NewTreeLoad(id) {
    Tree.GetSubCategory(id, function (rows) {
        var html = '';
        for (var i = 0; i < rows.length; i++) {
            var r = rows[i], c = r.CategoryID;
            html += '<li id="NewTreeNode' + c + '">';
            html += r.IsChild ? '<img class="leaf" src="' + sgif + '" />' : '<a class="toggle" href="javascript:void(0)" onclick="NewTreeToggle(' + c + ',this)">+</a>';
            if (check) html += '<input type="checkbox" name="CategoryID" value="' + c + '" />';
            html += '<span class="name">' + NewTreeEsc(r.CategoryName) + '</span><ul></ul></li>';
        }
        NewTreeList(id).innerHTML = html;
    });
}
function NewTreeToggle(id, a) {
    var ul = NewTreeList(id);
    if (a.innerHTML == '+') { a.innerHTML = '-'; ul.style.display = ''; NewTreeLoad(id); }
    else { a.innerHTML = '+'; ul.style.display = 'none'; }
}
NewTreeLoad(0);
