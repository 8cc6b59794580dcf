// Stand-in for SQL Server (which cannot run here): one TDS connection, whose every request is handed on to MariaDB.
using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Net.Sockets;
using System.Text;
using System.Threading.Channels;
using MySqlConnector;

namespace SqlServerStandIn;

sealed class Session
{
    const byte DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;
    const int ST_MORE = 0x01, ST_ERROR = 0x02, ST_COUNT = 0x10, ST_ATTN = 0x20;
    const int CMD_SELECT = 0xC1, CMD_INSERT = 0xC3;

    sealed record ProcParam(string Name, string Mode, string Type);
    static readonly ConcurrentDictionary<string, (DateTime At, List<ProcParam> Ps)> procCache = new();

    readonly TcpClient client;
    readonly NetworkStream ns;
    readonly ushort spid;
    int packetSize = 4096;
    uint tdsVersion = 0x74000004;
    string loginDb = "", curDb = "";
    MySqlConnection my;
    volatile CancellationTokenSource running;

    public Session(TcpClient c, ushort spid) { client = c; ns = c.GetStream(); this.spid = spid; }

    void Log(string s) { if (Program.Log) Console.Error.WriteLine($"[{spid}] {s}"); }

    // ---------------- packets ----------------
    async Task<(byte Type, byte Status, byte[] Data)?> ReadMessageAsync()
    {
        var hdr = new byte[8];
        var data = new MemoryStream();
        byte type = 0, status = 0; bool first = true;
        while (true)
        {
            if (!await ReadExactAsync(hdr, 8)) return null;
            int len = hdr[2] << 8 | hdr[3];
            if (len < 8) return null;
            var body = new byte[len - 8];
            if (!await ReadExactAsync(body, body.Length)) return null;
            if (first) { type = hdr[0]; status = hdr[1]; first = false; }
            data.Write(body);
            if ((hdr[1] & 0x01) != 0) break;
        }
        return (type, status, data.ToArray());
    }

    async Task<bool> ReadExactAsync(byte[] b, int n)
    {
        int got = 0;
        while (got < n)
        {
            int r = await ns.ReadAsync(b.AsMemory(got, n - got));
            if (r == 0) return false;
            got += r;
        }
        return true;
    }

    async Task SendAsync(byte type, TdsBuf o)
    {
        var payload = o.Ms.ToArray();
        int max = packetSize - 8, off = 0; byte id = 1;
        var outb = new MemoryStream(payload.Length + (payload.Length / max + 1) * 8);
        do
        {
            int n = Math.Min(max, payload.Length - off);
            bool last = off + n >= payload.Length;
            outb.WriteByte(type); outb.WriteByte((byte)(last ? 1 : 0));
            outb.WriteByte((byte)((n + 8) >> 8)); outb.WriteByte((byte)(n + 8));
            outb.WriteByte((byte)(spid >> 8)); outb.WriteByte((byte)spid);
            outb.WriteByte(id++); outb.WriteByte(0);
            outb.Write(payload, off, n);
            off += n;
        } while (off < payload.Length);
        await ns.WriteAsync(outb.GetBuffer().AsMemory(0, (int)outb.Length));
        await ns.FlushAsync();
    }

