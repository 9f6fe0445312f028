// Part of the stand-in for System.Data.SqlClient (SQL Server cannot run here), which hands on to
// MySqlConnector/MariaDB: rewrites the T-SQL forms that this project's SQL text uses into
// MariaDB's SQL, no more:
//   [name] -> `name`; db.dbo.table, [db].[dbo].[table] -> `db`.`table`;
//   SELECT TOP n ... -> SELECT ... LIMIT n (also inside a subquery);
//   ISNULL( -> IFNULL(; GETDATE() -> NOW(); SCOPE_IDENTITY(), @@IDENTITY -> LAST_INSERT_ID();
//   @@ROWCOUNT -> ROW_COUNT();
//   DATEADD(day, n, x) -> TIMESTAMPADD(day, n, x); DATEDIFF(day, a, b) -> DATEDIFF(b, a);
//   CHARINDEX(a, b) -> LOCATE(a, b); STRING_AGG(x, sep) [WITHIN GROUP (ORDER BY o)] ->
//   GROUP_CONCAT(x [ORDER BY o] SEPARATOR sep); WITH (a CTE, maybe recursive) -> WITH RECURSIVE;
//   ... OPTION (MAXRECURSION n) -> SET STATEMENT max_recursive_iterations = n (0: no limit) FOR ...;
//   a + b where an operand is a string (literal, string parameter, CHAR/LTRIM/RTRIM... call) -> CONCAT(a, b);
//   a batch without semicolons is cut into statements; SET LANGUAGE x is dropped;
//   DECLARE @v T [= x] -> SET @v = x (or NULL): a MariaDB user variable;
//   EXEC [proc] a, @v OUTPUT -> CALL proc(a, @v) (the OUT parameter is the user variable).
// Only variables declared in the batch become user variables; any other @name must be one of the
// command's parameters ("Must declare the scalar variable" otherwise, as on SQL Server).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace System.Data.SqlClient
{
    internal static class TSql
    {
        enum K { Space, Word, Number, Str, Ident, Punct, Raw }

        sealed class Tok
        {
            public readonly K Kind;
            public readonly string Text;
            public Tok(K kind, string text) { Kind = kind; Text = text; }
            public bool Is(string word) { return (Kind == K.Word || Kind == K.Punct) && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
        }

        static readonly HashSet<string> StringFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "CHAR", "LTRIM", "RTRIM", "UPPER", "LOWER", "SUBSTRING", "REPLACE", "CONCAT" };

        // Words that end or start a clause, so never an operand of +.
        static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "IN", "SET", "VALUES", "ON", "AS", "THEN", "ELSE",
          "WHEN", "CASE", "END", "IS", "LIKE", "BETWEEN", "BY", "EXISTS", "RETURN", "EXEC", "EXECUTE", "DECLARE" };

        public static string ToMariaDb(string text, ICollection<string> parameters, ICollection<string> stringParameters)
        {
            var declared = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var output = new List<string>();
            foreach (List<Tok> statement in Split(Tokenize(text)))
            {
                string s = Statement(statement, parameters, stringParameters, declared);
                if (s != null && s.Trim() != "")
                    output.Add(s.Trim());
            }
            return string.Join(";\n", output);
        }

        static string Statement(List<Tok> st, ICollection<string> parameters, ICollection<string> stringParameters, HashSet<string> declared)
        {
            int first = NextNonSpace(st, -1);
            if (st[first].Is("SET"))
            {
                // SQL Server applies SET LANGUAGE to the session, which changes date formats and
                // message language; here the statement is dropped and has no effect.
                int next = NextNonSpace(st, first);
                if (next >= 0 && st[next].Is("LANGUAGE"))
                    return null;
            }
            if (st[first].Is("DECLARE"))
                st = Declare(st, first, declared);
            else if (st[first].Is("EXEC") || st[first].Is("EXECUTE"))
                st = Exec(st, first);

            // SQL Server raises this error from the server as a SqlException; here it is an
            // InvalidOperationException thrown before anything is sent, and it never applies to @@
            // names or to variables declared earlier in the batch.
            foreach (Tok t in st)
                if (t.Kind == K.Word && t.Text.StartsWith("@") && !t.Text.StartsWith("@@")
                    && !parameters.Contains(t.Text) && !declared.Contains(t.Text))
                    throw new InvalidOperationException("Must declare the scalar variable \"" + t.Text + "\".");

            DropDbo(st);
            first = NextNonSpace(st, -1);
            string prefix = "";
            if (st[first].Is("WITH"))
                st.Insert(first + 1, new Tok(K.Raw, " RECURSIVE"));
            for (int i = st.Count - 1; i >= 0; i--)   // from the end: a call's arguments are done first
            {
                int next = NextNonSpace(st, i);
                // MariaDB's ROW_COUNT() gives -1 after a SELECT, where @@ROWCOUNT gives the number
                // of rows selected, so the two only agree after INSERT, UPDATE or DELETE.
                if (st[i].Is("@@IDENTITY") || st[i].Is("@@ROWCOUNT"))
                    st[i] = new Tok(K.Raw, st[i].Is("@@IDENTITY") ? "LAST_INSERT_ID()" : "ROW_COUNT()");
                if (st[i].Is("OPTION") && next >= 0 && st[next].Is("("))
                {
                    int n = NextNonSpace(st, NextNonSpace(st, next));
                    // MAXRECURSION 0 means no limit on SQL Server, so 0 becomes 4294967295, the
                    // largest unsigned 32-bit count; any other n is passed on as written.
                    string limit = st[n].Text == "0" ? "4294967295" : st[n].Text;
                    st.RemoveRange(i, Match(st, next, 1) + 1 - i);
                    prefix = "SET STATEMENT max_recursive_iterations = " + limit + " FOR ";
                    continue;
                }
                if (next < 0 || !st[next].Is("(") || st[i].Kind != K.Word)
                    continue;
                if (Renamed.TryGetValue(st[i].Text, out string name))
                    st[i] = new Tok(K.Word, name);
                else if (st[i].Is("DATEDIFF") || st[i].Is("STRING_AGG"))
                    Call(st, i, next);
            }
            Top(st);
            Concat(st, stringParameters);
            return prefix + Join(st, 0, st.Count);
        }

        // T-SQL functions that MariaDB has under another name, with the same arguments.
        static readonly Dictionary<string, string> Renamed = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        { { "ISNULL", "IFNULL" }, { "GETDATE", "NOW" }, { "SCOPE_IDENTITY", "LAST_INSERT_ID" },
          { "DATEADD", "TIMESTAMPADD" }, { "CHARINDEX", "LOCATE" } };

        // DATEDIFF(day, a, b) -> DATEDIFF(b, a);
        // STRING_AGG(x, sep) [WITHIN GROUP (ORDER BY o)] -> GROUP_CONCAT(x [ORDER BY o] SEPARATOR sep)
        static void Call(List<Tok> st, int name, int open)
        {
            int close = Match(st, open, 1), end = close + 1;
            List<List<Tok>> args = SplitTopLevel(st.GetRange(open + 1, close - open - 1), ",");
            var call = new List<Tok> { st[name], st[open] };
            if (st[name].Is("DATEDIFF"))
            {
                // SQL Server's DATEDIFF takes any datepart and counts boundaries crossed; here
                // only a first argument containing the word day is handled, turned into MariaDB's
                // two-argument DATEDIFF of b minus a in days, and every other form throws.
                if (args.Count != 3 || !args[0].Any(t => t.Is("day")))
                    throw new NotSupportedException("DATEDIFF form not handled by the stand-in: " + Join(st, 0, st.Count));
                call.AddRange(args[2]);
                call.Add(new Tok(K.Raw, ", "));
                call.AddRange(args[1]);
            }
            else
            {
                call[0] = new Tok(K.Word, "GROUP_CONCAT");
                call.AddRange(args[0]);
                int within = NextNonSpace(st, close), group = within < 0 ? -1 : NextNonSpace(st, within);
                if (within >= 0 && st[within].Is("WITHIN") && group >= 0 && st[group].Is("GROUP"))
                {
                    int order = NextNonSpace(st, group);
                    end = Match(st, order, 1) + 1;
                    call.Add(new Tok(K.Raw, " "));
                    call.AddRange(st.GetRange(order + 1, end - order - 2));
                }
                call.Add(new Tok(K.Raw, " SEPARATOR "));
                call.AddRange(args[1]);
            }
            call.Add(new Tok(K.Punct, ")"));
            st.RemoveRange(name, end - name);
            st.InsertRange(name, call);
        }

        // DECLARE @a T [= x], @b T ... -> SET @a = x, @b = NULL
        static List<Tok> Declare(List<Tok> st, int declare, HashSet<string> declared)
        {
            // MariaDB user variables keep their value for the whole session rather than the batch,
            // and take the type of the assigned value; the declared T-SQL type is dropped, so no
            // conversion to it happens.
            var result = new List<Tok> { new Tok(K.Raw, "SET ") };
            foreach (List<Tok> part in SplitTopLevel(st.GetRange(declare + 1, st.Count - declare - 1), ","))
            {
                int name = NextNonSpace(part, -1);
                if (name < 0 || !part[name].Text.StartsWith("@"))
                    throw new NotSupportedException("DECLARE form not handled by the stand-in: " + Join(st, 0, st.Count));
                declared.Add(part[name].Text);
                if (result.Count > 1)
                    result.Add(new Tok(K.Raw, ", "));
                result.Add(part[name]);
                result.Add(new Tok(K.Raw, " = "));
                int eq = part.FindIndex(t => t.Is("="));
                if (eq < 0)
                    result.Add(new Tok(K.Raw, "NULL"));
                else
                    result.AddRange(part.GetRange(eq + 1, part.Count - eq - 1));
            }
            return result;
        }

        // EXEC [proc] a, b, @v OUTPUT -> CALL proc(a, b, @v)
        static List<Tok> Exec(List<Tok> st, int exec)
        {
            int i = NextNonSpace(st, exec);
            // EXEC @r = proc and EXEC of a string held in a variable are valid T-SQL but throw
            // here; only a named procedure is handled.
            if (i < 0 || st[i].Text.StartsWith("@"))
                throw new NotSupportedException("EXEC form not handled by the stand-in: " + Join(st, 0, st.Count));
            var result = new List<Tok> { new Tok(K.Raw, "CALL ") };
            while (i < st.Count && (st[i].Kind == K.Word || st[i].Kind == K.Ident || st[i].Is(".")))
                result.Add(st[i++]);
            result.Add(new Tok(K.Raw, "("));
            var args = new List<Tok>();
            int depth = 0;
            for (; i < st.Count; i++)
            {
                if (st[i].Is("(")) depth++;
                if (st[i].Is(")")) depth--;
                if (depth == 0 && (st[i].Is("OUTPUT") || st[i].Is("OUT")))
                    continue;
                args.Add(st[i]);
            }
            int start = 0, end = args.Count;
            while (start < end && args[start].Kind == K.Space) start++;
            while (end > start && args[end - 1].Kind == K.Space) end--;
            result.AddRange(args.GetRange(start, end - start));
            result.Add(new Tok(K.Raw, ")"));
            return result;
        }

        // `db`.`dbo`.`t` -> `db`.`t`
        static void DropDbo(List<Tok> st)
        {
            for (int i = 2; i < st.Count - 1; i++)
            {
                bool name = st[i - 2].Kind == K.Word || st[i - 2].Kind == K.Ident;
                if (name && st[i - 1].Is(".") && st[i + 1].Is(".")
                    && (st[i].Is("dbo") || (st[i].Kind == K.Ident && st[i].Text.Equals("`dbo`", StringComparison.OrdinalIgnoreCase))))
                    st.RemoveRange(i, 2);
            }
        }

        // SELECT TOP n ... -> SELECT ... LIMIT n, the LIMIT at the end of that SELECT: the closing
        // parenthesis of its subquery or the end of the statement.
        static void Top(List<Tok> st)
        {
            for (int i = 0; i < st.Count; i++)
            {
                if (!st[i].Is("SELECT"))
                    continue;
                int top = NextNonSpace(st, i);
                if (top < 0 || !st[top].Is("TOP"))
                    continue;
                int n = NextNonSpace(st, top);
                // T-SQL also allows TOP (expression), such as TOP (@n); only a plain number
                // literal is handled here, and anything else throws.
                if (n < 0 || st[n].Kind != K.Number)
                    throw new NotSupportedException("TOP form not handled by the stand-in: " + Join(st, 0, st.Count));
                int after = NextNonSpace(st, n);
                string count = st[n].Text;
                int remove = (after < 0 ? st.Count : after) - top;
                st.RemoveRange(top, remove);
                int depth = 0, end = i;
                for (; end < st.Count; end++)
                {
                    if (st[end].Is("(")) depth++;
                    if (st[end].Is(")") && depth-- == 0) break;
                }
                st.Insert(end, new Tok(K.Raw, " LIMIT " + count));
            }
        }

        // a + b + ... -> CONCAT(a, b, ...) when one operand is a string.
        static void Concat(List<Tok> st, ICollection<string> stringParameters)
        {
            for (int i = 0; i < st.Count; i++)
            {
                if (!st[i].Is("+"))
                    continue;
                int[] left = LeftOperand(st, i);
                if (left == null)
                    continue;
                var operands = new List<int[]> { left };
                int plus = i;
                while (true)
                {
                    int[] right = RightOperand(st, plus);
                    if (right == null)
                        break;
                    operands.Add(right);
                    int next = NextNonSpace(st, right[1] - 1);
                    if (next < 0 || !st[next].Is("+"))
                        break;
                    plus = next;
                }
                int chainEnd = operands[operands.Count - 1][1];
                if (operands.Count > 1 && operands.Any(o => IsString(st, o, stringParameters)))
                {
                    string concat = "CONCAT(" + string.Join(", ", operands.Select(o => Join(st, o[0], o[1]).Trim())) + ")";
                    st.RemoveRange(left[0], chainEnd - left[0]);
                    st.Insert(left[0], new Tok(K.Raw, concat));
                    i = left[0];
                }
                else
                    i = Math.Max(i, chainEnd - 1);
            }
        }

        static bool IsString(List<Tok> st, int[] operand, ICollection<string> stringParameters)
        {
            Tok first = st[operand[0]];
            if (operand[1] - operand[0] == 1)
                return first.Kind == K.Str || (first.Kind == K.Raw && first.Text.StartsWith("CONCAT("))
                    || (first.Text.StartsWith("@") && stringParameters.Contains(first.Text));
            if (first.Kind == K.Word && StringFunctions.Contains(first.Text))
                return true;
            if (first.Is("("))
            {
                int inner = NextNonSpace(st, operand[0]);
                int close = NextNonSpace(st, inner);
                return close == operand[1] - 1 && IsString(st, new[] { inner, inner + 1 }, stringParameters);
            }
            return false;
        }

        // [start, end) of the operand just before the + at index plus, or null.
        static int[] LeftOperand(List<Tok> st, int plus)
        {
            int p = PrevNonSpace(st, plus);
            if (p < 0)
                return null;
            int end = p + 1, start;
            if (st[p].Is(")"))
            {
                start = Match(st, p, -1);
                int f = PrevNonSpace(st, start);
                if (f >= 0 && st[f].Kind == K.Word && !Keywords.Contains(st[f].Text))
                    start = f;
                return new[] { start, end };
            }
            if (!IsAtom(st[p]))
                return null;
            start = p;
            while (start >= 2 && st[start - 1].Is(".") && IsAtom(st[start - 2]))
                start -= 2;
            return new[] { start, end };
        }

        static int[] RightOperand(List<Tok> st, int plus)
        {
            int n = NextNonSpace(st, plus);
            if (n < 0)
                return null;
            if (st[n].Is("("))
                return new[] { n, Match(st, n, 1) + 1 };
            if (!IsAtom(st[n]))
                return null;
            int f = NextNonSpace(st, n);
            if (st[n].Kind == K.Word && f >= 0 && st[f].Is("("))
                return new[] { n, Match(st, f, 1) + 1 };
            int end = n + 1;
            while (end + 1 < st.Count && st[end].Is(".") && IsAtom(st[end + 1]))
                end += 2;
            return new[] { n, end };
        }

        static bool IsAtom(Tok t)
        {
            return t.Kind == K.Str || t.Kind == K.Number || t.Kind == K.Ident || t.Kind == K.Raw
                || (t.Kind == K.Word && !Keywords.Contains(t.Text));
        }

        static int Match(List<Tok> st, int at, int step)
        {
            int depth = 0;
            for (int i = at; i >= 0 && i < st.Count; i += step)
            {
                if (st[i].Is("(")) depth += step;
                if (st[i].Is(")")) depth -= step;
                if (depth == 0) return i;
            }
            throw new NotSupportedException("Unbalanced parentheses: " + Join(st, 0, st.Count));
        }

        // Cuts a batch into statements: at ';' and where a new statement starts without one.
        static List<List<Tok>> Split(List<Tok> tokens)
        {
            var statements = new List<List<Tok>>();
            var current = new List<Tok>();
            string kind = null;
            int depth = 0;
            foreach (Tok t in tokens)
            {
                if (t.Is("(")) depth++;
                if (t.Is(")")) depth--;
                if (depth == 0 && t.Is(";"))
                {
                    Flush(statements, ref current, ref kind);
                    continue;
                }
                if (depth == 0 && t.Kind == K.Word)
                {
                    string w = t.Text.ToUpperInvariant();
                    if (kind != null && StartsStatement(w, kind))
                        Flush(statements, ref current, ref kind);
                    if (kind == null)
                        kind = w;
                }
                current.Add(t);
            }
            Flush(statements, ref current, ref kind);
            return statements;
        }

        static bool StartsStatement(string word, string kind)
        {
            switch (word)
            {
                case "DECLARE":
                case "EXEC":
                case "EXECUTE":
                case "UPDATE":
                case "INSERT":
                case "DELETE":
                    return true;
                case "SET":
                    return kind != "UPDATE";
                case "SELECT":
                    return kind == "DECLARE" || kind == "SET" || kind == "EXEC" || kind == "EXECUTE" || kind == "UPDATE" || kind == "DELETE";
                default:
                    return false;
            }
        }

        static void Flush(List<List<Tok>> statements, ref List<Tok> current, ref string kind)
        {
            if (current.Any(t => t.Kind != K.Space))
                statements.Add(current);
            current = new List<Tok>();
            kind = null;
        }

        static List<List<Tok>> SplitTopLevel(List<Tok> tokens, string separator)
        {
            var parts = new List<List<Tok>> { new List<Tok>() };
            int depth = 0;
            foreach (Tok t in tokens)
            {
                if (t.Is("(")) depth++;
                if (t.Is(")")) depth--;
                if (depth == 0 && t.Is(separator))
                    parts.Add(new List<Tok>());
                else
                    parts[parts.Count - 1].Add(t);
            }
            return parts;
        }

        static int NextNonSpace(List<Tok> st, int i)
        {
            for (i++; i < st.Count; i++)
                if (st[i].Kind != K.Space) return i;
            return -1;
        }

        static int PrevNonSpace(List<Tok> st, int i)
        {
            for (i--; i >= 0; i--)
                if (st[i].Kind != K.Space) return i;
            return -1;
        }

        static string Join(List<Tok> st, int start, int end)
        {
            var sb = new StringBuilder();
            for (int i = start; i < end; i++)
                sb.Append(st[i].Text);
            return sb.ToString();
        }

        static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '#' || c == '$';
        }

        // Comments become a space; 'x' keeps its text with backslashes doubled (a
        // backslash escapes in MariaDB, not in T-SQL); [x] becomes `x`.
        static List<Tok> Tokenize(string s)
        {
            var list = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                char next = i + 1 < n ? s[i + 1] : '\0';
                int j = i + 1;
                if (char.IsWhiteSpace(c))
                {
                    while (j < n && char.IsWhiteSpace(s[j])) j++;
                    list.Add(new Tok(K.Space, s.Substring(i, j - i)));
                }
                else if (c == '-' && next == '-')
                {
                    j = s.IndexOf('\n', i);
                    if (j < 0) j = n;
                    list.Add(new Tok(K.Space, " "));
                }
                else if (c == '/' && next == '*')
                {
                    j = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    j = j < 0 ? n : j + 2;
                    list.Add(new Tok(K.Space, " "));
                }
                else if (c == '\'')
                {
                    var sb = new StringBuilder("'");
                    while (j < n)
                    {
                        if (s[j] == '\'')
                        {
                            if (j + 1 < n && s[j + 1] == '\'') { sb.Append("''"); j += 2; continue; }
                            j++;
                            break;
                        }
                        sb.Append(s[j] == '\\' ? "\\\\" : s[j].ToString());
                        j++;
                    }
                    list.Add(new Tok(K.Str, sb.Append('\'').ToString()));
                }
                else if (c == '[')
                {
                    var sb = new StringBuilder("`");
                    while (j < n)
                    {
                        if (s[j] == ']')
                        {
                            if (j + 1 < n && s[j + 1] == ']') { sb.Append(']'); j += 2; continue; }
                            j++;
                            break;
                        }
                        sb.Append(s[j] == '`' ? "``" : s[j].ToString());
                        j++;
                    }
                    list.Add(new Tok(K.Ident, sb.Append('`').ToString()));
                }
                else if (char.IsDigit(c))
                {
                    while (j < n && (char.IsDigit(s[j]) || s[j] == '.')) j++;
                    list.Add(new Tok(K.Number, s.Substring(i, j - i)));
                }
                else if (IsWordChar(c))
                {
                    while (j < n && IsWordChar(s[j])) j++;
                    list.Add(new Tok(K.Word, s.Substring(i, j - i)));
                }
                else
                    list.Add(new Tok(K.Punct, c.ToString()));
                i = j;
            }
            return list;
        }
    }
}
