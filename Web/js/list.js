// 列表页: the rows that the lists' RowDataBound / ItemDataBound write call l_in(this, k[, Normal, Alter, Hover, Select]) on
// onmouseover and onclick, l_out(...) on onmouseout; l_in2 … l_in4 / l_out2 … l_out4 for a page's second to fourth grid.
// l_in paints the row in the hover colour (#bce774 where the call passes none); l_out gives it back the colour it had.
function l_in(tr, k, normal, alter, hover, select) {
    if (tr.l_color === undefined) tr.l_color = tr.style.backgroundColor;
    tr.style.backgroundColor = hover || "#bce774";
}
function l_out(tr, k) { if (tr.l_color !== undefined) tr.style.backgroundColor = tr.l_color; }
function l_in2(tr, k, normal, alter, hover, select) { l_in(tr, k, normal, alter, hover, select); }
function l_in3(tr, k, normal, alter, hover, select) { l_in(tr, k, normal, alter, hover, select); }
function l_in4(tr, k, normal, alter, hover, select) { l_in(tr, k, normal, alter, hover, select); }
function l_out2(tr, k) { l_out(tr, k); }
function l_out3(tr, k) { l_out(tr, k); }
function l_out4(tr, k) { l_out(tr, k); }
// 删除、审核、设置的结果: message('共有N条记录被删除!', 0) shows the text through the page's own jAlert
function message(m, n) { jAlert(m); }
