// Stands in for Microsoft SQL Server (the site's database server, which cannot run on these machines).
// A TDS 7.4 server for the part of the protocol that Mono's System.Data.SqlClient sends: PRELOGIN (no
// encryption), LOGIN7, SQL batches, RPC sp_executesql with typed parameters, transaction-manager requests,
// attention and connection reset. Every statement runs on SQLite (Tsql.cs translates the T-SQL), one SQLite
// file per database, made on first use from <schema folder>/<database>.sql.
// Usage: SqlServer <port> <data folder> <schema folder>
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.Data.Sqlite;

static class Program
{
    static void Main(string[] a)
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Db.DataDir = Path.GetFullPath(a.Length > 1 ? a[1] : "data");
        Db.SchemaDir = Path.GetFullPath(a.Length > 2 ? a[2] : "Web/App_Data");
        Directory.CreateDirectory(Db.DataDir);
        var l = new TcpListener(IPAddress.Loopback, a.Length > 0 ? int.Parse(a[0]) : 1433);
        l.Start();
        Console.WriteLine("SQL Server stand-in on " + l.LocalEndpoint + ", data " + Db.DataDir + ", schema " + Db.SchemaDir);
        int spid = 50;
        while (true)
        {
            var c = l.AcceptTcpClient();
            var s = new Session(c, ++spid);
            new Thread(s.Run) { IsBackground = true }.Start();
        }
    }
}

