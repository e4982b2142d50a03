// Stands in for SQL Server's T-SQL engine: turns the T-SQL the site sends into SQLite SQL (Tsql), keeps one
// SQLite file per database (Db), writes SQLite results as TDS result sets (Results) and gives SQLite the
// T-SQL functions and conversions it lacks (Functions).
using System.Globalization;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

// One lexical token; K: ' ' blank, 'w' word or (dotted, bracketed) name, 's' string literal, 'n' number,
// 'o' operator, 'g' parenthesised group (Kids), 'r' rewritten operand (Type: 's' string, 'n' number, '?').
class Tok
{
    public char K, Type = '?';
    public string S;
    public List<Tok> Kids;
    public Tok(char k, string s) { K = k; S = s; }
}

class Tsql
{
    readonly Dictionary<string, string> types;
    readonly Dictionary<string, Session.Prm> prms;
    public bool? NoCount;
    public bool Dml;
    public string DdlTable;

    public Tsql(Dictionary<string, string> types, Dictionary<string, Session.Prm> prms) { this.types = types; this.prms = prms; }

    static readonly HashSet<string> Kw = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
        "select", "from", "where", "and", "or", "not", "as", "on", "join", "inner", "left", "right", "outer", "cross", "full",
        "group", "by", "order", "having", "union", "all", "distinct", "top", "case", "when", "then", "else", "end", "in", "is",
        "like", "between", "exists", "insert", "into", "values", "update", "set", "delete", "asc", "desc", "limit", "with",
        "percent", "collate", "escape", "create", "table", "drop", "alter", "add", "default", "primary", "key", "identity",
        "constraint", "unique", "references", "go", "except", "intersect" };

    // ---- lexing and statements ----
    public static List<Tok> Lex(string s)
    {
        var stack = new Stack<List<Tok>>();
        var L = new List<Tok>();
        int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i];
            int j = i + 1;
            if (char.IsWhiteSpace(c)) { while (j < n && char.IsWhiteSpace(s[j])) j++; L.Add(new Tok(' ', s[i..j])); }
            else if (c == '-' && j < n && s[j] == '-') { while (j < n && s[j] != '\n') j++; L.Add(new Tok(' ', " ")); }
            else if (c == '/' && j < n && s[j] == '*') { int e = s.IndexOf("*/", j + 1); j = e < 0 ? n : e + 2; L.Add(new Tok(' ', " ")); }
            else if (c == '\'' || ((c == 'N' || c == 'n') && j < n && s[j] == '\''))
            {
                int st = c == '\'' ? i : j;
                j = st + 1;
                while (j < n) { if (s[j] == '\'') { if (j + 1 < n && s[j + 1] == '\'') j += 2; else { j++; break; } } else j++; }
                L.Add(new Tok('s', s[st..j]));
            }
            else if (char.IsDigit(c) || (c == '.' && j < n && char.IsDigit(s[j])))
            {
                while (j < n && (char.IsDigit(s[j]) || s[j] == '.')) j++;
                L.Add(new Tok('n', s[i..j]));
            }
            else if (WordStart(c) || c == '[' || c == '"')
            {
                j = Name(s, i);
                while (j + 1 < n && s[j] == '.' && (WordStart(s[j + 1]) || s[j + 1] == '[' || s[j + 1] == '"' || s[j + 1] == '*'))
                    j = s[j + 1] == '*' ? j + 2 : Name(s, j + 1);
                L.Add(new Tok('w', s[i..j]));
            }
            else if (c == '(') { stack.Push(L); L = new List<Tok>(); }
            else if (c == ')')
            {
                if (stack.Count == 0) throw new FormatException("unbalanced ')'");
                var g = new Tok('g', null) { Kids = L };
                L = stack.Pop();
                L.Add(g);
            }
            else
            {
                if (j < n && (s.Substring(i, 2) is "<=" or ">=" or "<>" or "!=" or "||" or "!<" or "!>")) j++;
                L.Add(new Tok('o', s[i..j]));
            }
            i = j;
        }
        if (stack.Count > 0) throw new FormatException("missing ')'");
        return L;
    }

    static bool WordStart(char c) => char.IsLetter(c) || c == '_' || c == '@' || c == '#' || c > 0x7F;

    static int Name(string s, int i)
    {
        if (s[i] == '[' || s[i] == '"') { int e = s.IndexOf(s[i] == '[' ? ']' : '"', i + 1); return e < 0 ? s.Length : e + 1; }
        int j = i + 1;
        while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] is '_' or '@' or '#' or '$' || (s[j] > 0x7F && !char.IsWhiteSpace(s[j])))) j++;
        return j;
    }

    public static string Emit(List<Tok> L)
    {
        var sb = new StringBuilder();
        Tok prev = null;
        foreach (var t in L)
        {
            if (prev != null && prev.K == 'n' && t.K == 'w') sb.Append(' '); // SQL Server reads "1=1order by" as "1=1 order by"
            sb.Append(t.K == 'g' ? "(" + Emit(t.Kids) + ")" : t.S);
            prev = t;
        }
        return sb.ToString();
    }

    static string Join(IEnumerable<Tok> ts) => string.Join(" ", ts.Select(t => t.K == 'g' ? "(" + Emit(t.Kids) + ")" : t.S));
    static bool IsW(Tok t, string w) => t.K == 'w' && t.S.Equals(w, StringComparison.OrdinalIgnoreCase);
    static string Low(Tok t) => t.K == 'w' ? t.S.ToLowerInvariant() : "";
    static int Next(List<Tok> L, int i) { i++; while (i < L.Count && L[i].K == ' ') i++; return i; }
    static int Prev(List<Tok> L, int i) { i--; while (i >= 0 && L[i].K == ' ') i--; return i; }

    static readonly HashSet<string> Starts = new HashSet<string> {
        "select", "insert", "update", "delete", "create", "drop", "alter", "truncate", "set", "declare", "exec", "execute",
        "begin", "commit", "rollback", "use", "go" };

    // Splits a batch into statements: at ';', at GO, and where a new statement starts with no separator at all.
    public static List<List<Tok>> Split(List<Tok> L)
    {
        var res = new List<List<Tok>>();
        var cur = new List<Tok>();
        string first = null, prev = "";
        bool body = false; // INSERT has reached VALUES or SELECT
        void Flush() { if (cur.Any(t => t.K != ' ')) res.Add(cur); cur = new List<Tok>(); first = null; prev = ""; body = false; }
        foreach (var t in L)
        {
            if (t.K == 'o' && t.S == ";") { Flush(); continue; }
            string k = Low(t);
            if (first != null && Starts.Contains(k))
            {
                bool split = k switch
                {
                    "select" => !(prev is "union" or "all" or "except" or "intersect" or "as") && !(first == "insert" && !body),
                    "set" => first != "update",
                    _ => first != "create"
                };
                if (split) Flush();
            }
            // GO splits statements here as well. SQL Server itself gives a syntax error on GO,
            // which only client tools treat as a batch separator.
            if (k == "go") { Flush(); continue; }
            if (t.K != ' ') { first ??= k; prev = k; if (k is "values" or "select") body = true; }
            cur.Add(t);
        }
        Flush();
        return res;
    }

    // ---- one statement ----
    public string Translate(List<Tok> st)
    {
        var sig = st.Where(t => t.K != ' ').ToList();
        string k0 = Low(sig[0]), k1 = sig.Count > 1 ? Low(sig[1]) : "";
        switch (k0)
        {
            case "set":
                // Every SET other than NOCOUNT, such as IDENTITY_INSERT or assigning a variable,
                // is dropped and does nothing.
                if (k1 == "nocount") NoCount = sig.Count > 2 && IsW(sig[2], "on");
                return null;
            // DECLARE and EXEC never run; they are only answered with a DONE.
            case "use": case "declare": case "exec": case "execute": return null;
            // BEGIN TRAN inside an open transaction fails on SQLite, where SQL Server nests it.
            case "begin": return k1.StartsWith("tran") ? "BEGIN" : null;
            case "commit": return "COMMIT";
            case "rollback": return "ROLLBACK";
            // DELETE leaves SQLite's autoincrement counter as it was, whereas TRUNCATE TABLE on
            // SQL Server reseeds the identity column.
            case "truncate": Dml = true; return "DELETE FROM " + sig[^1].S;
            case "insert": case "update": case "delete": Dml = true; break;
            case "create":
                if (k1 == "table" && sig.Count > 3 && sig[3].K == 'g') { DdlTable = Bare(sig[2].S); return CreateTable(sig); }
                st.RemoveAll(t => Low(t) is "clustered" or "nonclustered");
                break;
            case "alter":
                if (k1 == "table" && sig.Count > 4 && IsW(sig[3], "add"))
                {
                    DdlTable = Bare(sig[2].S);
                    // ALTER TABLE ... ADD CONSTRAINT is dropped, so the constraint is never made.
                    if (IsW(sig[4], "constraint")) return null;
                    return string.Join(";", Items(sig.Skip(4).ToList()).Select(it => "ALTER TABLE " + sig[2].S + " ADD COLUMN " + ColDef(it, false)));
                }
                break;
        }
        Rewrite(st);
        return Emit(st);
    }

    static string Bare(string name) => name.Split('.').Last().Trim('[', ']', '"');

    // Comma-separated items of a token list (blanks dropped).
    static List<List<Tok>> Items(List<Tok> L)
    {
        var res = new List<List<Tok>> { new List<Tok>() };
        foreach (var t in L.Where(t => t.K != ' '))
            if (t.K == 'o' && t.S == ",") res.Add(new List<Tok>()); else res[^1].Add(t);
        return res.Where(x => x.Count > 0).ToList();
    }

    string CreateTable(List<Tok> sig)
    {
        var items = Items(sig[3].Kids);
        bool ident = items.Any(it => it.Any(t => IsW(t, "identity")));
        var defs = new List<string>();
        foreach (var it in items)
        {
            var rest = IsW(it[0], "constraint") ? it.Skip(2).ToList() : it;
            string k = Low(rest[0]);
            if (k is "primary" or "unique" or "foreign" or "check" or "index")
            {
                rest.RemoveAll(t => Low(t) is "clustered" or "nonclustered");
                // Foreign keys, CHECK constraints and indexes declared in the table are dropped,
                // so SQLite never enforces them as SQL Server would.
                if (k == "unique" || (k == "primary" && !ident)) defs.Add(Join(rest.Take(3)));
            }
            else defs.Add(ColDef(it, ident));
        }
        return "CREATE TABLE " + sig[2].S + " (" + string.Join(", ", defs) + ")";
    }

    static readonly HashSet<string> ColKw = new HashSet<string> { "not", "null", "primary", "unique", "constraint", "identity", "references", "check", "collate", "default" };

    // A column definition: SQL Server types are kept as declared (they drive the result metadata), text
    // compares case-insensitively, identity becomes SQLite's autoincrement key.
    string ColDef(List<Tok> it, bool tableHasIdentity)
    {
        string name = it[0].S, type = it.Count > 1 && it[1].K == 'w' ? it[1].S.Trim('[', ']').ToLowerInvariant() : "nvarchar", size = "", def = null;
        int k = 2;
        if (k < it.Count && it[k].K == 'g')
        {
            string z = Emit(it[k].Kids).Trim();
            if (!z.Equals("max", StringComparison.OrdinalIgnoreCase)) size = "(" + z + ")";
            k++;
        }
        bool ident = false, pk = false, nn = false;
        for (; k < it.Count; k++)
        {
            switch (Low(it[k]))
            {
                // The seed and increment in IDENTITY(seed, increment) are skipped, so keys start
                // at 1 and step by 1.
                case "identity": ident = true; if (k + 1 < it.Count && it[k + 1].K == 'g') k++; break;
                case "primary": pk = true; k++; break;
                case "not": nn = true; k++; break;
                case "constraint": case "collate": k++; break;
                // Column-level REFERENCES is skipped as well, so no foreign key is made.
                case "references": k++; if (k + 1 < it.Count && it[k + 1].K == 'g') k++; break;
                case "default":
                    int e = k + 1;
                    while (e < it.Count && !(it[e].K == 'w' && ColKw.Contains(Low(it[e])))) e++;
                    var d = it.GetRange(k + 1, e - k - 1);
                    Rewrite(d);
                    def = Join(d);
                    k = e - 1;
                    break;
            }
        }
        if (ident) return name + " integer primary key autoincrement";
        string r = name + " " + type + size;
        // SQLite's NOCASE folds only ASCII letters, so other letters still compare
        // case-sensitively, unlike SQL Server's case-insensitive collations.
        if (Cat(type) == 's') r += " collate nocase";
        if (pk) r += tableHasIdentity ? " unique" : " primary key";
        if (nn) r += " not null";
        if (def != null) r += " default (" + def + ")";
        return r;
    }

    // ---- rewrites, innermost groups first ----
    void Rewrite(List<Tok> L)
    {
        foreach (var t in L) if (t.K == 'g') Rewrite(t.Kids);
        Words(L);
        Top(L);
        Alias(L);
        Plus(L);
        Dates(L);
    }

    void Words(List<Tok> L)
    {
        for (int i = 0; i < L.Count; i++)
        {
            var t = L[i];
            if (t.K != 'w') continue;
            if (t.S.StartsWith("dbo.", StringComparison.OrdinalIgnoreCase)) t.S = t.S[4..];
            else if (t.S.StartsWith("[dbo].", StringComparison.OrdinalIgnoreCase)) t.S = t.S[6..];
            string k = t.S.ToLowerInvariant();
            // changes() counts only the rows changed by the last INSERT, UPDATE or DELETE. After a
            // SELECT it does not give the row count @@ROWCOUNT would.
            if (k == "@@identity" || k == "@@rowcount") { t.K = 'r'; t.Type = 'n'; t.S = k == "@@identity" ? "last_insert_rowid()" : "changes()"; continue; }
            if (k.StartsWith("@")) { t.S = k; continue; }
            int j = Next(L, i);
            if (k == "insert" && j < L.Count && !IsW(L[j], "into")) L.Insert(i + 1, new Tok(' ', " into "));
            if (j >= L.Count || L[j].K != 'g') continue;
            var kids = L[j].Kids;
            switch (k)
            {
                case "isnull": t.S = "ifnull"; break;
                case "right": case "left": t.S = "tsql_" + k; break;
                case "scope_identity": t.S = "last_insert_rowid"; break;
                case "round": t.S = "tsql_round"; break;
                case "avg": // avg of an int column is an int on SQL Server
                    var arg = kids.Where(x => x.K != ' ' && !IsW(x, "distinct")).ToList();
                    if (arg.Count == 1 && arg[0].K == 'w' && ColCat(arg[0].S) is 'i' or 'b')
                    {
                        L[i] = new Tok('r', "cast(avg(" + Emit(kids) + ") as integer)") { Type = 'n' };
                        L.RemoveRange(i + 1, j - i);
                    }
                    break;
                case "convert":
                    int c = kids.FindIndex(x => x.K == 'o' && x.S == ",");
                    if (c > 0)
                    {
                        string ty = Emit(kids.GetRange(0, c)).Trim().Replace("'", "");
                        kids.RemoveRange(0, c);
                        kids.Insert(0, new Tok('s', "'" + ty + "'"));
                        t.S = "tsql_convert";
                    }
                    break;
                case "cast":
                    kids.RemoveAll(g => g.K == 'g' && Emit(g.Kids).Trim().Equals("max", StringComparison.OrdinalIgnoreCase));
                    break;
            }
        }
    }

    // SELECT [DISTINCT] TOP n | TOP (n) ... -> SELECT ... LIMIT n, at this level (a sub-query is its own group).
    static void Top(List<Tok> L)
    {
        string limit = null;
        for (int i = 0; i < L.Count; i++)
        {
            if (!IsW(L[i], "select")) continue;
            int j = Next(L, i);
            if (j < L.Count && (IsW(L[j], "distinct") || IsW(L[j], "all"))) j = Next(L, j);
            if (j >= L.Count || !IsW(L[j], "top")) continue;
            int v = Next(L, j);
            if (v >= L.Count) continue;
            limit = L[v].K == 'g' ? "(" + Emit(L[v].Kids) + ")" : L[v].S;
            int e = v, p = Next(L, v);
            // TOP n PERCENT becomes LIMIT n: n rows, not n percent of them.
            if (p < L.Count && IsW(L[p], "percent")) e = p;
            L.RemoveRange(j, e - j + 1);
        }
        if (limit != null) L.Add(new Tok(' ', " LIMIT " + limit));
    }

    static readonly HashSet<string> ListEnd = new HashSet<string> { "from", "where", "group", "order", "union", "into", "having", "limit", "except", "intersect" };

    // SELECT Alias=(expr) -> SELECT (expr) AS Alias
    static void Alias(List<Tok> L)
    {
        for (int i = 0; i < L.Count; i++)
        {
            if (!IsW(L[i], "select")) continue;
            var ranges = new List<(int a, int b)>();
            int a = Next(L, i);
            if (a < L.Count && (IsW(L[a], "distinct") || IsW(L[a], "all"))) a++;
            int k = a;
            for (; k <= L.Count; k++)
            {
                bool end = k == L.Count || (L[k].K == 'w' && ListEnd.Contains(Low(L[k])));
                if (end || (L[k].K == 'o' && L[k].S == ",")) { ranges.Add((a, k)); a = k + 1; }
                if (end) break;
            }
            for (int r = ranges.Count - 1; r >= 0; r--)
            {
                int n = ranges[r].a;
                while (n < ranges[r].b && L[n].K == ' ') n++;
                int eq = Next(L, n);
                if (n >= ranges[r].b || eq >= ranges[r].b || L[n].K != 'w' || Kw.Contains(L[n].S) || L[n].S.StartsWith("@") || !(L[eq].K == 'o' && L[eq].S == "=")) continue;
                var name = L[n];
                L.Insert(ranges[r].b, new Tok(' ', " AS " + name.S + " "));
                L.RemoveRange(n, eq - n + 1);
            }
        }
    }

    static bool Arith(Tok t) => t.K == 'o' && t.S is "+" or "-" or "*" or "/" or "%";

    // Index of the last token of the operand that starts at s, or -1.
    static int OperandEnd(List<Tok> L, int s)
    {
        var t = L[s];
        if (t.K is 's' or 'n' or 'r' or 'g') return s;
        if (t.K != 'w' || (Kw.Contains(t.S))) return -1;
        int n = Next(L, s);
        return n < L.Count && L[n].K == 'g' && !t.S.StartsWith("@") ? n : s;
    }

    static int OperandStart(List<Tok> L, int e)
    {
        var t = L[e];
        if (t.K is 's' or 'n' or 'r') return e;
        if (t.K == 'w') return Kw.Contains(t.S) ? -1 : e;
        if (t.K != 'g') return -1;
        int p = Prev(L, e);
        return p >= 0 && L[p].K == 'w' && !Kw.Contains(L[p].S) && !L[p].S.StartsWith("@") ? p : e;
    }

    // '+' is string concatenation between strings and addition between numbers, as the operands' types say;
    // where neither is known, tsql_add decides on the values.
    void Plus(List<Tok> L)
    {
        for (int i = 0; i < L.Count; i++)
        {
            if (!(L[i].K == 'o' && L[i].S == "+")) continue;
            int le = Prev(L, i), s0 = le < 0 ? -1 : OperandStart(L, le);
            int rs = Next(L, i);
            if (s0 < 0 || rs >= L.Count || OperandEnd(L, rs) < 0) continue;
            while (true)
            {
                int p = Prev(L, s0);
                if (p < 0 || !Arith(L[p])) break;
                int pe = Prev(L, p), ps = pe < 0 ? -1 : OperandStart(L, pe);
                if (ps < 0) break;
                s0 = ps;
            }
            var ops = new List<string>();
            var opnds = new List<List<Tok>>();
            int k = s0, end;
            while (true)
            {
                int e = OperandEnd(L, k);
                opnds.Add(L.GetRange(k, e - k + 1));
                int o = Next(L, e);
                if (o < L.Count && Arith(L[o]))
                {
                    int n2 = Next(L, o);
                    if (n2 < L.Count && OperandEnd(L, n2) >= 0) { ops.Add(L[o].S); k = n2; continue; }
                }
                end = e;
                break;
            }
            string acc = Emit(opnds[0]).Trim(), term = null, pend = null;
            char at = OpType(opnds[0]), tt = '?';
            for (int x = 0; x < ops.Count; x++)
            {
                string y = Emit(opnds[x + 1]).Trim();
                char yt = OpType(opnds[x + 1]);
                if (ops[x] is "*" or "/" or "%")
                {
                    if (term == null) { acc += ops[x] + y; at = 'n'; } else { term += ops[x] + y; tt = 'n'; }
                    continue;
                }
                if (term != null) (acc, at) = Combine(acc, at, pend, term, tt);
                pend = ops[x]; term = y; tt = yt;
            }
            if (term != null) (acc, at) = Combine(acc, at, pend, term, tt);
            L.RemoveRange(s0, end - s0 + 1);
            L.Insert(s0, new Tok('r', acc) { Type = at });
            i = s0;
        }
    }

    static (string, char) Combine(string a, char at, string op, string b, char bt)
    {
        if (op == "-") return (a + "-" + b, 'n');
        if (at == 's' && bt == 's') return ("(" + a + ")||(" + b + ")", 's');
        if (at == 'n' || bt == 'n') return (a + "+" + b, 'n');
        return ("tsql_add(" + a + "," + b + ")", '?');
    }

    char OpType(List<Tok> op)
    {
        var s = op.Where(t => t.K != ' ').ToList();
        var f = s[0];
        if (f.K == 's') return 's';
        if (f.K == 'n') return 'n';
        if (f.K == 'r') return f.Type;
        if (f.K == 'g') return ExprType(f.Kids);
        string k = f.S.ToLowerInvariant();
        if (s.Count > 1 && s[1].K == 'g')
        {
            var kids = s[1].Kids;
            switch (k)
            {
                case "count": case "sum": case "avg": case "len": case "charindex": case "datediff": case "round": case "abs":
                case "floor": case "ceiling": case "tsql_round": case "year": case "month": case "day": case "datepart": case "last_insert_rowid": case "changes":
                    return 'n';
                case "tsql_right": case "tsql_left": case "substring": case "substr": case "upper": case "lower": case "ltrim": case "rtrim":
                case "replace": case "tsql_convert": case "newid": case "replicate": case "space": case "str": case "trim":
                    return 's';
                case "ifnull": case "coalesce": case "max": case "min":
                    return ExprType(kids.TakeWhile(t => !(t.K == 'o' && t.S == ",")).ToList());
                case "cast":
                    int a = kids.FindIndex(t => IsW(t, "as"));
                    int w = a < 0 ? -1 : Next(kids, a);
                    char c = w < 0 || w >= kids.Count ? '?' : Cat(Low(kids[w]));
                    return c == 's' ? 's' : c is 'i' or 'f' or 'b' ? 'n' : '?';
            }
            return '?';
        }
        if (k.StartsWith("@")) return prms.TryGetValue(k, out var p) ? (p.Cat == 'd' ? '?' : p.Cat) : '?';
        char cc = ColCat(f.S);
        return cc == 's' ? 's' : cc is 'i' or 'f' or 'b' ? 'n' : '?';
    }

    char ExprType(List<Tok> L)
    {
        var s = L.Where(t => t.K != ' ').ToList();
        if (s.Count == 0) return '?';
        if (IsW(s[0], "select"))
        {
            int j = 1;
            if (j < s.Count && (IsW(s[j], "distinct") || IsW(s[j], "all"))) j++;
            return ExprType(s.Skip(j).TakeWhile(t => !(t.K == 'o' && t.S == ",") && !IsW(t, "from") && !IsW(t, "as")).ToList());
        }
        if (s.Any(t => t.K == 'o' && t.S == "||")) return 's';
        if (s.Any(t => Arith(t))) return 'n';
        return OpType(s.Count > 1 && s[1].K == 'g' && s[0].K == 'w' ? s.Take(2).ToList() : s.Take(1).ToList());
    }

    char ColCat(string name)
    {
        if (name.StartsWith("@")) return '?';
        return types.TryGetValue(Bare(name).ToLowerInvariant(), out var d) ? Cat(d) : '?';
    }

    // Category of a declared type: 'i' integer, 'b' bit, 'f' other number, 'd' date/time, 's' text, '?' other.
    public static char Cat(string decl)
    {
        decl = decl.ToLowerInvariant();
        if (decl.Contains("date") || decl.Contains("time")) return 'd';
        if (decl.Contains("char") || decl.Contains("text") || decl.Contains("uniqueidentifier") || decl.Contains("xml") || decl.Contains("sysname")) return 's';
        if (decl.StartsWith("bit")) return 'b';
        if (decl.Contains("int")) return 'i';
        if (decl.Contains("float") || decl.Contains("real") || decl.Contains("money") || decl.Contains("decimal") || decl.Contains("numeric")) return 'f';
        return '?';
    }

    // A date column compared with a literal or a parameter: the literal is brought to the stored form.
    void Dates(List<Tok> L)
    {
        bool Lit(Tok t) => t.K == 's' || (t.K == 'w' && t.S.StartsWith("@"));
        bool DateCol(Tok t) => t.K == 'w' && ColCat(t.S) == 'd';
        void Wrap(int x) { L[x] = new Tok('r', "tsql_dt(" + L[x].S + ")"); }
        for (int i = 0; i < L.Count; i++)
        {
            if (L[i].K == 'o' && L[i].S is "=" or "<" or ">" or "<=" or ">=" or "<>" or "!=" or "!<" or "!>")
            {
                int l = Prev(L, i), r = Next(L, i);
                if (l < 0 || r >= L.Count) continue;
                if (DateCol(L[l]) && Lit(L[r])) Wrap(r);
                else if (DateCol(L[r]) && Lit(L[l])) Wrap(l);
            }
            else if (IsW(L[i], "between"))
            {
                int l = Prev(L, i), x = Next(L, i), a = x < L.Count ? Next(L, x) : L.Count, y = a < L.Count ? Next(L, a) : L.Count;
                if (l < 0 || !DateCol(L[l])) continue;
                if (x < L.Count && Lit(L[x])) Wrap(x);
                if (y < L.Count && Lit(L[y])) Wrap(y);
            }
        }
    }
}

