/*
 * Defines the integer codes that SQL text is tokenized into, plus two case-insensitive tables that
 * map token text to those codes: one for single-character punctuation and one for SQL keywords.
 * Symbol codes occupy 1001–1010 and keyword codes occupy 2001–2035, so within these tables a
 * code's range shows which table it belongs to. The static constructor fills both tables once,
 * before the class is first used. The SQLite tables then copy them and add their own entries.
 */
namespace Devart.Common {
  using System;
  using System.Collections;

  /// <summary>
  /// Holds only constants and static members. Each constant below has exactly one text entry in one
  /// of the two tables.
  /// </summary>
  internal class CommonTokenTables {

    #region Constants
    // More special tokens
    public const int StarSymbol         = 1001;
    public const int EqualsSymbol       = 1002;
    public const int ColonSymbol        = 1003;
    public const int CommaSymbol        = 1004;
    public const int MinusSymbol        = 1005;
    public const int DotSymbol          = 1006;
    public const int SlashSymbol        = 1007;
    public const int CloseParenSymbol   = 1008;
    public const int OpenParenSymbol    = 1009;
    public const int SemicolonSymbol    = 1010;
        
    // Reserved words
    public const int FromToken       = 2001;
    public const int WhereToken      = 2002;
    public const int OrderToken      = 2003;
    public const int ByToken         = 2004;
    public const int GroupToken      = 2005;
    public const int UnionToken      = 2006;
    public const int AsToken         = 2007;
    public const int AllToken        = 2008;
    public const int DistinctToken   = 2009;
    public const int UniqueToken     = 2010;
    public const int OnToken         = 2011;
    public const int InnerToken      = 2012;
    public const int LeftToken       = 2013;
    public const int RightToken      = 2014;
    public const int OuterToken      = 2015;
    public const int JoinToken       = 2016;
    public const int CrossToken      = 2017;
    public const int NullToken       = 2018;
    public const int OrToken         = 2019;
    public const int AndToken        = 2020;
    public const int IntoToken       = 2021;
    public const int HavingToken     = 2022;
    public const int FullToken       = 2023;
    public const int UsingToken      = 2024;

    /// <summary>
    /// Statement-leading commands continue the same 2xxx sequence, so one range check on 2001–2035
    /// covers both clause words and command words.
    /// </summary>
    public const int AlterToken      = 2025;
    public const int CreateToken     = 2026;
    public const int DropToken       = 2027;
    public const int SelectToken     = 2028;
    public const int InsertToken     = 2029;
    public const int DeleteToken     = 2030;
    public const int UpdateToken     = 2031;
    public const int WithToken       = 2032;
    public const int TruncateToken   = 2033;
    public const int CommitToken     = 2034;
    public const int RollbackToken   = 2035;
    #endregion Constants

    #region Static fields
    /// <summary>
    /// Values are boxed ints. Reading the indexer with text that is not a key returns null instead
    /// of throwing, so a null result means the text is not a known symbol.
    /// </summary>
    public static Hashtable SymbolTokenMap;
    /// <summary>
    /// Maps keyword text to its code and is looked up the same way. With its comparer, "select",
    /// "Select" and "SELECT" all yield 2028.
    /// </summary>
    public static Hashtable KeywordTokenMap;

    #endregion Static fields
  

  static CommonTokenTables() {
      // Both tables use an ordinal, case-insensitive comparer. Hashtable.Add throws on an existing
      // key, and under this comparer keys that differ only in case are the same key. Adding a word
      // twice in any casing would therefore make the type fail to initialize.
      SymbolTokenMap = new Hashtable(StringComparer.OrdinalIgnoreCase);
      KeywordTokenMap = new Hashtable(StringComparer.OrdinalIgnoreCase);
      // special tokens
      SymbolTokenMap.Add("*", StarSymbol);
      SymbolTokenMap.Add("=", EqualsSymbol);
      SymbolTokenMap.Add(":", ColonSymbol);
      SymbolTokenMap.Add(",", CommaSymbol);
      SymbolTokenMap.Add("-", MinusSymbol);
      SymbolTokenMap.Add(".", DotSymbol);
      SymbolTokenMap.Add("(", OpenParenSymbol);
      SymbolTokenMap.Add(")", CloseParenSymbol);
      SymbolTokenMap.Add("/", SlashSymbol);
      SymbolTokenMap.Add(";", SemicolonSymbol);
      
      //DML commands
      KeywordTokenMap.Add("SELECT", SelectToken);
      KeywordTokenMap.Add("INSERT", InsertToken);
      KeywordTokenMap.Add("DELETE", DeleteToken);
      KeywordTokenMap.Add("UPDATE", UpdateToken);
      KeywordTokenMap.Add("WITH", WithToken);
      KeywordTokenMap.Add("TRUNCATE", TruncateToken);
      KeywordTokenMap.Add("COMMIT", CommitToken);
      KeywordTokenMap.Add("ROLLBACK", RollbackToken);

      //DDL commands
      KeywordTokenMap.Add("ALTER", AlterToken);
      KeywordTokenMap.Add("CREATE", CreateToken);
      KeywordTokenMap.Add("DROP", DropToken);
      
      // Reserved words
      KeywordTokenMap.Add("FROM", FromToken);
      KeywordTokenMap.Add("WHERE", WhereToken);
      KeywordTokenMap.Add("ORDER", OrderToken);
      KeywordTokenMap.Add("BY", ByToken);
      KeywordTokenMap.Add("GROUP", GroupToken);
      KeywordTokenMap.Add("UNION", UnionToken);
      KeywordTokenMap.Add("AS", AsToken);
      KeywordTokenMap.Add("ALL", AllToken);
      KeywordTokenMap.Add("DISTINCT", DistinctToken);
      KeywordTokenMap.Add("UNIQUE", UniqueToken);
      KeywordTokenMap.Add("ON", OnToken);
      KeywordTokenMap.Add("INNER", InnerToken);
      KeywordTokenMap.Add("FULL", FullToken);
      KeywordTokenMap.Add("LEFT", LeftToken);
      KeywordTokenMap.Add("RIGHT", RightToken);
      KeywordTokenMap.Add("OUTER", OuterToken);
      KeywordTokenMap.Add("CROSS", CrossToken);
      KeywordTokenMap.Add("JOIN", JoinToken);
      KeywordTokenMap.Add("NULL", NullToken);
      KeywordTokenMap.Add("OR", OrToken);
      KeywordTokenMap.Add("AND", AndToken);
      KeywordTokenMap.Add("INTO", IntoToken);
      KeywordTokenMap.Add("HAVING", HavingToken);
      KeywordTokenMap.Add("USING", UsingToken);
    }
  }
}