    // ---------------- main loop ----------------
    public async Task RunAsync()
    {
        try
        {
            var m = await ReadMessageAsync();
            if (m == null) return;
            if (m.Value.Type == 0x12) { await SendAsync(4, Prelogin()); m = await ReadMessageAsync(); if (m == null) return; }
            if (m.Value.Type != 0x10) { Log($"expected LOGIN7, got packet type {m.Value.Type}"); return; }
            if (!await LoginAsync(m.Value.Data)) return;
            // a reader task queues the requests, so that an attention (cancel) can stop the running query at once
            var queue = Channel.CreateUnbounded<(byte Type, byte Status, byte[] Data)>();
            _ = Task.Run(async () =>
            {
                try
                {
                    while (await ReadMessageAsync() is { } msg)
                    {
                        if (msg.Type == 6) running?.Cancel();
                        await queue.Writer.WriteAsync(msg);
                    }
                }
                catch (Exception) { }
                running?.Cancel(); // the client went away (Mono's SqlClient drops the connection on a timeout)
                queue.Writer.TryComplete();
            });
            await foreach (var msg in queue.Reader.ReadAllAsync())
            {
                var (type, status, data) = msg;
                var o = new TdsBuf();
                if (type == 6) { Tds.Done(o, DONE, ST_ATTN, 0, 0); await SendAsync(4, o); continue; }
                running = new CancellationTokenSource();
                try
                {
                    if ((status & 0x18) != 0) await ResetAsync(o, (status & 0x08) != 0 && (status & 0x10) == 0);
                    switch (type)
                    {
                        case 1: await BatchAsync(data, o); break;
                        case 3: await RpcAsync(data, o); break;
                        case 14: await TransactionAsync(data, o); break;
                        // Bulk load and every other message type get error 50000 here, where SQL
                        // Server would process a bulk load request.
                        default:
                            Tds.Error(o, 50000, $"packet type {type} is not supported by the SQL Server stand-in");
                            Tds.Done(o, DONE, ST_ERROR, 0, 0); break;
                    }
                }
                catch (OperationCanceledException) { Log("cancelled"); }
                catch (Exception ex) when (ex is not IOException)
                {
                    Log("internal error: " + ex);
                    Tds.Error(o, 50000, ex.Message);
                    Tds.Done(o, DONE, ST_ERROR, 0, 0);
                }
                running = null;
                await SendAsync(4, o);
            }
        }
        finally
        {
            if (my != null) await my.DisposeAsync();
        }
    }

