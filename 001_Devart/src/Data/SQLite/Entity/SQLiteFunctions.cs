/*
 * Declares CLR methods that LINQ to Entities queries can call to reach built-in SQLite SQL
 * functions. Each public static method carries a DbFunction attribute naming a store namespace and
 * function name. When a call to one appears inside a query expression tree, Entity Framework
 * translates it into that SQL function and never runs the method body. Called directly outside a
 * query, every body throws the exception built by the private helper at the end. Overloads that
 * share one store name differ only in CLR parameter and return types, and that choice sets the CLR
 * type EF uses for the result.
 */
using System.Data.Entity;

namespace Devart.Data.SQLite.Entity
{
	/// <summary>
	/// Holds no state, and every member is static. To add a mapping, add another static method
	/// whose DbFunction attribute names a function the provider exposes, and give it a body that
	/// throws like the others.
	/// </summary>
	public class SQLiteFunctions
	{
		/// <summary>
		/// Arguments reach the store function by position, in declared order. Parameter names play
		/// no part in the generated SQL, so swapping the arguments at a call site changes the
		/// query.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "like")]
		public static bool Like (string value, string pattern)
		{
			// This line runs only on a direct call. Inside a query, EF reads the attribute and
			// translates the call without executing the body.
			throw Exception ();
		}
		/// <summary>
		/// Shares the store name with the two-argument form. EF picks the SQL call by argument
		/// count, so this overload emits like with a third argument, which serves as the escape
		/// character.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "like")]
		public static bool Like (string value, string pattern, string escape)
		{
			throw Exception ();
		}
		/// <summary>
		/// Returns long? rather than int, matching SQLite's 64-bit integer type and letting a NULL
		/// input come back as null.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "length")]
		public static long? Length (string arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "lower")]
		public static string Lower (string arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "upper")]
		public static string Upper (string arg)
		{
			throw Exception ();
		}
		/// <summary>
		/// The one-argument form strips spaces. In the two-argument form, the second string is the
		/// set of characters to strip. Rtrim and Trim below follow the same pattern.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "ltrim")] 
		public static string Ltrim(string arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "ltrim")] 
		public static string Ltrim(string arg1, string arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "rtrim")] 
		public static string Rtrim(string arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "rtrim")] 
		public static string Rtrim(string arg1, string arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "trim")] 
		public static string Trim(string arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "trim")] 
		public static string Trim(string arg1, string arg2)
		{
			throw Exception ();
		}
		/// <summary>
		/// The string Min and Max take exactly two arguments, so SQLite runs them as scalar
		/// functions, not aggregates. The numeric overloads further down map to the same store
		/// names.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "min")] 
		public static string Min(string arg1, string arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "max")] 
		public static string Max(string arg1, string arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "quote")] 
		public static string Quote(string arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "replace")] 
		public static string Replace (string arg1, string arg2, string arg3)
		{
			throw Exception ();
		}
		/// <summary>
		/// Start and length are long? to line up with SQLite integers. Positions count from 1, and
		/// a null argument gives a null result in SQL.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "substr")] 
		public static string Substr(string arg1, long? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "substr")] 
		
		public static string Substr(string arg1, long? arg2, long? arg3)
		{
			throw Exception ();
		}
		/// <summary>
		/// There is one overload per nullable numeric CLR type. All of them emit the same abs call,
		/// and the overload only decides which CLR type EF materializes the result as.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "abs")]
		public static short? Abs (short? arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "abs")]
		public static int? Abs (int? arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "abs")]
		public static long? Abs (long? arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "abs")]
		public static double? Abs (double? arg)
		{
			throw Exception();
		}
		[DbFunction("Devart.Data.SQLite", "abs")]
		public static float? Abs (float? arg)
		{
			throw Exception();
		}
		[DbFunction("Devart.Data.SQLite", "abs")]
		public static decimal? Abs (decimal? arg)
		{
			throw Exception ();
		}
		/// <summary>
		/// Follows the same scheme as Abs: seven numeric overloads of the two-argument scalar max,
		/// differing only in the CLR type of the result.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "max")]
		public static byte? Max(byte? arg1, byte? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "max")]
		public static short? Max(short? arg1, short? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "max")]
		public static int? Max(int? arg1, int? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "max")]
		public static long? Max(long? arg1, long? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "max")]
		public static double? Max(double? arg1, double? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "max")]
		public static float? Max(float? arg1, float? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "max")]
		public static decimal? Max(decimal? arg1, decimal? arg2)
		{
			throw Exception ();
		}
		/// <summary>
		/// Mirrors the Max overloads above for the scalar two-argument min.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "min")]
		public static byte? Min(byte? arg1, byte? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "min")]
		public static short? Min(short? arg1, short? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "min")]
		public static int? Min(int? arg1, int? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "min")]
		public static long? Min(long? arg1, long? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "min")]
		public static double? Min(double? arg1, double? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "min")]
		public static float? Min(float? arg1, float? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "min")]
		public static decimal? Min(decimal? arg1, decimal? arg2)
		{
			throw Exception ();
		}
		/// <summary>
		/// Takes no arguments and returns long?. The query receives a signed 64-bit value generated
		/// by the database on each evaluation, not a value from .NET.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "random")]
		public static long? Random()
		{
			throw Exception ();
		}
		/// <summary>
		/// Only the decimal form accepts a digit count. A double? value has no overload with one,
		/// so a query that needs decimal places must work on a decimal expression.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "round")]
		public static double? Round(double? arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "round")]
		public static decimal? Round(decimal? arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "round")]
		public static decimal? Round(decimal? arg, int? s)
		{
			throw Exception ();
		}
		/// <summary>
		/// Reads the rowid of the most recent insert on the connection that runs the query. The
		/// result therefore depends on which statements ran earlier on that same connection.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "last_insert_rowid")]
		public static long? LastInsertRowid()
		{
			throw Exception ();
		}
		/// <summary>
		/// Randomblob and Zeroblob both take an int? byte count and return byte[]. Randomblob fills
		/// the bytes with random data and Zeroblob with zeros.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "randomblob")]
		public static byte[] Randomblob(int? n)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "zeroblob")]
		public static byte[] Zeroblob(int? n)
		{
			throw Exception ();
		}
		/// <summary>
		/// Twelve overloads cover the scalar CLR types a query can pass. Each emits the same hex
		/// call, and the hex text is computed from the value as SQLite holds it, not from its .NET
		/// representation.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "hex")]
		public static string Hex (byte? arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "hex")]
		public static string Hex (short? arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "hex")]
		public static string Hex (int? arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "hex")]
		public static string Hex (long? arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "hex")]
		public static string Hex (string arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "hex")]
		public static string Hex (byte[] arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "hex")]
		public static string Hex (System.DateTime? arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "hex")]
		public static string Hex (System.Guid? arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "hex")]
		public static string Hex (bool? arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "hex")]
		public static string Hex (decimal? arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "hex")]
		public static string Hex (double? arg)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "hex")]
		public static string Hex (float? arg)
		{
			throw Exception ();
		}
		/// <summary>
		/// Date, Time and Datetime each take one to four strings. The first is the time value, and
		/// the rest are modifiers applied left to right. All three return text rather than
		/// System.DateTime.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "date")]
		public static string Date (string ts1)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "date")]
		public static string Date (string ts1, string ts2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "date")]
		public static string Date (string ts1, string ts2, string ts3)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "date")]
		public static string Date (string ts1, string ts2, string ts3, string ts4)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "time")]
		public static string Time (string ts1)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "time")]
		public static string Time (string ts1, string ts2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "time")]
		public static string Time (string ts1, string ts2, string ts3)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "time")]
		public static string Time (string ts1, string ts2, string ts3, string ts4)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "datetime")]
		public static string Datetime (string ts1)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "datetime")]
		public static string Datetime (string ts1, string ts2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "datetime")]
		public static string Datetime (string ts1, string ts2, string ts3)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "datetime")]
		public static string Datetime (string ts1, string ts2, string ts3, string ts4)
		{
			throw Exception ();
		}
		/// <summary>
		/// Julianday is declared as double?, so the fraction of the day (the time) is kept.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "julianday")]
		public static double? Julianday (string ts1)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "julianday")]
		public static double? Julianday (string ts1, string ts2)
		{
			throw Exception ();
		}
		/// <summary>
		/// Unlike Date, the first argument here is the format string and the second is the time
		/// value. The optional third argument is a modifier.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "strftime")]
		public static string Strftime (string ts1, string ts2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "strftime")]
		public static string Strftime (string ts1, string ts2, string ts3)
		{
			throw Exception ();
		}
		/// <summary>
		/// Each overload takes exactly two operands of one CLR type and returns the first one that
		/// is not null. Nesting calls gives more than two alternatives.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "coalesce")]
		public static byte? Coalesce (byte? arg1, byte? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "coalesce")]
		public static short? Coalesce (short? arg1, short? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "coalesce")]
		public static int? Coalesce (int? arg1, int? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "coalesce")]
		public static long? Coalesce (long? arg1, long? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "coalesce")]
		public static string Coalesce (string arg1, string arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "coalesce")]
		public static byte[] Coalesce (byte[] arg1, byte[] arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "coalesce")]
		public static System.DateTime? Coalesce (System.DateTime? arg1, System.DateTime? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "coalesce")]
		public static System.Guid? Coalesce (System.Guid? arg1, System.Guid? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "coalesce")]
		public static bool? Coalesce (bool? arg1, bool? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "coalesce")]
		public static decimal? Coalesce (decimal? arg1, decimal? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "coalesce")]
		public static double? Coalesce (double? arg1, double? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "coalesce")]
		public static float? Coalesce (float? arg1, float? arg2)
		{
			throw Exception ();
		}
		/// <summary>
		/// Has the same two-argument shape and overload set as Coalesce but emits ifnull. The
		/// result is the first argument unless that is null, in which case it is the second.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "ifnull")]
		public static byte? Ifnull (byte? arg1, byte? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "ifnull")]
		public static short? Ifnull (short? arg1, short? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "ifnull")]
		public static int? Ifnull (int? arg1, int? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "ifnull")]
		public static long? Ifnull (long? arg1, long? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "ifnull")]
		public static string Ifnull (string arg1, string arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "ifnull")]
		public static byte[] Ifnull (byte[] arg1, byte[] arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "ifnull")]
		public static System.DateTime? Ifnull (System.DateTime? arg1, System.DateTime? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "ifnull")]
		public static System.Guid? Ifnull (System.Guid? arg1, System.Guid? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "ifnull")]
		public static bool? Ifnull (bool? arg1, bool? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "ifnull")]
		public static decimal? Ifnull (decimal? arg1, decimal? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "ifnull")]
		public static double? Ifnull (double? arg1, double? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "ifnull")]
		public static float? Ifnull (float? arg1, float? arg2)
		{
			throw Exception ();
		}
		/// <summary>
		/// Returns null when both arguments are equal, and the first argument otherwise. For
		/// example, Nullif(5, 5) yields null and Nullif(5, 3) yields 5.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "nullif")]
		public static byte? Nullif (byte? arg1, byte? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "nullif")]
		public static short? Nullif (short? arg1, short? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "nullif")]
		public static int? Nullif (int? arg1, int? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "nullif")]
		public static long? Nullif (long? arg1, long? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "nullif")]
		public static string Nullif (string arg1, string arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "nullif")]
		public static byte[] Nullif (byte[] arg1, byte[] arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "nullif")]
		public static System.DateTime? Nullif (System.DateTime? arg1, System.DateTime? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "nullif")]
		public static System.Guid? Nullif (System.Guid? arg1, System.Guid? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "nullif")]
		public static bool? Nullif (bool? arg1, bool? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "nullif")]
		public static decimal? Nullif (decimal? arg1, decimal? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "nullif")]
		public static double? Nullif (double? arg1, double? arg2)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "nullif")]
		public static float? Nullif (float? arg1, float? arg2)
		{
			throw Exception ();
		}
		/// <summary>
		/// Takes no arguments and returns the library version as text. The value comes from the
		/// database side, that is, from the engine actually executing the query.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "sqlite_version")]
		public static string SqliteVersion()
		{
			throw Exception ();
		} 
		/// <summary>
		/// There is one overload per supported CLR type. The returned text names the SQLite storage
		/// class of the value (integer, real, text, blob or null). A bool or DateTime column
		/// therefore reports whatever class the provider stored it as.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "typeof")]
		public static string Typeof (byte? arg1)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "typeof")]
		public static string Typeof (short? arg1)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "typeof")]
		public static string Typeof (int? arg1)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "typeof")]
		public static string Typeof (long? arg1)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "typeof")]
		public static string Typeof (string arg1)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "typeof")]
		public static string Typeof (byte[] arg1)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "typeof")]
		public static string Typeof (System.DateTime? arg1)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "typeof")]
		public static string Typeof (System.Guid? arg1)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "typeof")]
		public static string Typeof (bool? arg1)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "typeof")]
		public static string Typeof (decimal? arg1)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "typeof")]
		public static string Typeof (double? arg1)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "typeof")]
		public static string Typeof (float? arg1)
		{
			throw Exception ();
		}
		/// <summary>
		/// Each overload binds one format string and one value. The CLR type of the value selects
		/// the overload, not the conversion written in the format.
		/// </summary>
		[DbFunction("Devart.Data.SQLite", "printf")]
		public static string Printf (string format, string value)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "printf")]
		public static string Printf (string format, int? value)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "printf")]
		public static string Printf (string format, long? value)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "printf")]
		public static string Printf (string format, double? value)
		{
			throw Exception ();
		}
		[DbFunction("Devart.Data.SQLite", "printf")]
		public static string Printf (string format, decimal? value)
		{
			throw Exception ();
		}
		
		/// <summary>
		/// The calls in the stubs bind to this private static helper rather than to any exception
		/// type, because members of the enclosing class are found first. Each stub throws a fresh
		/// instance, so a direct call outside a query fails at once.
		/// </summary>
		static System.NotSupportedException Exception()
		{
			// The message tells a caller that the method only works when used inside a LINQ to
			// Entities query.
			return new System.NotSupportedException ("This function can only be invoked from LINQ to Entities.");
		}
	}
}
