// T-SQL that SQLite lacks, rewritten for the SQL Server stand-in: N'' literals, dbo. prefixes,
// TOP (n), CONVERT(type, x), SCOPE_IDENTITY(), IDENTITY columns; and the parts of a statement that
// it needs to know: the declared types of a select list, the EXEC sp_executesql form of a batch.
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

/// <summary>
/// Rewrites T-SQL into SQLite's dialect with regular expressions and character scans, and also
/// reads two things from a statement: the types a select list declares, and the statement and
/// parameter values of an EXEC sp_executesql batch. It departs from SQL Server in three ways.
/// IDENTITY loses its seed and increment. CONVERT loses its style argument. sp_executesql
/// parameters take the type of their literal, not their declared type.
/// </summary>
public static class SqlRewriter
{
    /// <summary>Splits a script at its GO lines.</summary>
    public static IEnumerable<string> SplitBatches(string script) =>
        Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase).Where(b => b.Trim().Length > 0);

    public static string Rewrite(string sql)
    {
        sql = StripNPrefix(sql);
        sql = Regex.Replace(sql, @"(\[dbo\]|\bdbo)\.", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bSCOPE_IDENTITY\s*\(\s*\)", "last_insert_rowid()", RegexOptions.IgnoreCase);
        // SQL Server starts an IDENTITY column at its seed and steps by its increment, but
        // SQLite's AUTOINCREMENT starts at 1 and steps by 1, so IDENTITY(100, 5) numbers rows 1,
        // 2, 3.
        sql = Regex.Replace(sql, @"\b\w+(\s*\([\d\s,]+\))?\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+NOT\s+NULL)?\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
        sql = RewriteConvert(sql);
        sql = RewriteTop(sql);
        return sql;
    }

    /// <summary>Index of the first char after the string literal that starts at i.</summary>
    private static int SkipString(string s, int i)
    {
        for (i++; i < s.Length; i++)
            if (s[i] == '\'')
            {
                if (i + 1 < s.Length && s[i + 1] == '\'') i++;
                else return i + 1;
            }
        return s.Length;
    }

    private static string StripNPrefix(string s)
    {
        var sb = new StringBuilder();
        for (int i = 0; i < s.Length;)
        {
            if (s[i] == '\'')
            {
                int end = SkipString(s, i);
                sb.Append(s, i, end - i);
                i = end;
            }
            else if ((s[i] == 'N' || s[i] == 'n') && i + 1 < s.Length && s[i + 1] == '\'' && (i == 0 || !(char.IsLetterOrDigit(s[i - 1]) || s[i - 1] == '_')))
                i++;
            else
                sb.Append(s[i++]);
        }
        return sb.ToString();
    }

    /// <summary>The index of the ')' that closes the '(' before start, or of the first depth-0 stop char.</summary>
    private static int ScanTo(string s, int start, string stops)
    {
        int depth = 0;
        for (int i = start; i < s.Length; i++)
        {
            char c = s[i];
            if (c == '\'') { i = SkipString(s, i) - 1; continue; }
            if (c == '[') { i = s.IndexOf(']', i); if (i < 0) return s.Length; continue; }
            if (c == '(') depth++;
            else if (c == ')') { if (depth == 0) return i; depth--; }
            else if (depth == 0 && stops.IndexOf(c) >= 0) return i;
        }
        return s.Length;
    }

    private static string RewriteConvert(string s)
    {
        var convert = new Regex(@"\bCONVERT\s*\(", RegexOptions.IgnoreCase);
        Match m;
        while ((m = convert.Match(s)).Success)
        {
            int typeStart = m.Index + m.Length;
            int comma = ScanTo(s, typeStart, ",");
            int close = ScanTo(s, comma + 1, "");
            int exprEnd = ScanTo(s, comma + 1, ",");
            string type = Regex.Replace(s.Substring(typeStart, comma - typeStart).Trim(), @"\(\s*MAX\s*\)", "", RegexOptions.IgnoreCase);
            // Only the text up to the second depth-0 comma becomes the CAST operand, so SQL
            // Server's third CONVERT argument, the style, is dropped and has no effect on the
            // result.
            string expr = s.Substring(comma + 1, Math.Min(exprEnd, close) - comma - 1);
            s = s.Substring(0, m.Index) + "CAST(" + expr + " AS " + type + ")" + s.Substring(close + 1);
        }
        return s;
    }

    private static string RewriteTop(string s)
    {
        var top = new Regex(@"\bSELECT(\s+DISTINCT)?\s+TOP\s*(\(\s*(?<n>[\w@]+)\s*\)|(?<n>\d+))", RegexOptions.IgnoreCase | RegexOptions.RightToLeft);
        Match m;
        while ((m = top.Match(s)).Success)
        {
            int end = ScanTo(s, m.Index + m.Length, ";");
            s = s.Substring(0, end) + " LIMIT " + m.Groups["n"].Value + s.Substring(end);
            s = s.Substring(0, m.Index) + "SELECT" + m.Groups[1].Value + s.Substring(m.Index + m.Length);
        }
        return s;
    }

    /// <summary>
    /// The SQL type each item of the outermost select list declares through CONVERT(type, …), or
    /// null where it declares none; SQLite keeps no type for such expressions.
    /// </summary>
    public static string[] SelectListTypes(string sql)
    {
        sql = StripNPrefix(sql);
        Match select = Regex.Match(sql, @"^\s*SELECT(\s+DISTINCT)?(\s+TOP\s*(\([^)]*\)|\d+))?", RegexOptions.IgnoreCase);
        if (!select.Success) return Array.Empty<string>();
        var types = new List<string>();
        int i = select.Length;
        while (i < sql.Length)
        {
            int end = ScanTo(sql, i, ",");
            string item = sql.Substring(i, end - i);
            int from = Regex.Match(item, @"\bFROM\b", RegexOptions.IgnoreCase) is { Success: true } f ? f.Index : -1;
            string expr = (from >= 0 ? item.Substring(0, from) : item).Trim();
            Match convert = Regex.Match(expr, @"^\(?\s*CONVERT\s*\(\s*([^,]+?)\s*,", RegexOptions.IgnoreCase);
            types.Add(convert.Success ? convert.Groups[1].Value
                : Regex.IsMatch(expr, @"^COUNT\s*\(", RegexOptions.IgnoreCase) ? "INT" : null);
            if (from >= 0 || end >= sql.Length || sql[end] != ',') break;
            i = end + 1;
        }
        return types.ToArray();
    }

    /// <summary>The statement and parameter values of a batch "EXEC sp_executesql N'…', N'…', @p = v, …", else null.</summary>
    public static (string Statement, Dictionary<string, object> Parameters)? ParseExecuteSql(string batch)
    {
        Match m = Regex.Match(batch, @"^\s*EXEC(UTE)?\s+sp_executesql\s+N?'", RegexOptions.IgnoreCase);
        if (!m.Success) return null;
        int i = m.Length - 1;
        int end = SkipString(batch, i);
        string statement = batch.Substring(i + 1, end - i - 2).Replace("''", "'");
        var parameters = new Dictionary<string, object>();
        int comma = ScanTo(batch, end, ",");
        if (comma >= batch.Length) return (statement, parameters);
        // The second string, which declares the parameter types, is skipped. Each value keeps the
        // type Literal gives its text, so @p = 5 arrives as a long even where SQL Server would
        // convert it to the declared type.
        int next = ScanTo(batch, comma + 1, ",");
        while (next < batch.Length)
        {
            int after = ScanTo(batch, next + 1, ",");
            string assignment = batch.Substring(next + 1, after - next - 1).Trim();
            Match a = Regex.Match(assignment, @"^(@\w+)\s*=\s*(.*)$", RegexOptions.Singleline);
            if (a.Success) parameters[a.Groups[1].Value] = Literal(a.Groups[2].Value.Trim());
            next = after;
        }
        return (statement, parameters);
    }

    private static object Literal(string text)
    {
        if (text.Equals("NULL", StringComparison.OrdinalIgnoreCase)) return null;
        if (text.StartsWith("N'") || text.StartsWith("'"))
            return text.Substring(text.IndexOf('\'') + 1, text.Length - text.IndexOf('\'') - 2).Replace("''", "'");
        if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long l)) return l;
        if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)) return d;
        return text;
    }
}