    TdsBuf Prelogin()
    {
        // VERSION 15.0.2000, ENCRYPTION = NOT_SUP, INSTOPT = "", THREADID (empty), MARS = off
        var opts = new (byte Token, byte[] Data)[]
        {
            (0, new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (3, Array.Empty<byte>()), (4, new byte[] { 0 }),
        };
        var o = new TdsBuf();
        int off = opts.Length * 5 + 1;
        foreach (var (tok, d) in opts) { o.B(tok); o.B((byte)(off >> 8)); o.B((byte)off); o.B((byte)(d.Length >> 8)); o.B((byte)d.Length); off += d.Length; }
        o.B(0xFF);
        foreach (var (_, d) in opts) o.Bytes(d);
        return o;
    }

    /// <summary>
    /// Accepts every login: the user name is only logged and no password is checked, unlike SQL
    /// Server, which authenticates the login. A login fails only when the MariaDB connection for
    /// the requested database cannot be opened.
    /// </summary>
    async Task<bool> LoginAsync(byte[] d)
    {
        var r = new TdsIn(d);
        r.P = 4; uint ver = r.U32(); int psize = r.I32();
        string Field(int at) { r.P = at; int ib = r.U16(); int cch = r.U16(); return cch == 0 ? "" : Encoding.Unicode.GetString(d, ib, cch * 2); }
        string user = Field(40), app = Field(48), db = Field(68);
        tdsVersion = ver switch { 0x72090002 or 0x730A0003 or 0x730B0003 or 0x74000004 => ver, _ => ver >= 0x74000004u ? 0x74000004u : 0x72090002u };
        if (psize >= 512 && psize <= 32767) packetSize = psize;
        loginDb = curDb = db.ToLowerInvariant();
        Log($"login user={user} app={app} db={db} tds=0x{ver:X8} packet={psize}");
        var o = new TdsBuf();
        try { await OpenMySqlAsync(); }
        catch (Exception ex)
        {
            Tds.Error(o, ex is MySqlException me ? me.Number : 4060, "Cannot open database \"" + db + "\" requested by the login. " + ex.Message, 14);
            Tds.Done(o, DONE, ST_ERROR, 0, 0);
            await SendAsync(4, o);
            return false;
        }
        if (db.Length > 0) Tds.EnvString(o, 1, db, "master");
        Tds.EnvBytes(o, 7, Tds.Collation, Array.Empty<byte>());
        Tds.EnvString(o, 2, "us_english", "");
        const string prog = "Microsoft SQL Server";
        o.B(0xAD); o.U16(1 + 4 + 1 + prog.Length * 2 + 4); o.B(1);
        o.B((byte)(tdsVersion >> 24)); o.B((byte)(tdsVersion >> 16)); o.B((byte)(tdsVersion >> 8)); o.B((byte)tdsVersion);
        o.BVarChar(prog); o.B(15); o.B(0); o.B(0x07); o.B(0xD0);
        Tds.EnvString(o, 4, packetSize.ToString(), "4096");
        Tds.Done(o, DONE, 0, 0, 0);
        await SendAsync(4, o);
        return true;
    }

    async Task OpenMySqlAsync()
    {
        if (my != null) { try { await my.DisposeAsync(); } catch { } }
        var csb = new MySqlConnectionStringBuilder(Program.MySqlBase)
        {
            Database = loginDb, AllowUserVariables = true, GuidFormat = MySqlGuidFormat.None, ConvertZeroDateTime = true,
        };
        my = new MySqlConnection(csb.ConnectionString);
        await my.OpenAsync();
        curDb = loginDb;
    }

    async Task EnsureOpenAsync()
    {
        if (my == null || my.State != ConnectionState.Open) await OpenMySqlAsync();
    }

    async Task ResetAsync(TdsBuf o, bool rollback)
    {
        await EnsureOpenAsync();
        // A reset here only rolls back and returns to the login database. SQL Server's reset also
        // clears session state such as temporary tables and SET options, which the MariaDB
        // connection keeps.
        var sql = (rollback ? "ROLLBACK;" : "") + (loginDb.Length > 0 ? "USE `" + loginDb.Replace("`", "``") + "`;" : "");
        if (sql.Length > 0) { using var cmd = new MySqlCommand(sql, my); await cmd.ExecuteNonQueryAsync(); }
        curDb = loginDb;
        Tds.EnvBytes(o, 18, Array.Empty<byte>(), Array.Empty<byte>());
    }

    int SkipAllHeaders(byte[] d)
    {
        if (tdsVersion < 0x72000000 || d.Length < 4) return 0;
        int total = BitConverter.ToInt32(d, 0);
        return total >= 4 && total <= d.Length ? total : 0;
    }

    // ---------------- requests ----------------
    async Task BatchAsync(byte[] d, TdsBuf o)
    {
        int p = SkipAllHeaders(d);
        string sql = Encoding.Unicode.GetString(d, p, d.Length - p);
        await ExecuteAsync(o, sql, new List<(string, object)>(), false, null);
    }

    async Task RpcAsync(byte[] d, TdsBuf o)
    {
        var r = new TdsIn(d, SkipAllHeaders(d));
        while (!r.End)
        {
            int nameLen = r.U16();
            string proc = nameLen == 0xFFFF ? ProcIdName(r.U16()) : r.Ucs2(nameLen);
            r.U16(); // option flags
            var args = new List<(string Name, byte Status, object Value)>();
            while (!r.End && r.D[r.P] != 0x80 && r.D[r.P] != 0xFF && r.D[r.P] != 0xFE)
            {
                string name = r.BVarChar(); byte st = r.B();
                args.Add((name, st, r.ReadTypedValue()));
            }
            bool more = !r.End;
            if (more) r.B();
            string bare = proc.Replace("[", "").Replace("]", "");
            string shortName = bare.Contains('.') ? bare.Substring(bare.LastIndexOf('.') + 1) : bare;
            // Only sp_executesql and sp_reset_connection are handled specially. Every other name,
            // including sp_prepare, sp_execute and the other numbered system procedures, is sent
            // to MariaDB as a CALL, where SQL Server would run its own system procedure.
            if (shortName.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                string stmt = args.Count > 0 ? args[0].Value as string ?? "" : "";
                var ps = new List<(string, object)>();
                for (int i = 2; i < args.Count; i++) ps.Add((args[i].Name, args[i].Value));
                await ExecuteAsync(o, stmt, ps, true, null);
            }
            else if (shortName.Equals("sp_reset_connection", StringComparison.OrdinalIgnoreCase))
            {
                await ResetAsync(o, true);
                o.B(0x79); o.I32(0);
            }
            else await CallProcAsync(o, bare, args);
            Tds.Done(o, DONEPROC, more ? ST_MORE : 0, 0xE0, 0);
        }
    }

    static string ProcIdName(int id) => id switch
    {
        10 => "sp_executesql", 1 => "sp_cursor", 11 => "sp_prepexec", 12 => "sp_prepexecrpc", 13 => "sp_prepare", 14 => "sp_execute", 15 => "sp_unprepare",
        _ => "sp_procid_" + id,
    };

    async Task CallProcAsync(TdsBuf o, string name, List<(string Name, byte Status, object Value)> args)
    {
        var parts = name.Split('.');
        string proc = parts[^1];
        // A schema other than dbo is taken as the MariaDB database, and so is the first part of a
        // three-part name whose schema is dbo. SQL Server would instead read a two-part name as
        // schema and procedure in the current database.
        string db = parts.Length >= 2 && !parts[^2].Equals("dbo", StringComparison.OrdinalIgnoreCase) && parts[^2].Length > 0 ? parts[^2]
                  : parts.Length >= 3 && parts[^3].Length > 0 ? parts[^3] : curDb;
        db = db.ToLowerInvariant();
        await EnsureOpenAsync();
        List<ProcParam> pps;
        try { pps = await ProcParamsAsync(db, proc); }
        catch (MySqlException ex) { SendMySqlError(o, ex, proc, true); return; }

        var sent = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < args.Count; i++)
        {
            if ((args[i].Status & 0x02) != 0) continue; // default value requested
            string n = args[i].Name.TrimStart('@');
            if (n.Length == 0 && i < pps.Count) n = pps[i].Name; // positional
            sent[n] = args[i].Value;
        }
        var ps = new List<(string, object)>();
        var pre = new StringBuilder();
        var call = new StringBuilder("CALL " + Q(db) + "." + Q(proc) + "(");
        for (int i = 0; i < pps.Count; i++)
        {
            if (i > 0) call.Append(", ");
            bool has = sent.TryGetValue(pps[i].Name, out var v);
            if (has) ps.Add(("@__p" + i, v is string s ? TSql.ToColumnType(s, pps[i].Type) : v)); // converted to the parameter's type as SQL Server does
            // A parameter the caller did not send, or asked to default, is passed as NULL. SQL
            // Server would use the procedure's declared default, or fail with an error for a
            // parameter that has none.
            if (pps[i].Mode == "IN") call.Append(has ? "@__p" + i : "NULL");
            else { pre.Append($"SET @__o{i} = {(has ? "@__p" + i : "NULL")}; "); call.Append("@__o" + i); }
        }
        call.Append(')');
        if (!await ExecuteAsync(o, pre + call.ToString(), ps, true, proc, rewrite: false)) return;
        // Output parameters the caller asked for come back as RETURNVALUE tokens.
        var outs = new List<(int Ordinal, string Name, int Index)>();
        for (int a = 0; a < args.Count; a++)
        {
            if ((args[a].Status & 0x01) == 0) continue;
            int k = pps.FindIndex(pp => pp.Mode != "IN" && pp.Name.Equals(args[a].Name.TrimStart('@'), StringComparison.OrdinalIgnoreCase));
            if (k >= 0) outs.Add((a, args[a].Name, k));
        }
        if (outs.Count == 0) return;
        using var sel = new MySqlCommand("SELECT " + string.Join(", ", outs.Select(x => "@__o" + x.Index)), my);
        using var rd = await sel.ExecuteReaderAsync();
        await rd.ReadAsync();
        for (int j = 0; j < outs.Count; j++)
        {
            object v = rd.IsDBNull(j) ? DBNull.Value : rd.GetValue(j);
            var c = new Col { Name = outs[j].Name };
            if (v is long l) { c.Kind = l >= int.MinValue && l <= int.MaxValue ? K.Int : K.BigInt; }
            else if (v is int || v is short || v is sbyte || v is byte) c.Kind = K.Int;
            else if (v is ulong u) { c.Kind = K.BigInt; v = (long)u; }
            else if (v is decimal d) { c.Kind = K.Decimal; c.Scale = (byte)Math.Min(28, (decimal.GetBits(d)[3] >> 16) & 0xFF); }
            else if (v is double || v is float) c.Kind = K.Float;
            else if (v is DateTime) c.Kind = K.DateTime;
            else if (v is bool) c.Kind = K.Bit;
            else if (v is byte[] b) c.Kind = b.Length > 8000 ? K.VarBinaryMax : K.VarBinary;
            else { if (v is not DBNull) v = Tds.AsString(v); c.Kind = v is string str && str.Length > 4000 ? K.NVarCharMax : K.NVarChar; }
            o.B(0xAC); o.U16(outs[j].Ordinal); o.BVarChar(outs[j].Name.StartsWith('@') ? outs[j].Name : "@" + outs[j].Name);
            o.B(0x01); o.U32(0); o.U16(0);
            Tds.WriteTypeInfo(o, c);
            Tds.WriteValue(o, c, v);
        }
    }