// Token stream of one response.
class W
{
    public MemoryStream M = new MemoryStream();
    long lastDone = -1;
    public void B(int b) => M.WriteByte((byte)b);
    public void U16(int v) { B(v); B(v >> 8); }
    public void U32(long v) { U16((int)(v & 0xFFFF)); U16((int)((v >> 16) & 0xFFFF)); }
    public void U64(long v) { U32(v & 0xFFFFFFFF); U32((v >> 32) & 0xFFFFFFFF); }
    public void Bytes(byte[] b) => M.Write(b, 0, b.Length);
    public void BVar(string s) { B(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public void UsVar(string s) { U16(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
    public static byte[] BV(string s) => new[] { (byte)s.Length }.Concat(Encoding.Unicode.GetBytes(s)).ToArray();
    public static byte[] BB(byte[] b) => new[] { (byte)b.Length }.Concat(b).ToArray();
    public void Env(int type, byte[] nv, byte[] ov) { B(0xE3); U16(1 + nv.Length + ov.Length); B(type); Bytes(nv); Bytes(ov); }
    public const int More = 1, Err = 2, Count = 0x10, Attn = 0x20;
    public void Done(int token, int status, long count) { B(token); lastDone = M.Position; U16(status); U16(0); U64(count); }
    // The last DONE of a response has no "more" bit.
    public byte[] Final() { if (lastDone >= 0) { var b = M.GetBuffer(); b[lastDone] &= 0xFE; } return M.ToArray(); }
    public void Error(int number, string msg, int line)
    {
        B(0xAA); U16(4 + 1 + 1 + 2 + msg.Length * 2 + 1 + 18 + 1 + 4);
        U32(number); B(1); B(16); UsVar(msg); BVar("SqlServerStub"); BVar(""); U32(line);
    }
}

class Session
{
    // Chinese_PRC_CI_AS: the code page (936) the client uses for varchar parameters.
    public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
    readonly TcpClient tcp;
    readonly NetworkStream ns;
    readonly int spid;
    int packetSize = 4096;
    byte packetId;
    string database;
    SqliteConnection conn;
    long tranId, tranSeq;
    bool nocount;

    public Session(TcpClient c, int spid) { tcp = c; c.NoDelay = true; ns = c.GetStream(); this.spid = spid; }

    readonly System.Collections.Concurrent.BlockingCollection<(int type, int status, byte[] data)> inbox = new();
    volatile bool running;

    // Requests are read on their own thread, so that an attention can stop the statement that is running.
    void Reader()
    {
        try
        {
            while (true)
            {
                var data = Read(out int type, out int status);
                if (data == null) break;
                if (type == 0x06 && running && conn != null) SQLitePCL.raw.sqlite3_interrupt(conn.Handle);
                inbox.Add((type, status, data));
            }
        }
        catch (IOException) { }
        catch (ObjectDisposedException) { }
        if (running && conn != null) SQLitePCL.raw.sqlite3_interrupt(conn.Handle); // the client has gone
        inbox.CompleteAdding();
    }

    public void Run()
    {
        new Thread(Reader) { IsBackground = true }.Start();
        try
        {
            foreach (var (type, status, data) in inbox.GetConsumingEnumerable())
            {
                var w = new W();
                try
                {
                    if ((status & 0x18) != 0) Reset(w, (status & 0x08) != 0);
                    switch (type)
                    {
                        case 0x12: PreLogin(w); break;
                        case 0x10: if (!Login(data, w)) { Send(w.Final()); return; } break;
                        case 0x01: Batch(data, w); break;
                        case 0x03: Rpc(data, w); break;
                        case 0x0E: Tran(data, w); break;
                        case 0x06: w.Done(0xFD, W.Attn, 0); break;
                        default: throw new NotSupportedException("TDS message type " + type + " is not supported");
                    }
                }
                catch (Exception e) when (e is not IOException)
                {
                    Console.Error.WriteLine(e);
                    w = new W();
                    w.Error(50000, e.Message, 1);
                    w.Done(0xFD, W.Err, 0);
                }
                Send(w.Final());
            }
        }
        catch (IOException) { }
        catch (Exception e) { Console.Error.WriteLine(e); }
        finally
        {
            try { if (tranId != 0) Db.Run(conn, "ROLLBACK"); } catch { }
            conn?.Dispose();
            tcp.Close();
        }
    }

    byte[] ReadExact(int n)
    {
        var b = new byte[n];
        for (int o = 0; o < n;)
        {
            int r = ns.Read(b, o, n - o);
            if (r <= 0) return null;
            o += r;
        }
        return b;
    }

    byte[] Read(out int type, out int status)
    {
        type = status = -1;
        var ms = new MemoryStream();
        while (true)
        {
            var h = ReadExact(8);
            if (h == null) return null;
            var body = ReadExact(((h[2] << 8) | h[3]) - 8);
            if (body == null) return null;
            if (type < 0) { type = h[0]; status = h[1]; }
            ms.Write(body, 0, body.Length);
            if ((h[1] & 1) != 0) return ms.ToArray();
        }
    }

    void Send(byte[] p)
    {
        int max = packetSize - 8, off = 0;
        var o = new MemoryStream();
        do
        {
            int n = Math.Min(max, p.Length - off);
            bool last = off + n >= p.Length;
            o.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)((n + 8) & 0xFF), (byte)(spid >> 8), (byte)spid, ++packetId, 0 });
            o.Write(p, off, n);
            off += n;
        } while (off < p.Length);
        o.WriteTo(ns);
        ns.Flush();
    }

    void PreLogin(W w)
    {
        // VERSION, ENCRYPTION (2 = not supported), INSTOPT, THREADID, MARS
        int[] len = { 6, 1, 1, 0, 1 };
        int off = 5 * 5 + 1;
        for (int i = 0; i < 5; i++) { w.B(i); w.B(off >> 8); w.B(off); w.B(0); w.B(len[i]); off += len[i]; }
        w.B(0xFF);
        w.Bytes(new byte[] { 11, 0, 0x0B, 0xB8, 0, 0 });
        w.B(2); w.B(0); w.B(0);
    }

    bool Login(byte[] d, W w)
    {
        // Any user name and password are accepted: only the packet size and database name are read
        // from LOGIN7, whereas SQL Server authenticates the login.
        packetSize = Math.Max(512, Math.Min(32767, BitConverter.ToInt32(d, 8)));
        int dbOff = BitConverter.ToUInt16(d, 68), dbLen = BitConverter.ToUInt16(d, 70);
        database = dbLen > 0 ? Encoding.Unicode.GetString(d, dbOff, dbLen * 2) : "master";
        try { conn = Db.Open(database); }
        catch (Exception e)
        {
            w.Error(4060, "Cannot open database \"" + database + "\" requested by the login. The login failed. (" + e.Message + ")", 1);
            w.Done(0xFD, W.Err, 0);
            return false;
        }
        w.Env(1, W.BV(database), W.BV("master"));
        w.Env(7, W.BB(Collation), new byte[] { 0 });
        w.Env(2, W.BV("us_english"), W.BV(""));
        const string prog = "Microsoft SQL Server";
        w.B(0xAD); w.U16(1 + 4 + 1 + prog.Length * 2 + 4);
        w.B(1); w.Bytes(new byte[] { 0x74, 0, 0, 4 }); w.BVar(prog); w.Bytes(new byte[] { 11, 0, 0x0B, 0xB8 });
        w.Env(4, W.BV(packetSize.ToString()), W.BV("4096"));
        w.Done(0xFD, 0, 0);
        return true;
    }

    void Reset(W w, bool rollback)
    {
        if (rollback && tranId != 0) { try { Db.Run(conn, "ROLLBACK"); } catch { } tranId = 0; }
        nocount = false;
        w.Env(18, new byte[] { 0 }, new byte[] { 0 });
    }

    static int SkipHeaders(byte[] d) => BitConverter.ToInt32(d, 0);

    void Batch(byte[] d, W w)
    {
        int p = SkipHeaders(d);
        Exec(Encoding.Unicode.GetString(d, p, d.Length - p), new Dictionary<string, Prm>(), false, w);
    }

    void Tran(byte[] d, W w)
    {
        int p = SkipHeaders(d), req = BitConverter.ToUInt16(d, p);
        try
        {
            if (req == 5)
            {
                // BEGIN IMMEDIATE takes SQLite's single write lock, so while one session holds a
                // transaction, other sessions' writes wait up to the 30-second busy timeout and
                // then fail. SQL Server locks rows instead.
                if (tranId == 0) Db.Run(conn, "BEGIN IMMEDIATE");
                tranId = ++tranSeq + ((long)spid << 32);
                w.Env(8, W.BB(BitConverter.GetBytes(tranId)), new byte[] { 0 });
            }
            else if (req == 7 || req == 8)
            {
                if (tranId != 0) Db.Run(conn, req == 7 ? "COMMIT" : "ROLLBACK");
                w.Env(req == 7 ? 9 : 10, new byte[] { 0 }, W.BB(BitConverter.GetBytes(tranId)));
                tranId = 0;
            }
            // Any transaction-manager request other than begin, commit or rollback reaches here
            // having changed nothing, and still gets a plain DONE.
            w.Done(0xFD, 0, 0);
        }
        catch (SqliteException e)
        {
            w.Error(3902, e.Message, 1);
            w.Done(0xFD, W.Err, 0);
        }
    }

    public class Prm { public object V; public char Cat; }

    void Rpc(byte[] d, W w)
    {
        int p = SkipHeaders(d);
        int nl = BitConverter.ToUInt16(d, p); p += 2;
        string proc;
        if (nl == 0xFFFF) { proc = BitConverter.ToUInt16(d, p) == 10 ? "sp_executesql" : "proc " + BitConverter.ToUInt16(d, p); p += 2; }
        else { proc = Encoding.Unicode.GetString(d, p, nl * 2); p += nl * 2; }
        p += 2; // option flags
        var vals = new List<KeyValuePair<string, Prm>>();
        while (p < d.Length && d[p] != 0x80 && d[p] != 0xFF)
        {
            int n = d[p++];
            string name = Encoding.Unicode.GetString(d, p, n * 2); p += n * 2;
            p++; // status
            vals.Add(new KeyValuePair<string, Prm>(name.ToLowerInvariant(), ReadValue(d, ref p)));
        }
        // Only sp_executesql runs. Any other procedure name gets error 2812, where SQL Server
        // would execute the procedure.
        if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || vals.Count == 0)
        {
            w.Error(2812, "Could not find stored procedure '" + proc + "'.", 1);
            w.Done(0xFE, W.Err, 0);
            return;
        }
        var prms = new Dictionary<string, Prm>();
        foreach (var kv in vals.Skip(2)) prms[kv.Key] = kv.Value;
        Exec((string)vals[0].Value.V, prms, true, w);
    }

