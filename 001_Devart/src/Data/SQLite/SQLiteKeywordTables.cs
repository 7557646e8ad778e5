/*
 * Builds the SQLite dialect's token tables by copying the shared symbol and keyword maps and
 * adding SQLite-only entries. These are the double-quote character as a quote token, SQLite
 * reserved words, and built-in names such as ROWID and SQLITE_MASTER. Because the maps are copies,
 * additions here leave CommonTokenTables unchanged. The static field initializers run first and
 * make the copies, then the static constructor adds the extra entries, so both steps finish before
 * any code reads a map. SQLiteUtils.NeedQuote consults KeywordMap to decide whether an identifier
 * must be quoted.
 */
namespace Devart.Data.SQLite
{
	using System.Collections;
  using Devart.Common;

  internal class SQLiteKeywordTables {

    /// <summary>
    /// SQLite-only keyword codes start at 3001, above the shared 1xxx and 2xxx codes, so they
    /// cannot collide with values copied from CommonTokenTables.
    /// </summary>
    public const int BeginToken = 3001;
    public const int TriggerToken = 3002;
    public const int CascadeToken = 3003;
    public const int ConstraintToken = 3004;
    public const int ForeignToken = 3005;
    public const int KeyToken = 3006;
    public const int ReferencesToken = 3007;
    public const int OffsetToken = 3008;
    public const int ForToken = 3009;
    public const int LimitToken = 3010;
    public const int IntersectToken = 3011;
    public const int ExceptToken = 3012;
    public const int EndToken = 3013;
    public const int WhenToken = 3014;

    /// <summary>
    /// Copied without a comparer argument, so this map compares keys case-sensitively. Its keys are
    /// punctuation, where case plays no part.
    /// </summary>
    public static Hashtable QuoteTokenMap = 
      new Hashtable(CommonTokenTables.SymbolTokenMap);