    async Task<List<ProcParam>> ProcParamsAsync(string db, string proc)
    {
        string key = db + "." + proc.ToLowerInvariant();
        if (procCache.TryGetValue(key, out var e) && (DateTime.UtcNow - e.At).TotalSeconds < 10) return e.Ps;
        var list = new List<ProcParam>();
        using (var cmd = new MySqlCommand("SELECT PARAMETER_NAME, PARAMETER_MODE, DATA_TYPE FROM information_schema.PARAMETERS " +
            "WHERE SPECIFIC_SCHEMA = @db AND SPECIFIC_NAME = @name AND ROUTINE_TYPE = 'PROCEDURE' AND ORDINAL_POSITION > 0 ORDER BY ORDINAL_POSITION", my))
        {
            cmd.Parameters.AddWithValue("@db", db);
            cmd.Parameters.AddWithValue("@name", proc);
            using var rd = await cmd.ExecuteReaderAsync();
            while (await rd.ReadAsync()) list.Add(new ProcParam(rd.GetString(0), rd.IsDBNull(1) ? "IN" : rd.GetString(1).ToUpperInvariant(), rd.GetString(2)));
        }
        procCache[key] = (DateTime.UtcNow, list);
        return list;
    }

    static string Q(string id) => "`" + id.Replace("`", "``") + "`";

