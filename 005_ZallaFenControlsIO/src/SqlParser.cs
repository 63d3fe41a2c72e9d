/*
 * Extracts the bodies of the WHERE and ORDER BY clauses from a SQL statement. Keywords are matched
 * only at bracket depth zero and outside quoted text. Parse must run before the two properties are
 * read. Each body runs from just after its keyword to the nearest of the known clause keywords
 * that follows it, or to the end of the text. It is then trimmed and loses a trailing semicolon. A
 * clause that is absent yields an empty string, and a null statement counts as empty.
 */
using System;

namespace ZallaFen.Controls.IO.SqlParser
{
    // Splits a SELECT statement into its clauses (top level only: not inside brackets or quotes).
    public class SqlParser
    {
        /// <summary>
        /// A clause ends at the nearest of these keywords found after it. Multi-word keys match
        /// only with exactly one space, as written here.
        /// </summary>
        private static readonly string[] Keys = { "WHERE", "GROUP BY", "HAVING", "ORDER BY", "LIMIT" };

        public string WhereClause { get; private set; } = "";
        public string OrderByClause { get; private set; } = "";

        public void Parse(string sql)
        {
            WhereClause = Clause(sql ?? "", "WHERE");
            OrderByClause = Clause(sql ?? "", "ORDER BY");
        }

        private static string Clause(string sql, string key)
        {
            int start = Find(sql, key, 0);
            if (start < 0)
            {
                return "";
            }
            // Example: in "SELECT a FROM t WHERE x = 1 ORDER BY a;", the WHERE body starts after
            // "WHERE" and ends at "ORDER BY", giving "x = 1". ORDER BY runs to the end and, after
            // trimming the semicolon, gives "a".
            start += key.Length;
            int end = sql.Length;
            foreach (string k in Keys)
            {
                int i = Find(sql, k, start);
                if (i >= 0 && i < end)
                {
                    end = i;
                }
            }
            return sql.Substring(start, end - start).Trim().TrimEnd(';').Trim();
        }

        /// <summary>
        /// A match needs the start of the text, whitespace or ')' before the keyword, and the end
        /// of the text or a character that is not a letter or digit after it. So "xWHERE" and
        /// "WHEREVER" are never taken, while ")WHERE(" is. The comparison ignores case. A quote
        /// opened by ', " or ` closes only at the same character.
        /// </summary>
        private static int Find(string sql, string key, int from)
        {
            int depth = 0;
            char quote = '\0';
            for (int i = from; i < sql.Length; i++)
            {
                char c = sql[i];
                if (quote != '\0')
                {
                    if (c == quote)
                    {
                        quote = '\0';
                    }
                }
                else if (c == '\'' || c == '"' || c == '`')
                {
                    quote = c;
                }
                else if (c == '(')
                {
                    depth++;
                }
                else if (c == ')')
                {
                    depth--;
                }
                else if (depth == 0 && (i == 0 || char.IsWhiteSpace(sql[i - 1]) || sql[i - 1] == ')')
                    && string.Compare(sql, i, key, 0, key.Length, StringComparison.OrdinalIgnoreCase) == 0
                    && (i + key.Length == sql.Length || !char.IsLetterOrDigit(sql[i + key.Length])))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