    /// <summary>
    /// The copy is given the shared map's case-insensitive comparer, so lookups here ignore case as
    /// well.
    /// </summary>
    public static Hashtable KeywordMap = new Hashtable(CommonTokenTables.KeywordTokenMap, System.StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Both arrays hold a single character, the double quote. This is the same character the
    /// constructor registers as a quote token.
    /// </summary>
    public static char[] QuoteChars = new char[] { '\"' };

    public static char[] QuoteTrimChars = new char[] { '\"' };

    /// <summary>
    /// Every Add here throws if the key already exists. In the case-insensitive KeywordMap this
    /// includes any word from the common table in any casing, which would make the type fail to
    /// initialize.
    /// </summary>
    static SQLiteKeywordTables() {
      //quotes
      QuoteTokenMap.Add("\"", 10002);
      //words
      KeywordMap.Add("BEGIN", BeginToken);
      KeywordMap.Add("TRIGGER", TriggerToken);
      KeywordMap.Add("CASCADE", CascadeToken);
      KeywordMap.Add("CONSTRAINT", ConstraintToken);
      KeywordMap.Add("FOREIGN", ForeignToken);
      KeywordMap.Add("KEY", KeyToken);
      KeywordMap.Add("REFERENCES", ReferencesToken);
      KeywordMap.Add("OFFSET", OffsetToken);
      KeywordMap.Add("FOR", ForToken);
      KeywordMap.Add("LIMIT", LimitToken);
      KeywordMap.Add("INTERSECT", IntersectToken);
      KeywordMap.Add("EXCEPT", ExceptToken);
      KeywordMap.Add("END", EndToken);
      KeywordMap.Add("WHEN", WhenToken);
      // From here on, entries carry plain codes 1 to 80 instead of named constants, with 33 not
      // used. These codes lie below every named range, so a code under 1001 marks one of these
      // words. A word's presence alone is enough for NeedQuote to quote a matching identifier.
      KeywordMap.Add("_ROWID_", 1);
      KeywordMap.Add("MAIN", 2);
      KeywordMap.Add("OID", 3);
      KeywordMap.Add("ROWID", 4);
      KeywordMap.Add("SQLITE_MASTER", 5);
      KeywordMap.Add("SQLITE_SEQUENCE", 6);
      KeywordMap.Add("SQLITE_TEMP_MASTER", 7);
      KeywordMap.Add("ABORT", 8);
      KeywordMap.Add("ADD", 9);
      KeywordMap.Add("AFTER", 10);
      KeywordMap.Add("ANALYZE", 11);
      KeywordMap.Add("ASC", 12);
      KeywordMap.Add("ATTACH", 13);
      KeywordMap.Add("AUTOINCREMENT", 14);
      KeywordMap.Add("BEFORE", 15);
      KeywordMap.Add("BETWEEN", 16);
      KeywordMap.Add("CASE", 17);
      KeywordMap.Add("CAST", 18);
      KeywordMap.Add("CHECK", 19);
      KeywordMap.Add("COLLATE", 20);
      KeywordMap.Add("CONFLICT", 21);
      KeywordMap.Add("CURRENT_DATE", 22);
      KeywordMap.Add("CURRENT_TIME", 23);
      KeywordMap.Add("CURRENT_TIMESTAMP", 24);
      KeywordMap.Add("DATABASE", 25);
      KeywordMap.Add("DEFAULT", 26);
      KeywordMap.Add("DEFERRABLE", 27);
      KeywordMap.Add("DEFERRED", 28);
      KeywordMap.Add("DESC", 29);
      KeywordMap.Add("DETACH", 30);
      KeywordMap.Add("EACH", 31);
      KeywordMap.Add("ELSE", 32);
      KeywordMap.Add("ESCAPE", 34);
      KeywordMap.Add("EXCLUSIVE", 35);
      KeywordMap.Add("EXISTS", 36);
      KeywordMap.Add("EXPLAIN", 37);
      KeywordMap.Add("FAIL", 38);
      KeywordMap.Add("FALSE", 39);
      KeywordMap.Add("GLOB", 40);
      KeywordMap.Add("IF", 41);
      KeywordMap.Add("IGNORE", 42);
      KeywordMap.Add("IMMEDIATE", 43);
      KeywordMap.Add("IN", 44);
      KeywordMap.Add("INDEX", 45);
      KeywordMap.Add("INITIALLY", 46);
      KeywordMap.Add("INSTEAD", 47);
      KeywordMap.Add("IS", 48);
      KeywordMap.Add("ISNULL", 49);
      KeywordMap.Add("LIKE", 50);
      KeywordMap.Add("MATCH", 51);
      KeywordMap.Add("NATURAL", 52);
      KeywordMap.Add("NOT", 53);
      KeywordMap.Add("NOTNULL", 54);
      KeywordMap.Add("OF", 55);
      KeywordMap.Add("PLAN", 56);
      KeywordMap.Add("PRAGMA", 57);
      KeywordMap.Add("PRIMARY", 58);
      KeywordMap.Add("QUERY", 59);
      KeywordMap.Add("RAISE", 60);
      KeywordMap.Add("REINDEX", 61);
      KeywordMap.Add("RENAME", 62);
      KeywordMap.Add("REPLACE", 63);
      KeywordMap.Add("RESTRICT", 64);
      KeywordMap.Add("ROW", 65);
      KeywordMap.Add("SET", 66);
      KeywordMap.Add("TABLE", 67);
      KeywordMap.Add("TEMP", 68);
      KeywordMap.Add("TEMPORARY", 69);
      KeywordMap.Add("THEN", 70);
      KeywordMap.Add("TO", 71);
      KeywordMap.Add("TRANSACTION", 72);
      KeywordMap.Add("VACUUM", 73);
      KeywordMap.Add("VALUES", 74);
      KeywordMap.Add("VIEW", 75);
      KeywordMap.Add("VIRTUAL", 76);
      KeywordMap.Add("USE", 77);
      KeywordMap.Add("TOP", 78);
      KeywordMap.Add("PRECISION", 79);
      KeywordMap.Add("SCALE", 80);
    }
  }
}