    async Task TransactionAsync(byte[] d, TdsBuf o)
    {
        var r = new TdsIn(d, SkipAllHeaders(d));
        int req = r.U16();
        var desc = BitConverter.GetBytes((long)spid);
        await EnsureOpenAsync();
        // Only begin, commit and rollback are supported; savepoints and the other transaction
        // manager requests get error 50000. The transaction descriptor sent back is just the
        // connection number.
        string sql = req switch { 5 => "START TRANSACTION", 7 => "COMMIT", 8 => "ROLLBACK", _ => null };
        if (sql == null) { Tds.Error(o, 50000, $"transaction request {req} is not supported by the SQL Server stand-in"); Tds.Done(o, DONE, ST_ERROR, 0, 0); return; }
        try { using var cmd = new MySqlCommand(sql, my); await cmd.ExecuteNonQueryAsync(); }
        catch (MySqlException ex) { SendMySqlError(o, ex, "", false); return; }
        if (req == 5) Tds.EnvBytes(o, 8, desc, Array.Empty<byte>());
        else Tds.EnvBytes(o, (byte)(req == 7 ? 9 : 10), Array.Empty<byte>(), desc);
        Tds.Done(o, DONE, 0, 0, 0);
    }

    void SendMySqlError(TdsBuf o, MySqlException ex, string proc, bool inProc)
    {
        Log("MariaDB error " + ex.Number + ": " + ex.Message);
        // MariaDB error numbers are passed on as if they were SQL Server error numbers, with
        // severity 16, so a caller that tests for particular SQL Server error numbers will not
        // find them.
        Tds.Error(o, ex.Number == 0 ? 50000 : ex.Number, ex.Message, 16, proc ?? "");
        if (!inProc) Tds.Done(o, DONE, ST_ERROR, 0, 0);
        else Tds.Done(o, DONEINPROC, ST_MORE | ST_ERROR, 0, 0);
    }

    /// <summary>String parameters an UPDATE assigns to columns, converted to the columns' types as SQL Server does.</summary>
    async Task<List<(string Name, object Value)>> ToColumnTypesAsync(string text, List<(string Name, object Value)> ps)
    {
        var m = TSql.UpdateTarget.Match(text);
        if (!m.Success || !ps.Any(p => p.Value is string)) return ps;
        var types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        using (var q = new MySqlCommand("SELECT COLUMN_NAME, DATA_TYPE FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = @db AND LOWER(TABLE_NAME) = LOWER(@t)", my))
        {
            q.Parameters.AddWithValue("@db", m.Groups[1].Success ? m.Groups[1].Value : my.Database);
            q.Parameters.AddWithValue("@t", m.Groups[2].Value);
            using var rd = await q.ExecuteReaderAsync();
            while (await rd.ReadAsync()) types[rd.GetString(0)] = rd.GetString(1);
        }
        var column = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (System.Text.RegularExpressions.Match a in TSql.Assignment.Matches(text)) column[a.Groups[2].Value] = a.Groups[1].Value;
        return ps.Select(p => p.Value is string s && column.TryGetValue(p.Name.TrimStart('@'), out var c) && types.TryGetValue(c, out var t)
            ? (p.Name, TSql.ToColumnType(s, t)) : p).ToList();
    }

