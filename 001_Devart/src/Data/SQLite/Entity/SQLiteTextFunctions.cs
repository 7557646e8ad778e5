/*
 * Exposes SQLite full-text search functions to LINQ to Entities queries. Each method carries
 * DbFunctionAttribute naming a store function in the Devart.Data.SQLite namespace, so Entity
 * Framework translates a call inside a query into that function in the generated SQL. The C#
 * bodies exist only to give queries something to call and throw NotSupportedException if invoked
 * directly.
 */
namespace Devart.Data.SQLite.Entity
{

	public class SQLiteTextFunctions
	{
		/// <summary>
		/// Meant for use as a predicate in a query's Where clause; the database computes the
		/// result, not this body.
		/// </summary>
		[System.Data.Entity.DbFunctionAttribute("Devart.Data.SQLite", "match")]
		public static bool Match(string ftsColumn, string query)
		{
			throw new System.NotSupportedException("This function can only be invoked from LINQ to Entities.");
		}

		[System.Data.Entity.DbFunctionAttribute("Devart.Data.SQLite", "offsets")]
		public static string Offsets(string ftsColumn)
		{
			throw new System.NotSupportedException("This function can only be invoked from LINQ to Entities.");
		}

		/// <summary>
		/// Returns the store function's binary result, surfaced as byte[].
		/// </summary>
		[System.Data.Entity.DbFunctionAttribute("Devart.Data.SQLite", "matchinfo")]
		public static byte[] MatchInfo(string ftsColumn)
		{
			throw new System.NotSupportedException("This function can only be invoked from LINQ to Entities.");
		}

		/// <summary>
		/// Six overloads map to the same store function name and differ only in how many arguments
		/// they pass, from one to six.
		/// </summary>
		[System.Data.Entity.DbFunctionAttribute("Devart.Data.SQLite", "snippet")]
		public static string Snippet(string ftsColumn)
		{
			throw new System.NotSupportedException("This function can only be invoked from LINQ to Entities.");
		}

		[System.Data.Entity.DbFunctionAttribute("Devart.Data.SQLite", "snippet")]
		public static string Snippet(string ftsColumn, string startMatchText)
		{
			throw new System.NotSupportedException("This function can only be invoked from LINQ to Entities.");
		}

		[System.Data.Entity.DbFunctionAttribute("Devart.Data.SQLite", "snippet")]
		public static string Snippet(string ftsColumn, string startMatchText, string endMatchText)
		{
			throw new System.NotSupportedException("This function can only be invoked from LINQ to Entities.");
		}

		[System.Data.Entity.DbFunctionAttribute("Devart.Data.SQLite", "snippet")]
		public static string Snippet(string ftsColumn, string startMatchText, string endMatchText, string ellipsesText)
		{
			throw new System.NotSupportedException("This function can only be invoked from LINQ to Entities.");
		}

		/// <summary>
		/// The int? parameters let a query pass null instead of a number.
		/// </summary>
		[System.Data.Entity.DbFunctionAttribute("Devart.Data.SQLite", "snippet")]
		public static string Snippet(string ftsColumn, string startMatchText, string endMatchText, string ellipsesText, int? columnNumber)
		{
			throw new System.NotSupportedException("This function can only be invoked from LINQ to Entities.");
		}

		[System.Data.Entity.DbFunctionAttribute("Devart.Data.SQLite", "snippet")]
		public static string Snippet(string ftsColumn, string startMatchText, string endMatchText, string ellipsesText, int? columnNumber, int? numberOfTokens)
		{
			throw new System.NotSupportedException("This function can only be invoked from LINQ to Entities.");
		}
	}
}
