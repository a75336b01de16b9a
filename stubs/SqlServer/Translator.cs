// Stand-in for SQL Server: rewrites the few SQL Server idioms the code uses into MariaDB's dialect.
// [brackets] need no rewrite: every session runs with sql_mode MSSQL, which accepts them.
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

static class Translator
{
    enum Kind { Space, String, Word, Number, Variable, Symbol }

    /// <summary>A token of the original SQL; rewrites change only Out (what is sent to MariaDB).</summary>
    sealed class Token(Kind kind, string text)
    {
        public readonly Kind Kind = kind;
        public readonly string Text = text;
        public string Out = text;
        public bool Is(string s) => (Kind == Kind.Word || Kind == Kind.Symbol) && string.Equals(Text, s, StringComparison.OrdinalIgnoreCase);
    }

    static readonly Regex Lexer = new(
        @"\G(?:(?<sp>\s+|--[^\n]*|/\*.*?\*/)|(?<str>[Nn]?'(?:[^']|'')*')|(?<word>\[[^\]]*\]|`[^`]*`|""[^""]*""|[A-Za-z_#][\w$#]*)" +
        @"|(?<num>\d+(?:\.\d*)?(?:[eE][-+]?\d+)?)|(?<var>@@?[\w$#]+)|(?<sym><>|<=|>=|!=|\|\||.))", RegexOptions.Singleline);

    /// <summary>Keywords that never start an operand or a select-list alias.</summary>
    static readonly HashSet<string> Keywords = new(StringComparer.OrdinalIgnoreCase)
    {
        "select", "from", "where", "and", "or", "not", "case", "when", "then", "else", "end", "as", "on", "in", "is", "like",
        "between", "by", "distinct", "top", "set", "values", "into", "join", "inner", "outer", "cross", "full", "over",
        "group", "order", "having", "union", "all", "exists", "asc", "desc", "update", "delete", "insert", "with", "limit",
    };

    /// <summary>Words that end a select list at its own depth.</summary>
    static readonly HashSet<string> SelectListEnd = new(StringComparer.OrdinalIgnoreCase)
    { "from", "into", "where", "group", "order", "having", "union", ";" };

    static readonly HashSet<string> StringFunctions = new(StringComparer.OrdinalIgnoreCase)
    { "ltrim", "rtrim", "substring", "left", "right", "upper", "lower", "replace", "concat" };

    /// <summary>SQL Server session options MariaDB does not know; a statement setting one of them is dropped.</summary>
    static readonly HashSet<string> IgnoredSetOptions = new(StringComparer.OrdinalIgnoreCase)
    {
        "nocount", "ansi_nulls", "ansi_padding", "ansi_warnings", "ansi_null_dflt_on", "quoted_identifier", "arithabort",
        "concat_null_yields_null", "numeric_roundabort", "xact_abort", "textsize", "dateformat", "datefirst", "language",
        "implicit_transactions", "cursor_close_on_commit", "lock_timeout", "deadlock_priority", "fmtonly", "no_browsetable",
    };

    const string SysTables = "(SELECT TABLE_NAME AS name, TABLE_NAME AS object_id FROM information_schema.TABLES " +
                             "WHERE TABLE_SCHEMA = DATABASE() AND TABLE_TYPE = 'BASE TABLE')";
    const string SysColumns = "(SELECT COLUMN_NAME AS name, TABLE_NAME AS object_id, ORDINAL_POSITION AS column_id " +
                              "FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE())";

    public static string Translate(string sql)
    {
        var all = Lexer.Matches(sql).Select(m => new Token(
            m.Groups["sp"].Success ? Kind.Space : m.Groups["str"].Success ? Kind.String : m.Groups["word"].Success ? Kind.Word :
            m.Groups["num"].Success ? Kind.Number : m.Groups["var"].Success ? Kind.Variable : Kind.Symbol, m.Value)).ToList();
        // Rewrites look at the tokens that are not spaces; a removed token gets empty Out, an insertion goes into a token's Out.
        var t = all.Where(x => x.Kind != Kind.Space).ToList();
        DropSetOptions(t);
        RewriteFunctionsAndSysViews(t);
        RewriteConcatenation(t);
        RewriteSelectLists(t);
        return string.Concat(all.Select(x => x.Out));
    }

    static void DropSetOptions(List<Token> t)
    {
        for (int i = 0; i + 2 < t.Count; i++)
        {
            if (!t[i].Is("set") || !IgnoredSetOptions.Contains(t[i + 1].Text)) continue;
            int j = i + 1;
            while (j + 1 < t.Count && (t[j + 1].Is(",") || IgnoredSetOptions.Contains(t[j + 1].Text))) j++;
            j++; // the value: ON, OFF, a number or a word
            if (j + 1 < t.Count && t[j + 1].Is(";")) j++;
            for (int k = i; k <= j && k < t.Count; k++) t[k].Out = "";
            i = j;
        }
    }