static class Db
{
    public static string DataDir, SchemaDir;
    public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly object gate = new object();
    // per database: column name -> declared type (first table that has the name wins)
    static readonly Dictionary<string, Dictionary<string, string>> types = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

    public static Dictionary<string, string> Types(string db) { lock (gate) return types[db]; }

    public static SqliteConnection Open(string db)
    {
        if (db.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || db.Contains("..")) throw new ArgumentException("bad database name");
        // database names are case-insensitive, as on SQL Server
        db = Directory.GetFiles(SchemaDir, "*.sql").Select(Path.GetFileNameWithoutExtension).FirstOrDefault(x => x.Equals(db, StringComparison.OrdinalIgnoreCase)) ?? db;
        string path = Path.Combine(DataDir, db + ".db");
        lock (gate)
        {
            if (!File.Exists(path)) Create(db, path);
            if (!types.ContainsKey(db))
            {
                using var c = Connect(path);
                var m = new Dictionary<string, string>();
                foreach (var t in Query(c, "SELECT name FROM sqlite_master WHERE type='table'")) AddTypes(c, m, (string)t[0]);
                types[db] = m;
            }
        }
        return Connect(path);
    }

    static SqliteConnection Connect(string path, bool wal = true)
    {
        var c = new SqliteConnection("Data Source=" + path + ";Default Timeout=30;Pooling=False");
        c.Open();
        Functions.Register(c);
        Run(c, "PRAGMA trusted_schema=ON; PRAGMA busy_timeout=30000; PRAGMA synchronous=NORMAL" + (wal ? "; PRAGMA journal_mode=WAL" : ""));
        return c;
    }

