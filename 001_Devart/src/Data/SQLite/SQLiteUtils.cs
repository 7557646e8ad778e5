/*
 * Provides identifier quoting helpers and type-mapping tables for the SQLite provider. NeedQuote
 * decides whether a name needs quoting from its delimiters, surrounding whitespace, the SQLite
 * keyword map and its characters. QuoteIfNeed and QuoteName wrap names in double quotes and double
 * any embedded ones, while UnQuoteName undoes any of three delimiter styles. Declared column types
 * map to DbType by prefix matching against an ordered table, and DbType or CLR types map to
 * SQLiteType through arrays indexed by enum value. Other helpers expand data-source file names to
 * full paths, pad version strings and handle the XML Schema nil marker.
 */
namespace Devart.Data.SQLite {
	using System;
  using System.Xml;
  using Devart.Common;
  using System.IO;
  using System.Data;

  public class SQLiteUtils {
    #region fields

    internal const string MemoryDatabaseName = ":memory:";
    internal const string URIMemoryDatabaseName = "file::memory:";

    #endregion

    #region theInterface
    /// <summary>
    /// Checks in this order: a delimited name needs no quoting; surrounding whitespace or a keyword
    /// match needs quoting; otherwise the characters decide. For example, "order" and "Main" hit
    /// the keyword map and "my col" fails the character rule, so all three give true. "a$b" gives
    /// false, and an empty string gives false because the loop is skipped.
    /// </summary>
    public static bool NeedQuote(string name) {
      if (name == null)
        throw new ArgumentNullException("name");
      if (IsQuoted(name))
        return false;

      int i;
      int num = name.Length;
      const char c1 = '"';
      const char c2 = '`';
      char ch = '\0';
      bool flag = true;

      // Whitespace at either end makes Trim return a different string, so the name needs quotes.
      // Past this point trimmed equals name.
      string trimmed = name.Trim();
      if (trimmed != name)
        return true;

      // The map compares ignoring case, ordinally, so the lookup does not depend on the culture.
      if (SQLiteKeywordTables.KeywordMap[trimmed] != null)
        return true;

      num = trimmed.Length;
      if (num > 0) {
        // These delimiter checks only matter for names of one or two characters, since longer
        // delimited names already returned from IsQuoted. For example, a bare "" or [] pair gives
        // false.
        if (trimmed[0] != c1 || trimmed[num - 1] != c1) {
          if (trimmed[0] != c2 || trimmed[num - 1] != c2) {
            if (trimmed[0] != '[' || trimmed[num - 1] != ']') {
              for (i = 0; i < num; i++) {
                ch = trimmed[i];
                if (flag && !Char.IsDigit(ch))
                  flag = false;
                if (Char.IsDigit(ch) && i == 0)
                  return true;
                // Letters (Unicode letters included), digits and underscores are accepted
                // anywhere, and a dollar sign only after the first character. So "a$b" passes,
                // while "$a", "a-b" and, via the digit check above, "1abc" give true.
                if (!Char.IsLetterOrDigit(ch) && ch != '_' && (ch != '$' || i <= 0)) {
                  return true;
                }
              }
              if (flag)
                return true;
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Only the first and last characters are compared, and the length must exceed 2. So "[a]"
    /// counts as quoted while "[]" and "``" do not. Null gives false rather than throwing.
    /// </summary>
    public static bool IsQuoted(string name) {
      if (name == null)
        return false;
      int nameLength1 = name.Length;
      return nameLength1 > 2 &&
         ((name[0] == '`' && name[nameLength1 - 1] == '`') ||
        (name[0] == '"' && name[nameLength1 - 1] == '"') ||
        (name[0] == '[' && name[nameLength1 - 1] == ']'));
    }

    /// <summary>
    /// Returns delimited names and plain identifiers unchanged. Other names are wrapped in double
    /// quotes with embedded ones doubled, so my"col becomes "my""col". A null name reaches
    /// NeedQuote and throws ArgumentNullException.
    /// </summary>
    public static string QuoteIfNeed(string name) {
      if (NeedQuote(name))
        return '"' + name.Replace("\"", "\"\"") + '"';
      return name;
    }

    /// <summary>
    /// Quotes unconditionally unless the name already starts and ends with a double quote. Null and
    /// empty come back unchanged, and a bracketed name is wrapped as it is, so [x] becomes "[x]".
    /// </summary>
    public static string QuoteName(string name) {
      if (name == string.Empty || name == null)
        return name;
      if (name[0] != '"' || name[name.Length - 1] != '"')
        return "\"" + name.Replace("\"", "\"\"") + "\"";
      return name;
    }

    /// <summary>
    /// Removes one pair of matching outer delimiters, checked as backtick, then double quote, then
    /// bracket, and collapses that style's doubled escape. So "a""b" becomes a"b and [a]]b] becomes
    /// a]b. Names shorter than two characters, or without a matching pair, are returned unchanged.
    /// </summary>
    public static string UnQuoteName(string name) {
      if (name == null || name.Length < 2)
        return name;
      int lastIndex = name.Length - 1;
      const char QUOTE_CHAR = '"';
      if (name[0] == '`' && name[lastIndex] == '`') {
        name = name.Remove(lastIndex, 1);
        name = name.Remove(0, 1);
        return name.Replace("``", "`");
      }
      if (name[0] == QUOTE_CHAR && name[lastIndex] == QUOTE_CHAR) {
        name = name.Remove(lastIndex, 1);
        name = name.Remove(0, 1);
        return name.Replace("\"\"", "\"");
      }
      if (name[0] == '[' && name[lastIndex] == ']') {
        name = name.Remove(lastIndex, 1);
        name = name.Remove(0, 1);
        return name.Replace("]]", "]");
      }
      return name;

    }
    #endregion

    #region theImplementation

    internal static bool StringIsNullOrEmpty(string str) {
      return str == null || str.Length == 0;
    }

    /// <summary>
    /// Each pos++ steps over one character between the numbers. Each part is formatted with "00",
    /// so parts below 10 gain a leading zero and larger parts keep all their digits: 3, 8 and 11
    /// give "03.08.11".
    /// </summary>
    internal static string NormalizeServerVersion(string version) {
      if (version == null)
        throw new ArgumentNullException("version");
      int pos = 0;
      int major = Devart.Common.Utils.TryParseInt(version, ref pos);
      pos++;
      int minor = Devart.Common.Utils.TryParseInt(version, ref pos);
      pos++;
      int build = Devart.Common.Utils.TryParseInt(version, ref pos);
      return major.ToString("00") + "." + minor.ToString("00") + "." + build.ToString("00");
    }

    internal struct SQLiteTypeNames {
      internal string TypeName;
      internal DbType DataType;

      internal SQLiteTypeNames(string newtypeName, DbType newdataType) {
        TypeName = newtypeName;
        DataType = newdataType;
      }
    }

    /// <summary>
    /// Indexed directly by the numeric DbType value, so the entries must stay in enum order. Slot
    /// 24 has no DbType and only keeps the later entries aligned. A value past 27 makes
    /// DbTypeToType throw IndexOutOfRangeException.
    /// </summary>
    private static Type[] dbtypeToType = new Type[] {
      typeof(string), 							  // ANSIString   = 0;
      typeof(byte[]), 							  // Binary       = 1;
      typeof(byte), 								// Byte         = 2;
      typeof(bool), 								// Boolean      = 3;
      typeof(decimal), 							// Currency     = 4;
      typeof(DateTime), 							  // Date         = 5;
      typeof(DateTime), 							  // DateTime     = 6;
      typeof(decimal), 							// Decimal      = 7;
      typeof(double), 							// Double       = 8;
      typeof(Guid),								  // Guid         = 9;
      typeof(short), 								// Int16        = 10;
      typeof(int), 								// Int32        = 11;
      typeof(long), 								// Int64        = 12;
      typeof(object),		  							// Object       = 13;
      typeof(sbyte), 								// SByte        = 14;
      typeof(float), 								// Single       = 15;
      typeof(string), 							    // String       = 16;
      typeof(TimeSpan),							  // Time         = 17;
      typeof(ushort), 							  // UInt16       = 18;
      typeof(uint), 								  // UInt32       = 19;
      typeof(ulong),								  // UInt64       = 20;
      typeof(double), 							  // VarNumeric   = 21;
      typeof(string), 							    // AnsiStringFixedLength = 22
      typeof(string), 						        // StringFixedLength = 23
      typeof(string),									// unused       = 24
      typeof(string),                     // Xml          = 25
      typeof(DateTime),               //DateTime2   = 26
      typeof(DateTimeOffset)          //DateTimeOffset   = 27  
    };

    /// <summary>
    /// Indexed by the numeric TypeCode, 0 to 18. The Object slot is never read, because
    /// TypeToSQLiteType handles TypeCode.Object itself.
    /// </summary>
    private static SQLiteType[] typecodeAffinities = {
      SQLiteType.Null,      // Empty = 0
			SQLiteType.Blob,      // Object = 1
			SQLiteType.Null,      // DBNull = 2
			SQLiteType.Int16,     // Boolean = 3
			SQLiteType.Int64,     // Char = 4
			SQLiteType.Int64,     // SByte = 5
			SQLiteType.Int64,     // Byte = 6
			SQLiteType.Int16,     // Int16 = 7
			SQLiteType.Int16,     // UInt16 = 8
 			SQLiteType.Int32,     // Int32 = 9
			SQLiteType.Int32,     // UInt32 = 10
			SQLiteType.Int64,     // Int64 = 11
			SQLiteType.Int64,     // UInt64 = 12
			SQLiteType.Double,    // Single = 13
			SQLiteType.Double,    // Double = 14
			SQLiteType.Double,    // Decimal = 15
			SQLiteType.DateTime,  // DateTime = 16
			SQLiteType.Null,      // 17
			SQLiteType.Text       // String = 18
    };

    internal static Type DbTypeToType(DbType typ) {
      return dbtypeToType[(int)typ];
    }

    /// <summary>
    /// Maps through the CLR type. For example, DbType.Currency gives decimal and then Double,
    /// DbType.Guid gives Guid through the Object branch, and DbType.Object falls back to Text.
    /// </summary>
    internal static SQLiteType DbTypeToSQLiteType(DbType dbType) {
      return TypeToSQLiteType(DbTypeToType(dbType));
    }

    /// <summary>
    /// Type.GetTypeCode returns Empty for null, which maps to Null, and returns the underlying
    /// type's code for enums. Object-coded types are matched one at a time, and any unlisted one,
    /// including object itself, becomes Text.
    /// </summary>
    internal static SQLiteType TypeToSQLiteType(Type typ) {
      TypeCode code = Type.GetTypeCode(typ);

      if (code == TypeCode.Object) {
        if (typ == typeof(SQLiteDateTime))
          return SQLiteType.DateTime;
        if (typ == typeof(SQLiteBlob))
          return SQLiteType.Blob;
        if (typ == typeof(TimeSpan))
          return SQLiteType.Time;
        if (typ == typeof(Guid))
          return SQLiteType.Guid;
        if (typ == typeof(byte[]))
          return SQLiteType.Blob;
        return SQLiteType.Text;
      }

      return typecodeAffinities[(int)code];
    }

    //change file name to full path
    internal static string ExpandFileName(string sourceFile) {
      if (StringIsNullOrEmpty(sourceFile))
        return sourceFile;
      // The |DataDirectory| macro is matched case-insensitively and replaced by the AppDomain's
      // DataDirectory value, or by the base directory when that value is null or empty.
      if (sourceFile.ToLower().StartsWith("|datadirectory|")) {
        string DataDir = AppDomain.CurrentDomain.GetData("DataDirectory") as string;
        if (StringIsNullOrEmpty(DataDir))
          DataDir = AppDomain.CurrentDomain.BaseDirectory;
        // A separator right after the macro is dropped because Path.Combine returns a rooted
        // second argument unchanged. So "|DataDirectory|\test.db" with C:\App as the directory
        // yields C:\App\test.db rather than \test.db.
        if (sourceFile.Length > "|DataDirectory|".Length) {
          if (sourceFile["|DataDirectory|".Length] == Path.DirectorySeparatorChar || sourceFile["|DataDirectory|".Length] == Path.AltDirectorySeparatorChar)
            sourceFile = sourceFile.Remove("|DataDirectory|".Length, 1);

        }
        sourceFile = Path.Combine(DataDir, sourceFile.Substring("|DataDirectory|".Length));
      }
      else if (sourceFile.TrimStart(' ').StartsWith("file:", StringComparison.OrdinalIgnoreCase)) {
        // For the file: form, the scheme, any query after '?' and trailing spaces are removed. For
        // example, "file:test.db?mode=ro" becomes test.db before full-path expansion.
        sourceFile = sourceFile.Substring("file:".Length);
        int queryIndex = sourceFile.IndexOf("?");
        if (queryIndex >= 0)
          sourceFile = sourceFile.Remove(queryIndex);
        sourceFile = sourceFile.TrimEnd(' ');
      }

      // A path that is still relative is resolved against the process's current directory.
      // Path.GetFullPath throws on malformed paths.
      sourceFile = Path.GetFullPath(sourceFile);

      return sourceFile;
    }

    internal static void WriteNullValueToXml(XmlWriter writer) {
      writer.WriteAttributeString("xsi", "nil", "http://www.w3.org/2001/XMLSchema-instance", "true");
    }

    /// <summary>
    /// XmlConvert.ToBoolean accepts "true" or "1" and throws FormatException on other text. On a
    /// nil element the reader moves past it; otherwise the reader stays put for the caller to read
    /// the value.
    /// </summary>
    internal static bool ReadNullValueFromXml(XmlReader reader) {
      string isnil = reader.GetAttribute("nil", "http://www.w3.org/2001/XMLSchema-instance");
      bool result = (isnil != null && XmlConvert.ToBoolean(isnil));
      if (result) {
        reader.ReadElementString();
      }
      return result;
    }
    #endregion

    /// <summary>
    /// Returns the DbType of the first entry that is a case-insensitive prefix of the name, so
    /// table order decides. "INTEGER" matches INTEGER (Int64) before INT, "INT(11)" falls through
    /// to INT (Int32), and "BIGINT" matches only the last entry. Null, empty and unmatched names,
    /// including ones with leading spaces, give String.
    /// </summary>
    internal static DbType TypeNameToDbType(string name) {
      if (StringIsNullOrEmpty(name))
        return DbType.String;
      
      int i = 0;
      int typeCount = typeNames.Length;
      while (i < typeCount) {
        if (String.Compare(name, 0, typeNames[i].TypeName, 0, typeNames[i].TypeName.Length, StringComparison.OrdinalIgnoreCase) == 0)
          return typeNames[i].DataType;
        i++;
      }

      return DbType.String;
    }

    /// <summary>
    /// Longer names precede their prefixes here, such as LONGTEXT before LONG and DATETIME and
    /// TIMESTAMP before DATE and TIME. A new name placed after one of its own prefixes would never
    /// be reached.
    /// </summary>
    private static SQLiteTypeNames[] typeNames =
      new SQLiteTypeNames[] {
        //Autoincrement types
		    new SQLiteTypeNames("COUNTER",    DbType.Int64),
        new SQLiteTypeNames("AUTOINCREMENT",    DbType.Int64),
        new SQLiteTypeNames("AUTO_INCREMENT",    DbType.Int64),
        new SQLiteTypeNames("IDENTITY",    DbType.Int64),
        //DbType.String
        new SQLiteTypeNames("LONGTEXT",  DbType.String),
        new SQLiteTypeNames("LONGCHAR",      DbType.String),
        new SQLiteTypeNames("LONGVARCHAR",        DbType.String),
        new SQLiteTypeNames("LONG",     DbType.Int64),
		    //DbType.Byte
		    new SQLiteTypeNames("TINYINT",   DbType.Byte),
        //DbType.Int64
        new SQLiteTypeNames("INTEGER",     DbType.Int64),
        new SQLiteTypeNames("INT64",     DbType.Int64),
        //DbType.Int16
        new SQLiteTypeNames("INT16",       DbType.Int16),
		    //DbType.Int32
		    new SQLiteTypeNames("INT",  DbType.Int32),
		    //DbType.String
		    new SQLiteTypeNames("VARCHAR",       DbType.String),
        new SQLiteTypeNames("NVARCHAR",       DbType.String),
        new SQLiteTypeNames("CHAR",       DbType.String),
        new SQLiteTypeNames("NCHAR",       DbType.String),
        new SQLiteTypeNames("TEXT",   DbType.String),
		    new SQLiteTypeNames("NTEXT",  DbType.String),
		    new SQLiteTypeNames("STRING", DbType.String),
		    //DbType.Double
		    new SQLiteTypeNames("DOUBLE", DbType.Double),
		    new SQLiteTypeNames("FLOAT",  DbType.Double),
        new SQLiteTypeNames("REAL",  DbType.Double),
        new SQLiteTypeNames("NUMERIC",  DbType.Double),
        new SQLiteTypeNames("DECIMAL",   DbType.Double),
        new SQLiteTypeNames("MONEY",  DbType.Double),
        new SQLiteTypeNames("CURRENCY",      DbType.Double),
        //DbType.Boolean		
		    new SQLiteTypeNames("BIT",       DbType.Boolean),
        new SQLiteTypeNames("YESNO",       DbType.Boolean),
        new SQLiteTypeNames("LOGICAL",       DbType.Boolean),
        new SQLiteTypeNames("BOOL",       DbType.Boolean),
        new SQLiteTypeNames("BOOLEAN",   DbType.Boolean),
        //DbType.DateTime
		    new SQLiteTypeNames("DATETIME",   DbType.DateTime),
        new SQLiteTypeNames("TIMESTAMP",   DbType.DateTime),
        new SQLiteTypeNames("DATE",   DbType.DateTime),
        new SQLiteTypeNames("SMALLDATE",   DbType.DateTime),
        //DbType.Time
        new SQLiteTypeNames("TIME",       DbType.Time),
		    //DbType.Binary
		    new SQLiteTypeNames("BLOB",       DbType.Binary),
        new SQLiteTypeNames("BINARY",       DbType.Binary),
        new SQLiteTypeNames("VARBINARY",       DbType.Binary),
        new SQLiteTypeNames("IMAGE",       DbType.Binary),
        new SQLiteTypeNames("GENERAL",       DbType.Binary),
        new SQLiteTypeNames("OLEOBJECT",       DbType.Binary),
        new SQLiteTypeNames("BYTEA",   DbType.Binary),
        //DbType.Guid
        new SQLiteTypeNames("GUID",   DbType.Guid),		
        new SQLiteTypeNames("UNIQUEIDENTIFIER",   DbType.Guid),
		    //DbType.String
	      new SQLiteTypeNames("MEMO",       DbType.String),	
        new SQLiteTypeNames("NOTE",       DbType.String),

        new SQLiteTypeNames("SMALLINT",       DbType.Int16),
        new SQLiteTypeNames("BIGINT",       DbType.Int64)
      };
  }
}