    static void RewriteFunctionsAndSysViews(List<Token> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            bool call = i + 1 < t.Count && t[i + 1].Is("(");
            if (call && t[i].Is("isnull")) t[i].Out = "IFNULL";
            else if (call && t[i].Is("getdate")) t[i].Out = "NOW";
            else if (t[i].Is("sys") && i + 2 < t.Count && t[i + 1].Is(".") && (t[i + 2].Is("tables") || t[i + 2].Is("columns")))
            {
                string view = t[i + 2].Text.ToLowerInvariant();
                t[i].Out = view == "tables" ? SysTables : SysColumns;
                t[i + 1].Out = "";
                // A derived table needs an alias: keep the query's own, or use the view's name.
                bool aliased = i + 3 < t.Count && t[i + 3].Kind == Kind.Word && (t[i + 3].Is("as") || !IsKeywordOrClause(t[i + 3]));
                t[i + 2].Out = aliased ? "" : " AS " + view;
            }
        }
    }

    static bool IsKeywordOrClause(Token x) => Keywords.Contains(x.Text) || x.Is("left") || x.Is("right") || x.Is("natural");

    /// <summary>TOP n -> LIMIT n, and "alias = expression" select items -> "expression AS alias".</summary>
    static void RewriteSelectLists(List<Token> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            if (!t[i].Is("select")) continue;
            int j = i + 1;
            if (j < t.Count && (t[j].Is("distinct") || t[j].Is("all"))) j++;
            string limit = null;
            if (j < t.Count && t[j].Is("top"))
            {
                if (j + 1 < t.Count && t[j + 1].Kind == Kind.Number) { limit = t[j + 1].Text; t[j].Out = t[j + 1].Out = ""; j += 2; }
                else if (j + 3 < t.Count && t[j + 1].Is("(") && t[j + 3].Is(")"))
                { limit = t[j + 2].Text; t[j].Out = t[j + 1].Out = t[j + 2].Out = t[j + 3].Out = ""; j += 4; }
            }
            // Walk the select list item by item at this depth.
            int itemStart = j, depth = 0;
            for (int k = j; ; k++)
            {
                bool end = k >= t.Count || (depth == 0 && (SelectListEnd.Contains(t[k].Text) || t[k].Is(")")));
                if (end || (depth == 0 && t[k].Is(",")))
                {
                    if (k - itemStart >= 3 && t[itemStart].Kind == Kind.Word && !Keywords.Contains(t[itemStart].Text) && t[itemStart + 1].Is("="))
                    {
                        t[k - 1].Out += " AS " + t[itemStart].Text;
                        t[itemStart].Out = t[itemStart + 1].Out = "";
                    }
                    itemStart = k + 1;
                }
                if (end) break;
                if (t[k].Is("(")) depth++;
                else if (t[k].Is(")")) depth--;
            }
            if (limit != null) StatementEnd(t, i).Out += " LIMIT " + limit;
        }
    }

    /// <summary>The last token of the statement (or parenthesised query) that starts at token i.</summary>
    static Token StatementEnd(List<Token> t, int i)
    {
        int depth = 0;
        for (int k = i; k < t.Count; k++)
        {
            if (t[k].Is("(")) depth++;
            else if (t[k].Is(")") && depth-- == 0) return t[k - 1];
            else if (depth == 0 && t[k].Is(";")) return t[k - 1];
        }
        return t[^1];
    }

    /// <summary>a + 'x' + b -> CONCAT(a, 'x', b) where one operand of the chain is a string literal or a string function.</summary>
    static void RewriteConcatenation(List<Token> t)
    {
        for (int i = 0; i < t.Count; i++)
        {
            if (i > 0 && (t[i - 1].Is("+") || t[i - 1].Is("."))) continue; // a chain starts at its first operand
            int end = Operand(t, i, out bool isString);
            if (end < 0) continue;
            var plus = new List<int>();
            while (end + 2 < t.Count && t[end + 1].Is("+"))
            {
                int next = Operand(t, end + 2, out bool s);
                if (next < 0) break;
                plus.Add(end + 1);
                isString |= s;
                end = next;
            }
            if (plus.Count == 0 || !isString) continue;
            t[i].Out = "CONCAT(" + t[i].Out;
            foreach (int p in plus) t[p].Out = ",";
            t[end].Out += ")";
        }
    }

    /// <summary>Index of the last token of the operand that starts at i (literal, variable, name, call or parenthesised group); -1 if none.</summary>
    static int Operand(List<Token> t, int i, out bool isString)
    {
        isString = false;
        var x = t[i];
        if (x.Kind is Kind.String) { isString = true; return i; }
        if (x.Kind is Kind.Number or Kind.Variable) return i;
        if (x.Is("(")) return i > 0 && t[i - 1].Kind == Kind.Word && !Keywords.Contains(t[i - 1].Text) ? -1 : Close(t, i); // not a call's arguments
        if (x.Kind != Kind.Word || Keywords.Contains(x.Text)) return -1;
        if ((x.Is("left") || x.Is("right")) && !(i + 1 < t.Count && t[i + 1].Is("("))) return -1; // a join, not the function
        int k = i;
        while (k + 2 < t.Count && t[k + 1].Is(".") && t[k + 2].Kind == Kind.Word) k += 2;
        if (k + 1 < t.Count && t[k + 1].Is("("))
        {
            isString = k == i && StringFunctions.Contains(x.Text);
            return Close(t, k + 1);
        }
        return k;
    }

    static int Close(List<Token> t, int open)
    {
        for (int k = open, depth = 0; k < t.Count; k++)
        {
            if (t[k].Is("(")) depth++;
            else if (t[k].Is(")") && --depth == 0) return k;
        }
        return -1;
    }
}
