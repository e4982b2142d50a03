// 答题卡: the browser side of the sheets that quanxian.Exam_maketest (User_Exam_ajax, User_Exam_sing_ajax) and
// quanxian.Practice_Exam_maketest_sing (User_Exam_Practice_ajax, User_Exam_Practice_sing_ajax) build. Each call posts to
// User_Exam_answer.ashx, which runs the quanxian method it names. User_Exam_bk and User_Exam_Practice load it too for the
// scripts their 交卷 ends in (jConfirm, submitExam, submitExam_Practice;
// clear_choose is in js/QType.js).
var ea_ashx = document.scripts[document.scripts.length - 1].src.replace(/js\/User_Exam_answer\.js.*$/, "User_Exam_answer.ashx");
function ea_post(fn, a, done) {
    var x = new XMLHttpRequest(), b = "fn=" + fn;
    for (var k in a) b += "&" + k + "=" + encodeURIComponent(a[k]);
    x.open("POST", ea_ashx, true);
    x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.onreadystatechange = function () { if (x.readyState == 4 && x.status == 200 && done) done(x.responseText); };
    x.send(b);
}
// the sheets pass the attempt key through escape(); sing/mulit: the ticked values, each followed by sep; fill: the n blanks, each followed by ^
function ea_args(topid, pageid, cishu, planid, score, answer) { return { topid: topid, pageid: pageid, cishu: unescape(cishu), planid: planid, score: score, answer: answer }; }
function ea_checked(sel, sep) { var b = document.querySelectorAll(sel), s = ""; for (var i = 0; i < b.length; i++) s += b[i].value + sep; return s; }
function ea_fill(topid, n) { var s = ""; for (var i = 1; i <= n; i++) s += document.getElementById("fill_" + topid + "_" + i).value + "^"; return s; }
// 交卷 (Exam_save / Practice_save): "0" is saved; then the result page, with the sheet's own query (planid, examkey, passpoint, return, page ...)
function ea_save(fn, pageid, planid, result) { ea_post(fn, { pageid: pageid, planid: planid }, function (r) { if (r == "0") location.href = result + location.search; else alert("交卷失败!!"); }); }
// 考试
function sing_choose(topid, pageid, userid, cishu, planid, score) { ea_post("sing_choose", ea_args(topid, pageid, cishu, planid, score, ea_checked("input[name='choose_" + topid + "']:checked,input[name='pd_" + topid + "']:checked", ""))); }
function mulit_choose(topid, pageid, userid, cishu, planid, score) { ea_post("mulit_choose1", ea_args(topid, pageid, cishu, planid, score, ea_checked("input[name='ck_" + topid + "']:checked", ","))); }
function fill_answer(topid, pageid, userid, cishu, planid, score, n) { var a = ea_args(topid, pageid, cishu, planid, score, ea_fill(topid, n)); a.fcount = n; ea_post("fill_answer1", a); }
function jianda_answer(topid, pageid, userid, cishu, planid, score) { ea_post("jianda_answer1", ea_args(topid, pageid, cishu, planid, score, document.getElementById("D_" + topid).value)); }
function check_answer(userid, pageid, cishu, planid) { ea_post("check_answer", { pageid: pageid, cishu: cishu, planid: planid }, function (r) { alert(r); }); }
function sub_answer(userid, pageid, cishu, planid) { if (confirm("是否要交卷?")) ea_save("Exam_save", pageid, planid, "tbl_answer_result.aspx"); }
// 练习
function Practice_sing_choose(topid, pageid, userid, cishu, planid, score) { ea_post("Practice_sing_choose", ea_args(topid, pageid, cishu, planid, score, ea_checked("input[name='choose_" + topid + "']:checked,input[name='pd_" + topid + "']:checked", ""))); }
function Practice_mulit_choose(topid, pageid, userid, cishu, planid, score) { ea_post("Practice_mulit_choose1", ea_args(topid, pageid, cishu, planid, score, ea_checked("input[name='ck_" + topid + "']:checked", ","))); }
function Practice_fill_answer(topid, pageid, userid, cishu, planid, score, n) { var a = ea_args(topid, pageid, cishu, planid, score, ea_fill(topid, n)); a.fcount = n; ea_post("Practice_fill_answer1", a); }
function Practice_jianda_answer(topid, pageid, userid, cishu, planid, score) { ea_post("Practice_jianda_answer1", ea_args(topid, pageid, cishu, planid, score, document.getElementById("D_" + topid).value)); }
function Practice_check_answer(userid, pageid, cishu, planid) { ea_post("Practice_check_answer", { pageid: pageid, cishu: cishu, planid: planid }, function (r) { alert(r); }); }
function Practice_sub_answer(userid, pageid, cishu, planid) {
    ea_post("Practice_sub_answer", { pageid: pageid, cishu: cishu, planid: planid }, function (r) {
        if (r == "所有题目作答完毕!!" || confirm(r + "是否要交卷?")) ea_save("Practice_save", pageid, planid, "tbl_Practice_result.aspx");
    });
}
// 单题翻页: the practice sheet shows one question (QType<i>) at a time; #index_num is the one shown, #num the last
function page(to) {
    var n = parseInt(document.getElementById("num").value, 10), i = parseInt(document.getElementById("index_num").value, 10);
    var j = to == "first" ? 0 : to == "prent" ? i - 1 : to == "next" ? i + 1 : n;
    if (j < 0 || j > n) return;
    document.getElementById("QType" + i).style.display = "none";
    document.getElementById("QType" + j).style.display = "block";
    document.getElementById("index_num").value = j;
    document.getElementById("first").disabled = document.getElementById("prent").disabled = j == 0;
    document.getElementById("next").disabled = document.getElementById("last").disabled = j == n;
}
// User_Exam_bk / User_Exam_Practice: 交卷 (Button2) ends in clear_choose();jConfirm('第…题未作答,是否要交卷?', '确认对话框', function(r){ if (r==true){submitExam(); };});
// the page's query gives pid and planid
function jConfirm(message, title, callback) { callback(confirm(message)); }
function submitExam() { var q = new URLSearchParams(location.search); ea_save("Exam_save", q.get("pid"), q.get("planid"), "tbl_answer_result.aspx"); }
function submitExam_Practice() { var q = new URLSearchParams(location.search); ea_save("Practice_save", q.get("pid"), q.get("planid"), "tbl_Practice_result.aspx"); }