    // TYPE_INFO and value of one RPC parameter.
    static Prm ReadValue(byte[] d, ref int p)
    {
        int t = d[p++];
        var r = new Prm { Cat = '?' };
        switch (t)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: case 0x6A: case 0x6C:
                {
                    p++; // max length
                    int prec = 0, scale = 0;
                    if (t == 0x6A || t == 0x6C) { prec = d[p++]; scale = d[p++]; }
                    int len = d[p++];
                    if (len > 0) r.V = Fixed(t, d, p, len, scale);
                    p += len;
                    r.Cat = t == 0x6F ? 'd' : t == 0x24 ? 's' : 'n';
                    break;
                }
            case 0x28: // date
                {
                    int len = d[p++];
                    if (len == 3) r.V = new DateTime(1, 1, 1).AddDays(d[p] | d[p + 1] << 8 | d[p + 2] << 16).ToString(Db.DateFormat);
                    p += len; r.Cat = 'd';
                    break;
                }
            case 0x2A: // datetime2
                {
                    int scale = d[p++], len = d[p++];
                    if (len > 0)
                    {
                        long ticks = 0;
                        for (int i = len - 4; i >= 0; i--) ticks = ticks << 8 | d[p + i];
                        for (int i = scale; i < 7; i++) ticks *= 10;
                        int days = d[p + len - 3] | d[p + len - 2] << 8 | d[p + len - 1] << 16;
                        r.V = new DateTime(1, 1, 1).AddDays(days).AddTicks(ticks).ToString(Db.DateFormat);
                    }
                    p += len; r.Cat = 'd';
                    break;
                }
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                {
                    int max = BitConverter.ToUInt16(d, p); p += 2;
                    bool text = t != 0xA5 && t != 0xAD, uni = t == 0xE7 || t == 0xEF;
                    byte[] coll = null;
                    if (text) { coll = d.Skip(p).Take(5).ToArray(); p += 5; }
                    byte[] raw;
                    if (max == 0xFFFF) raw = Plp(d, ref p);
                    else
                    {
                        int len = BitConverter.ToUInt16(d, p); p += 2;
                        raw = len == 0xFFFF ? null : d.Skip(p).Take(len).ToArray();
                        if (raw != null) p += len;
                    }
                    r.V = raw == null ? null : !text ? raw : uni ? Encoding.Unicode.GetString(raw) : Encode(coll).GetString(raw);
                    r.Cat = text ? 's' : '?';
                    break;
                }
            case 0x63: case 0x23: case 0x22: // ntext, text, image
                {
                    p += 4;
                    byte[] coll = null;
                    if (t != 0x22) { coll = d.Skip(p).Take(5).ToArray(); p += 5; }
                    uint len = BitConverter.ToUInt32(d, p); p += 4;
                    if (len != 0xFFFFFFFF)
                    {
                        var raw = d.Skip(p).Take((int)len).ToArray(); p += (int)len;
                        r.V = t == 0x22 ? raw : t == 0x63 ? Encoding.Unicode.GetString(raw) : Encode(coll).GetString(raw);
                    }
                    r.Cat = t == 0x22 ? '?' : 's';
                    break;
                }
            case 0x38: case 0x7F: case 0x34: case 0x30: case 0x32: case 0x3E: case 0x3B: case 0x3D: case 0x3C: case 0x7A: case 0x3A:
                {
                    int len = t switch { 0x38 => 4, 0x7F => 8, 0x34 => 2, 0x30 => 1, 0x32 => 1, 0x3E => 8, 0x3B => 4, 0x3D => 8, 0x3C => 8, 0x7A => 4, _ => 4 };
                    int nt = t switch { 0x38 or 0x7F or 0x34 or 0x30 => 0x26, 0x32 => 0x68, 0x3E or 0x3B => 0x6D, 0x3C or 0x7A => 0x6E, _ => 0x6F };
                    r.V = Fixed(nt, d, p, len, 0); p += len;
                    r.Cat = nt == 0x6F ? 'd' : 'n';
                    break;
                }
            default:
                throw new NotSupportedException("parameter type 0x" + t.ToString("X2"));
        }
        r.V ??= DBNull.Value;
        return r;
    }

    static Encoding Encode(byte[] coll)
    {
        int lcid = coll == null ? 0 : coll[0] | coll[1] << 8 | (coll[2] & 0x0F) << 16;
        try { return Encoding.GetEncoding(lcid == 0 ? 936 : new System.Globalization.CultureInfo(lcid).TextInfo.ANSICodePage); }
        catch { return Encoding.GetEncoding(936); }
    }

    static byte[] Plp(byte[] d, ref int p)
    {
        ulong total = BitConverter.ToUInt64(d, p); p += 8;
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        while (true)
        {
            int n = BitConverter.ToInt32(d, p); p += 4;
            if (n == 0) return ms.ToArray();
            ms.Write(d, p, n); p += n;
        }
    }

    static object Fixed(int t, byte[] d, int p, int len, int scale)
    {
        switch (t)
        {
            case 0x26: return len == 1 ? d[p] : len == 2 ? BitConverter.ToInt16(d, p) : len == 4 ? BitConverter.ToInt32(d, p) : BitConverter.ToInt64(d, p);
            case 0x68: return d[p] != 0 ? 1L : 0L;
            case 0x6D: return len == 4 ? BitConverter.ToSingle(d, p) : BitConverter.ToDouble(d, p);
            case 0x6E: return len == 4 ? BitConverter.ToInt32(d, p) / 10000.0 : ((long)BitConverter.ToInt32(d, p) << 32 | BitConverter.ToUInt32(d, p + 4)) / 10000.0;
            case 0x24: return new Guid(d.Skip(p).Take(16).ToArray()).ToString().ToUpperInvariant();
            // Decimal and numeric parameters become double, so digits beyond a double's precision
            // are lost, unlike SQL Server's exact decimals.
            case 0x6A: case 0x6C:
                {
                    var mag = new System.Numerics.BigInteger(d.Skip(p + 1).Take(len - 1).Concat(new byte[] { 0 }).ToArray());
                    double v = (double)mag / Math.Pow(10, scale);
                    return d[p] == 1 ? v : -v;
                }
            default: // datetime / smalldatetime
                if (len == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d, p)).AddMinutes(BitConverter.ToUInt16(d, p + 2)).ToString(Db.DateFormat);
                return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, p)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, p + 4) * 10 / 3.0)).ToString(Db.DateFormat);
        }
    }

    // Runs a batch (or the text of sp_executesql) statement by statement.
    void Exec(string sql, Dictionary<string, Prm> prms, bool rpc, W w)
    {
        int done = rpc ? 0xFF : 0xFD;
        bool failed = false;
        List<List<Tok>> stmts;
        try { stmts = Tsql.Split(Tsql.Lex(sql)); }
        catch (Exception e) { stmts = new List<List<Tok>>(); failed = true; w.Error(102, "Incorrect syntax: " + e.Message, 1); w.Done(done, W.Err, 0); }
        foreach (var st in stmts)
        {
            string lite = null;
            try
            {
                var tr = new Tsql(Db.Types(database), prms);
                lite = tr.Translate(st);
                if (tr.NoCount != null) nocount = tr.NoCount.Value;
                if (lite == null) { w.Done(done, W.More, 0); continue; }
                using var cmd = conn.CreateCommand();
                cmd.CommandText = lite;
                foreach (var kv in prms) cmd.Parameters.AddWithValue(kv.Key, kv.Value.V);
                running = true;
                using (var r = cmd.ExecuteReader())
                {
                    if (r.FieldCount > 0)
                    {
                        long n = Results.Write(r, w, Db.Types(database));
                        w.Done(done, W.More | (nocount ? 0 : W.Count), n);
                    }
                    else w.Done(done, W.More | (nocount || !tr.Dml ? 0 : W.Count), Math.Max(0, r.RecordsAffected));
                }
                running = false;
                if (tr.DdlTable != null) Db.AfterDdl(conn, database, tr.DdlTable);
            }
            catch (Exception e)
            {
                running = false;
                Console.Error.WriteLine("error: " + e.Message + "\n  T-SQL: " + Tsql.Emit(st).Trim() + "\n  SQLite: " + lite);
                w.Error(Number(e.Message), e.Message, 1);
                w.Done(done, W.Err | W.More, 0);
                failed = true;
                // A failed statement skips the rest of the batch, whereas SQL Server carries on
                // after statement-level errors such as a constraint violation.
                break;
            }
        }
        if (rpc)
        {
            w.B(0x79); w.U32(failed ? -6 : 0);
            w.Done(0xFE, failed ? W.Err : 0, 0);
        }
        else if (stmts.Count == 0 && !failed) w.Done(0xFD, 0, 0);
    }

    static int Number(string m) =>
        m.Contains("no such table") ? 208 : m.Contains("no such column") ? 207 : m.Contains("syntax error") ? 102 :
        m.Contains("UNIQUE constraint") ? 2627 : m.Contains("NOT NULL constraint") ? 515 : 50000;
}