    /// <summary>Runs SQL on MariaDB and writes every result set; for RPCs (inProc) ends with RETURNSTATUS, the caller adds DONEPROC.</summary>
    /// <summary>Runs the SQL and sends its results; false where MariaDB refused it.</summary>
    async Task<bool> ExecuteAsync(TdsBuf o, string sql, List<(string Name, object Value)> ps, bool inProc, string proc, bool rewrite = true)
    {
        string text = rewrite ? TSql.Rewrite(sql) : sql;
        Log((inProc ? "rpc: " : "batch: ") + text.Trim() + (ps.Count > 0 ? "  -- " + string.Join(", ", ps.Select(p => p.Name + "=" + (p.Value is DBNull ? "NULL" : p.Value))) : ""));
        byte doneTok = inProc ? DONEINPROC : DONE;
        // a DONE is held back until we know whether anything follows it (then it gets the MORE flag)
        (int Status, int Cmd, long Rows)? pending = null;
        void Flush(bool more) { if (pending is { } p) Tds.Done(o, doneTok, p.Status | (more ? ST_MORE : 0), p.Cmd, p.Rows); pending = null; }

        if (string.IsNullOrWhiteSpace(text) || text.Trim() == ";")
        {
            if (inProc) { o.B(0x79); o.I32(0); } else Tds.Done(o, DONE, 0, 0, 0);
            return true;
        }
        bool failed = false;
        try
        {
            await EnsureOpenAsync();
            if (ps.Count > 0) ps = await ToColumnTypesAsync(text, ps);
            using var cmd = new MySqlCommand(text, my);
            foreach (var (n, v) in ps)
                cmd.Parameters.AddWithValue(n.StartsWith('@') ? n : "@" + n, v ?? DBNull.Value);
            using (var rd = await cmd.ExecuteReaderAsync(running?.Token ?? default))
            {
                int prevAffected = 0;
                do
                {
                    if (rd.FieldCount > 0)
                    {
                        var (cols, rows) = await ReadResultAsync(rd);
                        Flush(true);
                        Tds.ColMetadata(o, cols);
                        foreach (var row in rows)
                        {
                            o.B(0xD1);
                            for (int i = 0; i < cols.Count; i++) Tds.WriteValue(o, cols[i], row[i]);
                        }
                        pending = (ST_COUNT, CMD_SELECT, rows.Count);
                    }
                    else
                    {
                        int ra = Math.Max(rd.RecordsAffected, 0);
                        int delta = ra - prevAffected; prevAffected = ra;
                        if (delta > 0 || !inProc) { Flush(true); pending = (ST_COUNT, CMD_INSERT, Math.Max(delta, 0)); }
                    }
                } while (await rd.NextResultAsync(running?.Token ?? default));
                int total = Math.Max(rd.RecordsAffected, 0);
                if (total > prevAffected && pending is { Cmd: CMD_INSERT } pd) pending = (pd.Status, pd.Cmd, pd.Rows + total - prevAffected);
                else if (total > prevAffected) { Flush(true); pending = (ST_COUNT, CMD_INSERT, total - prevAffected); }
            }
            var used = TSql.UsedDatabase(text);
            if (!inProc && used != null)
            {
                string old = curDb; curDb = used.ToLowerInvariant();
                Flush(true); Tds.EnvString(o, 1, used, old);
            }
        }
        catch (Exception ex) when (ex is OperationCanceledException || (ex is MySqlException me && me.Number == 1317))
        {
            Log("query cancelled by the client");
            Flush(true);
            Tds.Error(o, 3617, "Operation cancelled by user.", 11);
            Tds.Done(o, doneTok, ST_ERROR | (inProc ? ST_MORE : 0), 0, 0);
            failed = true;
        }
        catch (MySqlException ex)
        {
            Flush(true);
            SendMySqlError(o, ex, proc, inProc);
            failed = true;
            if (proc != null) procCache.Clear();
        }
        if (inProc)
        {
            Flush(true);
            // The status is 0 on success and -6 on failure, never a value the procedure itself
            // returns, which is what SQL Server would report here.
            o.B(0x79); o.I32(failed ? -6 : 0); // RETURNSTATUS
        }
        else if (!failed)
        {
            if (pending == null) pending = (0, 0, 0);
            Flush(false);
        }
        return !failed;
    }