    public static void Run(SqliteConnection c, string sql)
    {
        using var cmd = c.CreateCommand();
        cmd.CommandText = sql;
        cmd.ExecuteNonQuery();
    }

    static List<object[]> Query(SqliteConnection c, string sql)
    {
        using var cmd = c.CreateCommand();
        cmd.CommandText = sql;
        using var r = cmd.ExecuteReader();
        var res = new List<object[]>();
        while (r.Read()) { var v = new object[r.FieldCount]; r.GetValues(v); res.Add(v); }
        return res;
    }

    // The database's file, made from its schema script (T-SQL, run through the same translation).
    static void Create(string db, string path)
    {
        string schema = Path.Combine(SchemaDir, db + ".sql");
        if (!File.Exists(schema)) throw new FileNotFoundException("no schema script " + schema);
        string tmp = path + ".new";
        File.Delete(tmp);
        var m = new Dictionary<string, string>();
        types[db] = m;
        using (var c = Connect(tmp, false))
        {
            Run(c, "BEGIN");
            foreach (var st in Tsql.Split(Tsql.Lex(File.ReadAllText(schema))))
            {
                var tr = new Tsql(m, new Dictionary<string, Session.Prm>());
                string lite = null;
                try
                {
                    lite = tr.Translate(st);
                    if (lite == null) continue;
                    Run(c, lite);
                    if (tr.DdlTable != null) AfterDdl(c, db, tr.DdlTable, m);
                }
                catch (Exception e) when (e is SqliteException || e is FormatException)
                {
                    Console.Error.WriteLine("schema " + schema + ": " + e.Message + "\n  " + (lite ?? Tsql.Emit(st)).Trim());
                }
            }
            Run(c, "COMMIT");
        }
        File.Move(tmp, path);
    }

