// Stand-in for SQL Server's T-SQL dialect: rewrites the statement forms that src/ and the stand-ins send into PostgreSQL's.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

static class Rewriter
{
	const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;

	public static string Lower(string s) => Regex.Replace(s, "[A-Z]+", m => m.Value.ToLowerInvariant());

	public static string Call(string proc, List<string> names) => "SELECT * FROM " + proc + "(" + string.Join(",", names.Select(n => "\"" + Lower(n.TrimStart('@')) + "\" => " + n)) + ")";

	// Each statement comes back with the indexes (into names) of the values its $1..$n stand for.
	public static List<(string Sql, List<int> Params)> Rewrite(string sql, List<string> names)
	{
		var lits = new List<string>();
		sql = Regex.Replace(sql, "'(?:[^']|'')*'", m => { lits.Add(m.Value); return "\u0001" + (lits.Count - 1) + "\u0002"; });
		sql = Regex.Replace(sql, @"\[([^\]]+)\]", m => "\"" + Lower(m.Groups[1].Value) + "\"");
		sql = Regex.Replace(sql, @"\bisnull\s*\(", "coalesce(", I);
		sql = Regex.Replace(sql, @"\bgetdate\s*\(\s*\)", "LOCALTIMESTAMP", I);
		// SQL Server cuts a CONVERT result to the varchar length, so varchar(10) with style 126
		// gives only the date; this rewrite drops the length and always returns the full timestamp
		// with milliseconds.
		sql = Regex.Replace(sql, @"convert\s*\(\s*n?varchar\s*\(\s*\d+\s*\)\s*,\s*([^(),]+?)\s*,\s*126\s*\)", "to_char($1, 'YYYY-MM-DD\"T\"HH24:MI:SS.MS')", I);
		sql = Regex.Replace(sql, @"convert\s*\(\s*(\w+(?:\s*\(\s*\d+\s*\))?)\s*,\s*([^(),]+?)\s*\)", m => "CAST(" + m.Groups[2].Value + " AS " + Regex.Replace(m.Groups[1].Value, @"^n(?=var|char)|\s", "", I) + ")", I);
		var list = new List<(string, List<int>)>();
		foreach (var part in sql.Split(';'))
		{
			var s = part.Trim();
			if (s == "")
				continue;
			var m = Regex.Match(s, @"^(INSERT\b[^(]*\([^)]*\)\s*VALUES\s*\([^)]*\))\s*(SELECT\b.*)$", I);
			foreach (var x in m.Success ? new[] { m.Groups[1].Value, m.Groups[2].Value } : new[] { s })
				list.Add(Statement(x, names, lits));
		}
		return list;
	}

	static (string, List<int>) Statement(string s, List<string> names, List<string> lits)
	{
		s = Regex.Replace(s, @"^DELETE\s+(?!FROM\b)", "DELETE FROM ", I);
		var e = Regex.Match(s, @"^EXEC(?:UTE)?\s+([\w.]+)\s*(.*)$", I);
		if (e.Success)
			s = "SELECT * FROM " + e.Groups[1].Value + "(" + e.Groups[2].Value + ")";
		else if (Regex.IsMatch(s, @"^[\w.]+$"))
			s = "SELECT * FROM " + s + "()";
		var used = new List<int>();
		s = Regex.Replace(s, @"@\w+", m =>
		{
			int i = names.FindIndex(n => string.Equals(n, m.Value, StringComparison.OrdinalIgnoreCase));
			if (i < 0)
				return m.Value;
			if (!used.Contains(i))
				used.Add(i);
			return "$" + (used.IndexOf(i) + 1);
		});
		s = Regex.Replace(s, "\u0001(\\d+)\u0002", m => lits[int.Parse(m.Groups[1].Value)]);
		return (s, used);
	}
}
