// Stand-in for SQL Server (which cannot run here): the few T-SQL rewrites needed before statement text is handed on to MariaDB.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

static class TSql
{
    static readonly Regex SetOption = new Regex(
        @"\GSET\s+(NOCOUNT|FMTONLY|NO_BROWSETABLE|ANSI_NULLS|ANSI_WARNINGS|ANSI_PADDING|ANSI_NULL_DFLT_ON|ANSI_DEFAULTS|QUOTED_IDENTIFIER|ARITHABORT|CONCAT_NULL_YIELDS_NULL|XACT_ABORT|IMPLICIT_TRANSACTIONS|TEXTSIZE|DATEFORMAT|DATEFIRST|LANGUAGE|LOCK_TIMEOUT|DEADLOCK_PRIORITY|NUMERIC_ROUNDABORT|CURSOR_CLOSE_ON_COMMIT|STATISTICS\s+\w+)\s+[\w-]+\s*;?",
        RegexOptions.IgnoreCase | RegexOptions.Compiled);
    static readonly Regex NoLock = new Regex(@"\G\s*\(\s*NOLOCK\s*\)", RegexOptions.IgnoreCase | RegexOptions.Compiled);
    static readonly Regex UseDb = new Regex(@"^\s*use\s+[`\[""]?([^`\]"";\s]+)", RegexOptions.IgnoreCase | RegexOptions.Compiled);

    /// <summary>The database named by a leading USE statement, if any.</summary>
    public static string UsedDatabase(string sql) { var m = UseDb.Match(sql); return m.Success ? m.Groups[1].Value : null; }

    /// <summary>
    /// Rewrites T-SQL text into MariaDB text: backslashes in '...' literals are doubled, [x] and "x" identifiers become `x`, ISNULL( becomes IFNULL(,
    /// dbo. qualifiers and WITH (NOLOCK) hints are dropped, @@ROWCOUNT becomes ROW_COUNT(), session SET options
    /// that MariaDB lacks are dropped. String literals and comments are left untouched.
    /// </summary>
    public static string Rewrite(string s)
    {
        var o = new StringBuilder(s.Length + 16);
        int i = 0, n = s.Length;
        while (i < n)
        {
            char c = s[i];
            if (c == '\'' || c == '`')
            {
                int j = i + 1;
                while (j < n) { if (s[j] == c) { if (j + 1 < n && s[j + 1] == c) { j += 2; continue; } break; } j++; }
                j = Math.Min(j + 1, n);
                // T-SQL has no backslash escapes in literals; MariaDB has
                o.Append(c == '\'' ? s.Substring(i, j - i).Replace("\\", "\\\\") : s.Substring(i, j - i)); i = j;
            }
            else if (c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : '"';
                var id = new StringBuilder();
                int j = i + 1;
                while (j < n) { if (s[j] == close) { if (j + 1 < n && s[j + 1] == close) { id.Append(close); j += 2; continue; } break; } id.Append(s[j]); j++; }
                i = Math.Min(j + 1, n);
                string name = id.ToString();
                if (name.Equals("dbo", StringComparison.OrdinalIgnoreCase) && i < n && s[i] == '.') { i++; continue; }
                o.Append('`').Append(name.Replace("`", "``")).Append('`');
            }
            else if (c == '-' && i + 1 < n && s[i + 1] == '-')
            {
                int j = s.IndexOf('\n', i); if (j < 0) j = n;
                o.Append(s, i, j - i); i = j;
            }
            else if (c == '/' && i + 1 < n && s[i + 1] == '*')
            {
                int j = s.IndexOf("*/", i + 2, StringComparison.Ordinal); j = j < 0 ? n : j + 2;
                o.Append(s, i, j - i); i = j;
            }
            else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#')
            {
                int j = i + 1;
                while (j < n && (char.IsLetterOrDigit(s[j]) || s[j] == '_' || s[j] == '@' || s[j] == '#' || s[j] == '$')) j++;
                string w = s.Substring(i, j - i);
                Match m;
                if (w.Equals("SET", StringComparison.OrdinalIgnoreCase) && (m = SetOption.Match(s, i)).Success) { i += m.Length; continue; }
                if (w.Equals("WITH", StringComparison.OrdinalIgnoreCase) && (m = NoLock.Match(s, j)).Success) { i = j + m.Length; continue; }
                if (w.Equals("dbo", StringComparison.OrdinalIgnoreCase) && j < n && s[j] == '.') { i = j + 1; continue; }
                if (w.Equals("@@ROWCOUNT", StringComparison.OrdinalIgnoreCase)) w = "ROW_COUNT()";
                else if (w.Equals("ISNULL", StringComparison.OrdinalIgnoreCase) && NextNonSpace(s, j) == '(') w = "IFNULL";
                o.Append(w); i = j;
            }
            else { o.Append(c); i++; }
        }
        return o.ToString();
    }

    /// <summary>The table of an UPDATE statement (schema, name) and its "column = @parameter" pairs.</summary>
    public static readonly Regex UpdateTarget = new Regex(@"^\s*UPDATE\s+(?:`?(\w+)`?\.)?`?(\w+)`?\s+SET\b", RegexOptions.IgnoreCase | RegexOptions.Compiled);
    public static readonly Regex Assignment = new Regex(@"`?(\w+)`?\s*=\s*@(\w+)", RegexOptions.Compiled);

    /// <summary>
    /// SQL Server's implicit conversion of a string to a column's (or procedure parameter's) type, where MariaDB refuses the string:
    /// '' is 0 for a number and 1900-01-01 for a date, 'True'/'False' a bit, dates are read month first, as us_english does (the invariant culture).
    /// </summary>
    public static object ToColumnType(string s, string dataType)
    {
        switch (dataType.ToLowerInvariant())
        {
            case "int": case "tinyint": case "smallint": case "mediumint": case "bigint": case "float": case "double":
                if (s.Trim().Length == 0) return 0;
                return bool.TryParse(s.Trim(), out var b) ? (b ? 1 : 0) : s;
            case "date": case "datetime": case "timestamp":
                if (s.Trim().Length == 0) return new DateTime(1900, 1, 1);
                return DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out var d) ? d : s;
        }
        return s;
    }

    static char NextNonSpace(string s, int i)
    {
        while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
        return i < s.Length ? s[i] : '\0';
    }
}