    static void AddTypes(SqliteConnection c, Dictionary<string, string> m, string table)
    {
        foreach (var col in Query(c, "PRAGMA table_info([" + table + "])"))
            m.TryAdd(((string)col[1]).ToLowerInvariant(), ((string)col[2]).ToLowerInvariant());
    }

    public static void AfterDdl(SqliteConnection c, string db, string table) => AfterDdl(c, db, table, null);

    // After CREATE/ALTER TABLE: learn the column types and make the triggers that store values as SQL Server
    // would convert them ('' into an int is 0, a date string becomes a datetime).
    static void AfterDdl(SqliteConnection c, string db, string table, Dictionary<string, string> m)
    {
        if (m == null)
        {
            lock (gate)
            {
                m = new Dictionary<string, string>(types[db]);
                AddTypes(c, m, table);
                types[db] = m;
            }
        }
        else AddTypes(c, m, table);
        var cols = Query(c, "PRAGMA table_info([" + table + "])")
            .Select(x => (n: (string)x[1], cat: Tsql.Cat((string)x[2]), pk: (long)x[5] > 0 && ((string)x[2]).Equals("integer", StringComparison.OrdinalIgnoreCase)))
            .Where(x => !x.pk && "ibfd".Contains(x.cat)).ToList();
        foreach (var kind in new[] { "INSERT", "UPDATE" })
        {
            string trig = "[tsql_" + kind + "_" + table + "]";
            Run(c, "DROP TRIGGER IF EXISTS " + trig);
            if (cols.Count == 0) continue;
            string set = string.Join(",", cols.Select(x => "[" + x.n + "]=tsql_norm([" + x.n + "],'" + x.cat + "')"));
            string when = string.Join(" OR ", cols.Select(x => "NEW.[" + x.n + "] IS NOT tsql_norm(NEW.[" + x.n + "],'" + x.cat + "')"));
            Run(c, "CREATE TRIGGER " + trig + " AFTER " + kind + " ON [" + table + "] WHEN " + when +
                " BEGIN UPDATE [" + table + "] SET " + set + " WHERE rowid=NEW.rowid; END");
        }
    }