    /// <summary>Reads one MariaDB result set fully and chooses the TDS type of each column.</summary>
    async Task<(List<Col>, List<object[]>)> ReadResultAsync(MySqlDataReader rd)
    {
        int n = rd.FieldCount;
        var schema = rd.GetColumnSchema();
        var rows = new List<object[]>();
        while (await rd.ReadAsync(running?.Token ?? default))
        {
            var row = new object[n];
            for (int i = 0; i < n; i++)
            {
                try { row[i] = rd.IsDBNull(i) ? DBNull.Value : rd.GetValue(i); }
                catch (InvalidCastException) { row[i] = DBNull.Value; } // e.g. a zero date
            }
            rows.Add(row);
        }
        var cols = new List<Col>(n);
        for (int i = 0; i < n; i++)
        {
            var dc = schema[i];
            var c = new Col { Name = rd.GetName(i) };
            Type t = rd.GetFieldType(i);
            bool computed = string.IsNullOrEmpty(dc.BaseTableName);
            bool FitsInt() => rows.All(r => r[i] is DBNull || (r[i] is long l && l >= int.MinValue && l <= int.MaxValue)
                                             || (r[i] is decimal d && d == Math.Truncate(d) && d >= int.MinValue && d <= int.MaxValue));
            if (t == typeof(bool)) c.Kind = K.Bit;
            else if (t == typeof(sbyte) || t == typeof(byte)) c.Kind = K.TinyInt;
            else if (t == typeof(short)) c.Kind = K.SmallInt;
            else if (t == typeof(ushort) || t == typeof(int)) c.Kind = K.Int;
            else if (t == typeof(uint)) c.Kind = K.BigInt;
            else if (t == typeof(long)) c.Kind = computed && FitsInt() ? K.Int : K.BigInt;
            else if (t == typeof(ulong))
            {
                if (dc.DataTypeName?.StartsWith("BIT", StringComparison.OrdinalIgnoreCase) == true && dc.ColumnSize == 1) c.Kind = K.Bit;
                else if (rows.All(r => r[i] is DBNull || (ulong)r[i] <= long.MaxValue)) c.Kind = K.BigInt;
                else { c.Kind = K.Decimal; c.Prec = 20; c.Scale = 0; }
            }
            else if (t == typeof(float)) c.Kind = K.Real;
            else if (t == typeof(double)) c.Kind = K.Float;
            else if (t == typeof(decimal))
            {
                int scale = Math.Clamp(dc.NumericScale ?? 0, 0, 28);
                if (computed && scale == 0 && rows.Count > 0 && FitsInt()) c.Kind = K.Int;
                else
                {
                    c.Kind = K.Decimal; c.Scale = (byte)scale;
                    int prec = Math.Clamp(dc.NumericPrecision ?? 18, 1, 38);
                    foreach (var r in rows)
                        if (r[i] is decimal d) prec = Math.Max(prec, System.Numerics.BigInteger.Abs(Tds.Mantissa(d, scale)).ToString().Length);
                    c.Prec = (byte)Math.Clamp(Math.Max(prec, scale), 1, 38);
                }
            }
            else if (t == typeof(DateTime) || t == typeof(DateTimeOffset) || t == typeof(DateOnly)) c.Kind = K.DateTime;
            else if (t == typeof(TimeSpan) && tdsVersion >= 0x73000000) c.Kind = K.Time;
            else if (t == typeof(byte[]))
                c.Kind = rows.Any(r => r[i] is byte[] b && b.Length > 8000) ? K.VarBinaryMax : K.VarBinary;
            else if (t == typeof(Guid)) c.Kind = K.Guid;
            else
            {
                if (t != typeof(string))
                    foreach (var r in rows) if (r[i] is not DBNull) r[i] = Tds.AsString(r[i]);
                c.Kind = rows.Any(r => r[i] is string s && s.Length > 4000) ? K.NVarCharMax : K.NVarChar;
            }
            cols.Add(c);
        }
        return (cols, rows);
    }
}