    public static DateTime? ParseDate(string s)
    {
        if (s == null) return null;
        s = s.Trim();
        if (s.Length < 6 || !(s.Contains('-') || s.Contains('/') || s.Contains(':') || s.Contains('年'))) return null;
        if (DateTime.TryParseExact(s, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)) return d;
        if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out d)) return d;
        if (DateTime.TryParse(s, new CultureInfo("zh-CN"), DateTimeStyles.AllowWhiteSpaces, out d)) return d;
        return null;
    }
}

// The T-SQL functions and conversions SQLite lacks.
static class Functions
{
    public static void Register(SqliteConnection c)
    {
        c.CreateFunction("getdate", () => DateTime.Now.ToString(Db.DateFormat), false);
        c.CreateFunction("newid", () => Guid.NewGuid().ToString().ToUpperInvariant(), false);
        c.CreateFunction("charindex", (object a, object b) => a is DBNull || b is DBNull || a == null || b == null ? null : (object)(long)(Str(b).IndexOf(Str(a), StringComparison.OrdinalIgnoreCase) + 1), true);
        c.CreateFunction("len", (object s) => s == null || s is DBNull ? null : (object)(long)Str(s).TrimEnd().Length, true);
        c.CreateFunction("tsql_right", (object s, object n) => Null(s, n) ? null : (object)Right(Str(s), Convert.ToInt32(n)), true);
        c.CreateFunction("tsql_left", (object s, object n) => Null(s, n) ? null : (object)Str(s).Substring(0, Math.Min(Str(s).Length, Math.Max(0, Convert.ToInt32(n)))), true);
        c.CreateFunction("tsql_convert", (object t, object v) => Conv(Str(t), v, -1), true);
        c.CreateFunction("tsql_convert", (object t, object v, object st) => Conv(Str(t), v, Convert.ToInt32(st)), true);
        c.CreateFunction("tsql_dt", (object v) => v is string s && Db.ParseDate(s) is DateTime d ? d.ToString(Db.DateFormat) : v, true);
        c.CreateFunction("tsql_norm", (object v, string cat) => Norm(v, cat[0]), true);
        c.CreateFunction("tsql_add", (object a, object b) => Add(a, b), true);
        c.CreateFunction("tsql_round", (object v, object d) => Null(v, d) ? null : v is long ? v : (object)Round(Convert.ToDouble(v, CultureInfo.InvariantCulture), Convert.ToInt32(d)), true);
        c.CreateFunction("year", (object v) => (object)Db.ParseDate(v as string)?.Year, true);
        c.CreateFunction("month", (object v) => (object)Db.ParseDate(v as string)?.Month, true);
        c.CreateFunction("day", (object v) => (object)Db.ParseDate(v as string)?.Day, true);
    }

    static double Round(double v, int d) => d >= 0 ? Math.Round(v, Math.Min(d, 15), MidpointRounding.AwayFromZero) : Math.Round(v / Math.Pow(10, -d), MidpointRounding.AwayFromZero) * Math.Pow(10, -d);
    static bool Null(object a, object b) => a == null || a is DBNull || b == null || b is DBNull;
    public static string Str(object v) => v switch { null => null, DBNull => null, double d => d.ToString("R", CultureInfo.InvariantCulture), IFormattable f => f.ToString(null, CultureInfo.InvariantCulture), _ => v.ToString() };
    static string Right(string s, int n) => n >= s.Length ? s : s.Substring(s.Length - Math.Max(0, n));

    static object Conv(string type, object v, int style)
    {
        if (v == null || v is DBNull) return v;
        type = type.ToLowerInvariant();
        char cat = Tsql.Cat(type);
        if (cat != 's' && cat != '?') return Norm(v, cat);
        DateTime? d = v is string sv ? Db.ParseDate(sv) : null;
        // Styles not listed here, including the default, give yyyy-MM-dd HH:mm:ss rather than SQL
        // Server's default "mon dd yyyy hh:miAM".
        string s = d == null ? Str(v) : d.Value.ToString(style switch
        {
            23 or 126 => "yyyy-MM-dd", 111 => "yyyy/MM/dd", 112 => "yyyyMMdd", 108 or 8 => "HH:mm:ss", 102 => "yyyy.MM.dd",
            101 => "MM/dd/yyyy", 103 => "dd/MM/yyyy", 121 or 21 => "yyyy-MM-dd HH:mm:ss.fff", _ => "yyyy-MM-dd HH:mm:ss"
        });
        var m = Regex.Match(type, @"\((\d+)\)");
        int len = m.Success ? int.Parse(m.Groups[1].Value) : 30;
        return s.Length > len ? s.Substring(0, len) : s;
    }

    // The value as SQL Server would store it in a column of category cat.
    public static object Norm(object v, char cat)
    {
        if (v == null || v is DBNull) return v;
        var s = v as string;
        s = s?.Trim();
        var inv = CultureInfo.InvariantCulture;
        switch (cat)
        {
            case 'i':
                if (v is double d) return (long)Math.Truncate(d);
                if (s == null) return v;
                if (s == "") return 0L;
                if (long.TryParse(s, NumberStyles.Integer, inv, out var l)) return l;
                if (double.TryParse(s, NumberStyles.Float, inv, out d)) return (long)Math.Truncate(d);
                // "1.5" is truncated to 1, and text that is no number is stored as given. SQL
                // Server rejects both with a conversion error.
                return v;
            case 'b':
                if (v is long lb) return lb != 0 ? 1L : 0L;
                if (v is double db) return db != 0 ? 1L : 0L;
                if (s == null) return v;
                if (s == "" || s.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0L;
                if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1L;
                return double.TryParse(s, NumberStyles.Float, inv, out var dbs) ? (dbs != 0 ? 1L : 0L) : v;
            case 'f':
                if (s == null) return v;
                if (s == "") return 0.0;
                return double.TryParse(s, NumberStyles.Float, inv, out var df) ? df : v;
            case 'd':
                if (s == null) return v;
                if (s == "") return "1900-01-01 00:00:00.000";
                return Db.ParseDate(s) is DateTime dt ? dt.ToString(Db.DateFormat) : v;
        }
        return v;
    }

    static object Add(object a, object b)
    {
        if (Null(a, b)) return null;
        if (a is string && b is string) return (string)a + (string)b;
        var inv = CultureInfo.InvariantCulture;
        bool Num(object x, out double d)
        {
            d = 0;
            return x is long l ? (d = l) == d : x is double dd ? (d = dd) == d : double.TryParse(Str(x), NumberStyles.Float, inv, out d);
        }
        // Text that is no number added to a number gives the two joined as text, where SQL Server
        // raises a conversion error.
        if (!Num(a, out var x) || !Num(b, out var y)) return Str(a) + Str(b);
        if (a is not double && b is not double && x % 1 == 0 && y % 1 == 0) return (long)x + (long)y;
        return x + y;
    }
}

// A SQLite result as a TDS result set: COLMETADATA with types from the declared column types (or, for
// expressions, from the values: integers as a 4-byte int), then ROW tokens.
static class Results
{
    enum T { I1, I2, I4, I8, Bit, F8, Money, Dec, Dt, NVar, Bin }

    public static long Write(SqliteDataReader r, W w, Dictionary<string, string> types)
    {
        int n = r.FieldCount;
        var decl = new string[n];
        var rows = new List<object[]>();
        var rowid = new bool[n]; // SQLite names a rowid (identity) column and an integer expression alike
        for (int i = 0; i < n; i++) { try { decl[i] = Decl(r, i); rowid[i] = r.GetDataTypeName(i) == "INTEGER"; } catch (InvalidOperationException) { } }
        while (r.Read())
        {
            var v = new object[n];
            r.GetValues(v);
            rows.Add(v);
        }
        var ty = new T[n];
        var plp = new bool[n];
        var scale = new int[n];
        w.B(0x81); w.U16(n);
        for (int i = 0; i < n; i++)
        {
            var vals = rows.Select(x => x[i]).Where(x => x != null && x is not DBNull).ToList();
            ty[i] = decl[i] != null ? FromDecl(decl[i])
                : vals.Any() && vals.All(x => x is string v && v.Length == 23 && Regex.IsMatch(v, @"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d\.\d{3}$")) ? T.Dt // a date as stored
                : vals.Any(x => x is string) ? T.NVar : vals.Any(x => x is byte[]) ? T.Bin : vals.Any(x => x is double) ? T.F8
                : vals.All(x => x is long l && l >= int.MinValue && l <= int.MaxValue) && (vals.Any() || rowid[i]) ? T.I4 : vals.Any() ? T.I8 : T.NVar;
            string name = r.GetName(i);
            if (ty[i] == T.Dec)
            {
                scale[i] = 2;
                if (types.TryGetValue(name.ToLowerInvariant(), out var full))
                {
                    var m = Regex.Match(full, @",\s*(\d+)\)");
                    if (m.Success) scale[i] = int.Parse(m.Groups[1].Value);
                }
            }
            plp[i] = ty[i] == T.NVar ? vals.Any(x => Functions.Str(x).Length > 4000) : ty[i] == T.Bin && vals.Any(x => x is byte[] b && b.Length > 8000);
            w.U32(0); w.U16(0x0009);
            switch (ty[i])
            {
                case T.I1: w.B(0x26); w.B(1); break;
                case T.I2: w.B(0x26); w.B(2); break;
                case T.I4: w.B(0x26); w.B(4); break;
                case T.I8: w.B(0x26); w.B(8); break;
                case T.Bit: w.B(0x68); w.B(1); break;
                case T.F8: w.B(0x6D); w.B(8); break;
                case T.Money: w.B(0x6E); w.B(8); break;
                case T.Dec: w.B(0x6A); w.B(17); w.B(38); w.B(scale[i]); break;
                case T.Dt: w.B(0x6F); w.B(8); break;
                case T.NVar: w.B(0xE7); w.U16(plp[i] ? 0xFFFF : 8000); w.Bytes(Session.Collation); break;
                case T.Bin: w.B(0xA5); w.U16(plp[i] ? 0xFFFF : 8000); break;
            }
            // an expression without an alias has no name on SQL Server
            w.BVar(Regex.IsMatch(name, @"[()'|+*/,=<>""-]|^[\d.]+$") ? "" : name);
        }
        var inv = CultureInfo.InvariantCulture;
        foreach (var row in rows)
        {
            w.B(0xD1);
            for (int i = 0; i < n; i++)
            {
                object v = row[i] is DBNull ? null : row[i];
                switch (ty[i])
                {
                    case T.I1: case T.I2: case T.I4: case T.I8:
                        {
                            var x = Functions.Norm(v, 'i');
                            if (x is not long l) { w.B(0); break; }
                            int size = ty[i] == T.I1 ? 1 : ty[i] == T.I2 ? 2 : ty[i] == T.I4 ? 4 : 8;
                            w.B(size);
                            w.Bytes(BitConverter.GetBytes(l).Take(size).ToArray());
                            break;
                        }
                    case T.Bit:
                        {
                            var x = Functions.Norm(v, 'b');
                            if (x is long l) { w.B(1); w.B((int)l); } else w.B(0);
                            break;
                        }
                    case T.F8: case T.Money: case T.Dec:
                        {
                            var x = Functions.Norm(v, 'f');
                            double? d = x is long l ? l : x is double dd ? dd : null;
                            if (d == null) { w.B(0); break; }
                            if (ty[i] == T.F8) { w.B(8); w.Bytes(BitConverter.GetBytes(d.Value)); }
                            else if (ty[i] == T.Money) { long m = (long)Math.Round(d.Value * 10000); w.B(8); w.U32((m >> 32) & 0xFFFFFFFF); w.U32(m & 0xFFFFFFFF); }
                            else
                            {
                                // Decimal values pass through double, so beyond about 15
                                // significant digits they can differ from SQL Server's exact
                                // decimals.
                                var big = new BigInteger(Math.Round(Math.Abs(d.Value) * Math.Pow(10, scale[i])));
                                var b = big.ToByteArray().Concat(new byte[16]).Take(16).ToArray();
                                w.B(17); w.B(d.Value < 0 ? 0 : 1); w.Bytes(b);
                            }
                            break;
                        }
                    case T.Dt:
                        {
                            var d = Db.ParseDate(Functions.Str(v));
                            if (d == null) { w.B(0); break; }
                            var t = d.Value;
                            long ticks = (long)Math.Round(t.TimeOfDay.TotalMilliseconds * 0.3);
                            int days = (t.Date - new DateTime(1900, 1, 1)).Days;
                            if (ticks >= 300L * 86400) { ticks = 0; days++; }
                            w.B(8); w.U32(days & 0xFFFFFFFFL); w.U32(ticks);
                            break;
                        }
                    case T.NVar: case T.Bin:
                        {
                            byte[] b = v == null ? null : ty[i] == T.Bin && v is byte[] bb ? bb : Encoding.Unicode.GetBytes(Functions.Str(v));
                            if (!plp[i]) { if (b == null) w.U16(0xFFFF); else { w.U16(b.Length); w.Bytes(b); } }
                            else if (b == null) w.U64(-1);
                            else { w.U64(b.Length); if (b.Length > 0) { w.U32(b.Length); w.Bytes(b); } w.U32(0); }
                            break;
                        }
                }
            }
        }
        return rows.Count;
    }

    // The declared type of a plain column (lower case as the stand-in writes it), or null for an expression.
    static string Decl(SqliteDataReader r, int i)
    {
        string t = r.GetDataTypeName(i);
        return t is "INTEGER" or "REAL" or "TEXT" or "BLOB" ? null : t.ToLowerInvariant();
    }

    static T FromDecl(string d) => d switch
    {
        "bigint" => T.I8, "smallint" => T.I2, "tinyint" => T.I1, "bit" => T.Bit,
        "float" or "real" or "double" => T.F8, "money" or "smallmoney" => T.Money, "decimal" or "numeric" => T.Dec,
        "binary" or "varbinary" or "image" or "timestamp" => T.Bin,
        _ => Tsql.Cat(d) switch { 'i' => T.I4, 'd' => T.Dt, 'f' => T.F8, 'b' => T.Bit, _ => T.NVar }
    };
}
