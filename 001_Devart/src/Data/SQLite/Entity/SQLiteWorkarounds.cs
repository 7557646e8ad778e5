/*
 * Supplies the SQLite pieces that turn entity command trees into SQL: a resolver that derives
 * storage settings (a version plus whether GUIDs are stored as text) from a connection or a
 * manifest token, a parameter builder that names parameters "$1", "$2" and can share equivalent
 * ones, and a literal formatter that writes constants inline. LiteralFormatter.FormatValue
 * dispatches on the primitive kind to per-type methods that providers override.
 * ParameterBuilderBase resolves a DbType, lets AssignParameterValue rewrite the value, then
 * returns a cached equivalent or stores the new parameter. The reuse switch is read from
 * DbConfiguration2.DmlOptions both in the builder constructor and on each registration, so it has
 * to stay the same for a builder's lifetime. HostDetector classifies the hosting process once and
 * caches the answer.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Devart.Common;
using Devart.Common.Entity;
using Devart.Data.SQLite.Entity.Configuration;

namespace Devart.Data.SQLite.Entity
{
  /// <summary>
  /// Single shared resolver that turns either a live connection or a manifest token into an
  /// SQLiteVersionInfo; an ExplicitStorage value in the provider configuration takes precedence on
  /// both paths.
  /// </summary>
  internal class SQLiteManifestResolver : ServerVersionResolver
  {
    /// <summary>
    /// Assigned once by the static constructor; the private constructor stops other code from
    /// creating further instances.
    /// </summary>
    public static SQLiteManifestResolver Instance;
    private SQLiteVersionInfo versionInfo;

    private SQLiteManifestResolver()
    {
    }

    static SQLiteManifestResolver()
    {
      Instance = new SQLiteManifestResolver();
    }

    /// <summary>
    /// Only the BinaryGUID flag is taken from the given connection's string, inverted, so
    /// BinaryGUID=false gives nonBinaryGuid true. The version is asked of a separate in-memory
    /// connection, which the using block disposes before the method returns.
    /// </summary>
    public SQLiteVersionInfo GetStorageForConnection(SQLiteConnection connection)
    {
      SQLiteVersionInfo explicitStorage = Devart.Data.SQLite.Entity.Configuration.SQLiteEntityProviderConfig.Instance.Workarounds.ExplicitStorage;
      if (explicitStorage != null)
      {
        return explicitStorage;
      }
      string connectionString = connection.ConnectionString;
      bool nonBinaryGuid = !new SQLiteConnectionStringBuilder(connectionString).BinaryGUID;
      using (SQLiteConnection memoryConnection = new SQLiteConnection("Data Source=:memory:;"))
      {
        return new SQLiteVersionInfo(this.GetServerVersion(memoryConnection), nonBinaryGuid);
      }
    }

    /// <summary>
    /// Example: "SQLite,3.8;NonBinaryGuid" splits on ';' into "SQLite,3.8" and "NonBinaryGuid", the
    /// first part splits on ',' into "SQLite" and "3.8", the version comes from
    /// ParseVersion("3.8"), and the flag is true. Plain "SQLite" gives the default version with
    /// binary GUIDs.
    /// </summary>
    public SQLiteVersionInfo GetStorageForManifestToken(string manifestToken)
    {
      SQLiteVersionInfo explicitStorage = Devart.Data.SQLite.Entity.Configuration.SQLiteEntityProviderConfig.Instance.Workarounds.ExplicitStorage;
      if (explicitStorage != null)
      {
        return explicitStorage;
      }
      // A null or empty token is rejected before any splitting.
      if (string.IsNullOrEmpty(manifestToken))
      {
        throw ServerVersionResolver.UnexpectedManifestTokenError(manifestToken);
      }
      string[] tokenParts = manifestToken.Split(new char[]
      {
				';'
      }, StringSplitOptions.RemoveEmptyEntries);
      // At most two ';' parts are allowed: the provider name with an optional version, and one
      // optional flag.
      if (tokenParts.Length > 2)
      {
        throw ServerVersionResolver.UnexpectedManifestTokenError(manifestToken);
      }
      // Empty entries are kept here, so "SQLite," yields an empty version text that still goes
      // through ParseVersion.
      string[] nameParts = tokenParts[0].Split(new char[]
      {
				','
      }, StringSplitOptions.None);
      if (nameParts.Length > 2)
      {
        throw ServerVersionResolver.UnexpectedManifestTokenError(manifestToken);
      }
      System.Version version;
      string providerName = nameParts[0];
      // The comparison is exact and case-sensitive, so "sqlite" is rejected.
      if (providerName == "SQLite")
      {
        version = null;
      }
      else
      {
        throw ServerVersionResolver.UnexpectedManifestTokenError(manifestToken);
      }
      bool nonBinaryGuid;
      if (nameParts.Length == 2)
      {
        if (version != null)
        {
          throw ServerVersionResolver.UnexpectedManifestTokenError(manifestToken);
        }
        string versionText = nameParts[1];
        version = this.ParseVersion(versionText);
        // A null result from ParseVersion means the text was not a usable version; this throws
        // rather than falling back to the default.
        if (version == null)
        {
          throw ServerVersionResolver.UnexpectedManifestTokenError(manifestToken);
        }
      }
      // No version part was given, so the base default applies.
      if (version == null)
      {
        version = ServerVersionResolver.GetDefaultVersion();
      }
      // Contains tests each whole ';' part by exact, case-sensitive equality, so the flag has to
      // be spelled exactly "NonBinaryGuid".
      nonBinaryGuid = tokenParts.Contains("NonBinaryGuid");
      return new SQLiteVersionInfo(version, nonBinaryGuid);
    }

    /// <summary>
    /// Delegates unchanged to the base parser; this is the hook GetStorageForManifestToken calls.
    /// </summary>
    protected override Version ParseVersion(string versionText)
    {
      return base.ParseVersion(versionText);
    }
  }

  /// <summary>
  /// SQLite parameter builder: names are "$" plus a counter, DateTimeOffset values are wrapped in
  /// SQLiteDateTime and typed DateTime, GUID values are not rewritten as they are in the base, and
  /// the prepare and finalize hooks are empty.
  /// </summary>
  internal class SQLiteParameterBuilder : Devart.Common.Entity.ParameterBuilderBase
  {
    /// <summary>
    /// One shared instance keeps a single counter and parameter list for every caller that uses it,
    /// so generated names keep rising across uses.
    /// </summary>
    internal static SQLiteParameterBuilder Instance = new SQLiteParameterBuilder();

    public SQLiteParameterBuilder()
    {
    }

    /// <summary>
    /// Empty because the "$" is already part of each generated name; the base default is ":".
    /// </summary>
    public override string ParameterPrefix()
    {
      return string.Empty;
    }

    /// <summary>
    /// Pre-increments the shared counter, so with the counter at 0 the first name is "$1". Unlike
    /// the base version, it does not skip names already present in the parameter list.
    /// </summary>
    protected override string NextParameterName()
    {
      string prefix = "$";
      SQLiteParameterBuilder builder = this;
      int index = NextParameterIndex + 1;
      builder.NextParameterIndex = index;
      return prefix + index.ToString();
    }

    protected override Devart.Common.DbParameterBase CreateParameter()
    {
      return new SQLiteParameter();
    }

    /// <summary>
    /// Candidates come from a single DbType bucket. Two parameters match when type, direction,
    /// size, precision, scale and value agree, so two constants of 5 share one parameter;
    /// object.Equals also lets two null values match. Each candidate is cast to SQLiteParameter by
    /// the foreach.
    /// </summary>
    protected override Devart.Common.DbParameterBase FindEquivalentParameter(List<Devart.Common.DbParameterBase> candidates, Devart.Common.DbParameterBase parameter)
    {
      SQLiteParameter target = (SQLiteParameter)parameter;
      foreach (SQLiteParameter candidate in candidates)
      {
        if (candidate.SQLiteType == target.SQLiteType && candidate.Direction == target.Direction && candidate.Size == target.Size && candidate.Precision == target.Precision && candidate.Scale == target.Scale && object.Equals(candidate.Value, target.Value))
        {
          return candidate;
        }
      }
      return null;
    }

    /// <summary>
    /// For DateTimeOffset the value is split into its DateTime and Offset and replaced by an
    /// SQLiteDateTime, so 10:00 at +02:00 becomes DateTime 10:00 with a two-hour offset. It reads
    /// parameter.Value; InitializeParameter passes that same object as value. Other kinds, GUIDs
    /// included, only get the resolved DbType.
    /// </summary>
    protected override void AssignParameterValue(Devart.Common.DbParameterBase parameter, object value, DbType dbType, TypeUsage typeUsage)
    {
      if (typeUsage.PrimitiveTypeKind == Devart.Common.Entity.PrimitiveTypeKind.DateTimeOffset && value != null && value is DateTimeOffset)
      {
        DateTimeOffset offsetValue = (DateTimeOffset)parameter.Value;
        SQLiteDateTime sqliteValue = new SQLiteDateTime(offsetValue.DateTime, offsetValue.Offset);
        parameter.Value = sqliteValue;
      }
      parameter.DbType = dbType;
    }

    /// <summary>
    /// Returns DateTime to match the SQLiteDateTime that AssignParameterValue stores; unlike the
    /// base hook it does not set parameter.DbType, which AssignParameterValue does afterwards.
    /// </summary>
    protected override DbType ResolveDateTimeOffsetDbType(Devart.Common.DbParameterBase parameter, TypeUsage typeUsage)
    {
      return DbType.DateTime;
    }

    /// <summary>
    /// Both hooks are empty for SQLite, so parameters are sent exactly as they were built.
    /// </summary>
    public override void PrepareParameters(IEnumerable<DbParameter> parameters, Devart.Common.Entity.ProviderVersionInfo versionInfo)
    {
    }

    public override void FinalizeParameters(IEnumerable<DbParameter> parameters, Devart.Common.Entity.ProviderVersionInfo versionInfo)
    {
    }
  }

  /// <summary>
  /// Writes SQLite constants as SQL text: dates and times through SQLite date functions, binary as
  /// X'..' blob literals, and GUIDs as quoted text or as blobs depending on the storage settings.
  /// </summary>
  internal class SQLiteLiteralFormatter : Devart.Common.Entity.LiteralFormatter
  {
    /// <summary>
    /// Storage settings from the resolver; only IsNonBinaryGuid is read, by FormatGuid.
    /// </summary>
    private SQLiteVersionInfo versionInfo;

    public SQLiteLiteralFormatter(SQLiteVersionInfo versionInfo)
    {
      this.SetVersionInfo(versionInfo);
    }

    /// <summary>
    /// A value with zero milliseconds goes through datetime('yyyy-MM-dd HH:mm:ss'). Otherwise
    /// strftime with %f keeps the fraction, so a time of 05:06:07.089 is written as
    /// strftime('%Y-%m-%d %H:%M:%f', '... 05:06:07.089'). Ticks below one millisecond are dropped,
    /// and typeModifier is not used.
    /// </summary>
    internal override string FormatDateTime(object value, int typeModifier)
    {
      DateTime dateTime = (DateTime)value;
      StringBuilder builder = new StringBuilder(120);
      if (dateTime.Millisecond == 0)
      {
        builder.Append("datetime('");
        builder.Append(string.Format("{0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2}", new object[]
        {
          dateTime.Year,
          dateTime.Month,
          dateTime.Day,
          dateTime.Hour,
          dateTime.Minute,
          dateTime.Second
        }));
        builder.Append("')");
      }
      else
      {
        builder.Append("strftime('%Y-%m-%d %H:%M:%f', '");
        builder.Append(string.Format("{0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2}.{6:D3}", new object[]
        {
          dateTime.Year,
          dateTime.Month,
          dateTime.Day,
          dateTime.Hour,
          dateTime.Minute,
          dateTime.Second,
          dateTime.Millisecond
        }));
        builder.Append("')");
      }
      return builder.ToString();
    }

    /// <summary>
    /// Milliseconds are always written, so 1h 2m 3.5s becomes time('01:02:03.500'). Only the Hours
    /// component is written, so a span of one day and two hours comes out as 02:00:00.000.
    /// </summary>
    internal override string FormatTime(object value, int typeModifier)
    {
      StringBuilder builder = new StringBuilder(64);
      builder.Append("time('");
      TimeSpan time = (TimeSpan)value;
      builder.Append(string.Format("{0:D2}:{1:D2}:{2:D2}.{3:D3}", new object[]
      {
        time.Hours,
        time.Minutes,
        time.Seconds,
        time.Milliseconds
      }));
      builder.Append("')");
      return builder.ToString();
    }

    /// <summary>
    /// Written as text in the form that parameters store, with the offset: '2024-01-01 10:00:00+02:00'.
    /// </summary>
    internal override string FormatDateTimeOffset(object value, int typeModifier)
    {
      // The F digits drop trailing zeros of the fraction, and the invariant culture keeps the '-'
      // and ':' separators fixed.
      return this.FormatStringLiteral(((DateTimeOffset)value).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFFzzz", CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Two upper-case hex digits per byte inside X'...'; an empty array gives X''.
    /// </summary>
    internal override string FormatBinary(object value, int typeModifier)
    {
      StringBuilder builder = new StringBuilder();
      builder.Append("X'");
      byte[] bytes = (byte[])value;
      builder.Append(Devart.Common.Entity.LiteralFormatter.ToHexString(bytes));
      builder.Append("'");
      return builder.ToString();
    }

    /// <summary>
    /// With text GUIDs the base writes the quoted string form. Otherwise the 16 bytes from
    /// Guid.ToByteArray, whose first three fields are little-endian, become a blob literal, so the
    /// blob's byte order differs from the printed GUID text. The formatter's versionInfo must not
    /// be null here.
    /// </summary>
    internal override string FormatGuid(object value, int typeModifier)
    {
      Guid guid = (Guid)value;
      if (this.GetVersionInfo().IsNonBinaryGuid)
      {
        return base.FormatGuid(guid, typeModifier);
      }
      return this.FormatBinary(guid.ToByteArray(), typeModifier);
    }

    private SQLiteVersionInfo GetVersionInfo()
    {
      return this.versionInfo;
    }

    private void SetVersionInfo(SQLiteVersionInfo value)
    {
      this.versionInfo = value;
    }
  }
}

namespace Devart.Common.Entity
{
  /// <summary>
  /// Base for inline literal writers. FormatConstant reads a constant's value, kind and modifier,
  /// and FormatValue chooses the method for the kind. Numbers use the invariant culture when their
  /// runtime type is known, strings and GUIDs share one quoting routine, and date and time formats
  /// are left to each provider.
  /// </summary>
  internal abstract class LiteralFormatter
  {
    /// <summary>
    /// Indexed by a 4-bit value from 0 to 15, giving upper-case hex digits.
    /// </summary>
    private static readonly char[] HexDigits = new char[]
    {
      '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F'
    };

    internal abstract string FormatDateTime(object value, int typeModifier);

    internal abstract string FormatTime(object value, int typeModifier);

    protected LiteralFormatter()
    {
    }

    internal string FormatConstant(ConstantExpression constant)
    {
      return this.FormatValue(constant.Value, constant.GetPrimitiveTypeKind(), constant.GetTypeModifier());
    }

    /// <summary>
    /// Geometry and Geography share one path. Any kind without a case throws through
    /// ExceptionFactory. typeModifier is passed along, but none of the methods here read it.
    /// </summary>
    internal string FormatValue(object value, PrimitiveTypeKind kind, int typeModifier)
    {
      switch (kind)
      {
        case PrimitiveTypeKind.String:
          return this.FormatString(value, typeModifier);
        case PrimitiveTypeKind.Int32:
          return this.FormatInt32(value, typeModifier);
        case PrimitiveTypeKind.Int64:
          return this.FormatInt64(value, typeModifier);
        case PrimitiveTypeKind.Double:
          return this.FormatDouble(value, typeModifier);
        case PrimitiveTypeKind.Decimal:
          return this.FormatDecimal(value, typeModifier);
        case PrimitiveTypeKind.DateTime:
          return this.FormatDateTime(value, typeModifier);
        case PrimitiveTypeKind.Int16:
          return this.FormatInt16(value, typeModifier);
        case PrimitiveTypeKind.SByte:
          return this.FormatSByte(value, typeModifier);
        case PrimitiveTypeKind.Byte:
          return this.FormatByte(value, typeModifier);
        case PrimitiveTypeKind.Single:
          return this.FormatSingle(value, typeModifier);
        case PrimitiveTypeKind.DateTimeOffset:
          return this.FormatDateTimeOffset(value, typeModifier);
        case PrimitiveTypeKind.Time:
          return this.FormatTime(value, typeModifier);
        case PrimitiveTypeKind.Binary:
          return this.FormatBinary(value, typeModifier);
        case PrimitiveTypeKind.Boolean:
          return this.FormatBoolean(value, typeModifier);
        case PrimitiveTypeKind.Guid:
          return this.FormatGuid(value, typeModifier);
        case PrimitiveTypeKind.Geometry:
        case PrimitiveTypeKind.Geography:
          return this.FormatSpatial(value, typeModifier);
        default:
          throw ExceptionFactory.UnsupportedType(kind);
      }
    }

    /// <summary>
    /// The integer kinds rely on the boxed value's own ToString().
    /// </summary>
    internal virtual string FormatSByte(object value, int typeModifier)
    {
      return value.ToString();
    }

    internal virtual string FormatByte(object value, int typeModifier)
    {
      return value.ToString();
    }

    internal virtual string FormatInt16(object value, int typeModifier)
    {
      return value.ToString();
    }

    internal virtual string FormatInt32(object value, int typeModifier)
    {
      return value.ToString();
    }

    internal virtual string FormatInt64(object value, int typeModifier)
    {
      return value.ToString();
    }

    /// <summary>
    /// Accepts a boxed float, double or decimal, so a constant whose runtime type differs from its
    /// kind still prints with '.' as the decimal separator. Any other type falls back to the
    /// culture-dependent ToString().
    /// </summary>
    internal virtual string FormatSingle(object value, int typeModifier)
    {
      if (value is float)
      {
        return ((float)value).ToString(CultureInfo.InvariantCulture);
      }
      if (value is double)
      {
        return ((double)value).ToString(CultureInfo.InvariantCulture);
      }
      if (value is decimal)
      {
        return ((decimal)value).ToString(CultureInfo.InvariantCulture);
      }
      return value.ToString();
    }

    /// <summary>
    /// Same pattern as FormatSingle, with double checked first to match the kind.
    /// </summary>
    internal virtual string FormatDouble(object value, int typeModifier)
    {
      if (value is double)
      {
        return ((double)value).ToString(CultureInfo.InvariantCulture);
      }
      if (value is float)
      {
        return ((float)value).ToString(CultureInfo.InvariantCulture);
      }
      if (value is decimal)
      {
        return ((decimal)value).ToString(CultureInfo.InvariantCulture);
      }
      return value.ToString();
    }

    /// <summary>
    /// Same pattern as FormatSingle, with decimal checked first, so its exact digits are kept.
    /// </summary>
    internal virtual string FormatDecimal(object value, int typeModifier)
    {
      if (value is decimal)
      {
        return ((decimal)value).ToString(CultureInfo.InvariantCulture);
      }
      if (value is double)
      {
        return ((double)value).ToString(CultureInfo.InvariantCulture);
      }
      if (value is float)
      {
        return ((float)value).ToString(CultureInfo.InvariantCulture);
      }
      return value.ToString();
    }

    /// <summary>
    /// Throws NotSupportedException by default; providers that can write the type override it, as
    /// the SQLite formatter does.
    /// </summary>
    internal virtual string FormatDateTimeOffset(object value, int typeModifier)
    {
      throw this.CreateUnsupportedTypeException(PrimitiveTypeKind.DateTimeOffset);
    }

    /// <summary>
    /// A value that is not a string reaches the quoting routine as null through the as-cast.
    /// </summary>
    internal virtual string FormatString(object value, int typeModifier)
    {
      return this.FormatStringLiteral(value as string);
    }

    /// <summary>
    /// Binary literals throw NotSupportedException unless a provider overrides this method.
    /// </summary>
    internal virtual string FormatBinary(object value, int typeModifier)
    {
      throw this.CreateUnsupportedTypeException(PrimitiveTypeKind.Binary);
    }

    /// <summary>
    /// Booleans become the integers 1 and 0; a value that is not a bool throws InvalidCastException
    /// when it is unboxed.
    /// </summary>
    internal virtual string FormatBoolean(object value, int typeModifier)
    {
      return (bool)value ? "1" : "0";
    }

    /// <summary>
    /// Guid.ToString() gives the 36-character hyphenated lower-case form, which is then quoted.
    /// </summary>
    internal virtual string FormatGuid(object value, int typeModifier)
    {
      return this.FormatStringLiteral(((Guid)value).ToString());
    }

    /// <summary>
    /// Converts the value to its provider form and then to the database form through the default
    /// spatial services. The cast requires that form to be a string, which is then written as a
    /// quoted literal.
    /// </summary>
    private string FormatSpatial(object value, int typeModifier)
    {
      object providerValue = SpatialProviderValues.ToProviderValue(value);
      string text = (string)EntitySpatialServices.Default.ConvertToDbValue(providerValue);
      return this.FormatStringLiteral(text);
    }

    /// <summary>
    /// The high nibble is written first, so byte 0x3C gives "3C". The output is twice as long as
    /// the byte count.
    /// </summary>
    internal static string ToHexString(byte[] bytes)
    {
      StringBuilder builder = new StringBuilder(bytes.Length * 2);
      foreach (byte item in bytes)
      {
        builder.Append(HexDigits[item >> 4]);
        builder.Append(HexDigits[item & 0x0F]);
      }
      return builder.ToString();
    }

    /// <summary>
    /// All quoted text goes through ExpressionTranslator.QuoteString, so quoting and escaping are
    /// decided in one place.
    /// </summary>
    protected string FormatStringLiteral(string value)
    {
      return ExpressionTranslator.QuoteString(value);
    }

    /// <summary>
    /// The message names the kind, for example "Unsupported literal primitive type kind 'Binary'.".
    /// </summary>
    protected NotSupportedException CreateUnsupportedTypeException(PrimitiveTypeKind kind)
    {
      return new NotSupportedException(string.Format("Unsupported literal primitive type kind '{0}'.", kind));
    }
  }

  /// <summary>
  /// Defaults: parameter reuse off, parameters as literals on, inserts write NULL, and a fresh
  /// SqlOptions for batch updates. Through OptionsBase the group starts inactive until
  /// SetActive(true) is called.
  /// </summary>
  internal class SqlGenerationOptions : OptionsBase
  {
    /// <summary>
    /// Set only in the constructor because the setter is private; callers change batching by
    /// changing the returned object.
    /// </summary>
    private SqlOptions batchUpdates;
    private InsertNullBehaviour insertNullBehaviour;
    private bool reuseParameters;
    private bool parametersAsLiterals;

    public SqlGenerationOptions()
    {
      this.SetBatchUpdates(new SqlOptions());
      this.SetReuseParameters(false);
      this.SetParametersAsLiterals(true);
      this.SetInsertNullBehaviour(InsertNullBehaviour.InsertNull);
    }

    public SqlOptions GetBatchUpdates()
    {
      return this.batchUpdates;
    }

    private void SetBatchUpdates(SqlOptions value)
    {
      this.batchUpdates = value;
    }

    public InsertNullBehaviour GetInsertNullBehaviour()
    {
      return this.insertNullBehaviour;
    }

    public void SetInsertNullBehaviour(InsertNullBehaviour value)
    {
      this.insertNullBehaviour = value;
    }

    public bool GetReuseParameters()
    {
      return this.reuseParameters;
    }

    public void SetReuseParameters(bool value)
    {
      this.reuseParameters = value;
    }

    public bool GetParametersAsLiterals()
    {
      return this.parametersAsLiterals;
    }

    public void SetParametersAsLiterals(bool value)
    {
      this.parametersAsLiterals = value;
    }
  }

  /// <summary>
  /// Adds an on/off flag to an option group; it is off after construction.
  /// </summary>
  internal abstract class OptionsBase
  {
    private bool active;

    public OptionsBase()
    {
      this.SetActive(false);
    }

    public bool IsActive()
    {
      return this.active;
    }

    public void SetActive(bool value)
    {
      this.active = value;
    }
  }

  /// <summary>
  /// Hands out parameter names and, when ReuseParameters is on, reuses an equivalent parameter,
  /// grouped by DbType, in place of a new one.
  /// </summary>
  internal abstract class ParameterBuilderBase
  {
    /// <summary>
    /// Derived classes write this counter directly. The base names post-increment from "p0", while
    /// the SQLite override pre-increments and starts at "$1".
    /// </summary>
    protected int NextParameterIndex;
    /// <summary>
    /// Every stored parameter in creation order; the base NextParameterName checks candidate names
    /// against this list.
    /// </summary>
    private List<DbParameterBase> parameters;
    /// <summary>
    /// Groups stored parameters by DbType, so an equivalence search only scans parameters of the
    /// same type.
    /// </summary>
    private Dictionary<DbType, List<DbParameterBase>> parametersByType;
    /// <summary>
    /// Marks a parameter that holds the SRID of the parameter whose name is the rest of its name.
    /// </summary>
    internal const string SridSuffix = "_srid";
    /// <summary>
    /// WrapSpatialValue writes this value to DatabaseSpecificType when the spatial value is null;
    /// UnwrapSpatialValue uses the next constant the same way.
    /// </summary>
    internal const int NullWrapCode = 8001;
    internal const int NullUnwrapCode = 8002;

    protected abstract DbParameterBase FindEquivalentParameter(List<DbParameterBase> candidates, DbParameterBase parameter);

    protected abstract DbParameterBase CreateParameter();

    public abstract void PrepareParameters(IEnumerable<DbParameter> parameters, ProviderVersionInfo versionInfo);

    public abstract void FinalizeParameters(IEnumerable<DbParameter> parameters, ProviderVersionInfo versionInfo);

    public ParameterBuilderBase()
    {
      this.SetParameters(new List<DbParameterBase>());
      // The by-type index exists only when ReuseParameters is on; FindCachedParameter must not
      // be called otherwise, because the dictionary would be null.
      if (DbConfiguration2.DmlOptions.GetReuseParameters())
      {
        this.SetParametersByType(new Dictionary<DbType, List<DbParameterBase>>());
      }
    }

    public List<DbParameterBase> GetParameters()
    {
      return this.parameters;
    }

    private void SetParameters(List<DbParameterBase> value)
    {
      this.parameters = value;
    }

    public virtual string ParameterPrefix()
    {
      return ":";
    }

    private Dictionary<DbType, List<DbParameterBase>> GetParametersByType()
    {
      return this.parametersByType;
    }

    private void SetParametersByType(Dictionary<DbType, List<DbParameterBase>> value)
    {
      this.parametersByType = value;
    }

    /// <summary>
    /// The bucket key is the DbType the parameter has when this runs, so it must come after
    /// InitializeParameter, as it does in RegisterParameter and after renaming. Every parameter
    /// also goes into the flat list.
    /// </summary>
    private void StoreParameter(DbParameterBase parameter)
    {
      if (DbConfiguration2.DmlOptions.GetReuseParameters())
      {
        List<DbParameterBase> sameType;
        if (!this.GetParametersByType().TryGetValue(parameter.DbType, out sameType))
        {
          sameType = new List<DbParameterBase>();
          this.GetParametersByType().Add(parameter.DbType, sameType);
        }
        sameType.Add(parameter);
      }
      this.GetParameters().Add(parameter);
    }

    /// <summary>
    /// Requires reuse to be on. If no bucket exists for the DbType there is nothing to share, and
    /// the result is null.
    /// </summary>
    private DbParameterBase FindCachedParameter(DbParameterBase parameter)
    {
      List<DbParameterBase> sameType;
      if (!this.GetParametersByType().TryGetValue(parameter.DbType, out sameType))
      {
        return null;
      }
      return this.FindEquivalentParameter(sameType, parameter);
    }

    /// <summary>
    /// Tries p0, p1, ... and skips any name already stored. Example: with "p0" already in the list
    /// and the counter at 0, p0 is skipped, "p1" is returned, and the counter is left at 2.
    /// </summary>
    protected virtual string NextParameterName()
    {
      ParameterBuilderBase.ParameterNameFilter filter = new ParameterBuilderBase.ParameterNameFilter();
      do
      {
        filter.Name = "p" + NextParameterIndex.ToString(System.Globalization.CultureInfo.InvariantCulture);
        NextParameterIndex++;
      }
      while (this.GetParameters().Any(filter.MatchesName));
      return filter.Name;
    }

    /// <summary>
    /// Resolving comes first so that the DbType and any kind-specific setting are on the parameter.
    /// AssignParameterValue then receives the parameter's own current Value and sets the final
    /// DbType.
    /// </summary>
    internal void InitializeParameter(DbParameterBase parameter, TypeUsage typeUsage)
    {
      System.Data.DbType dbType = this.ResolveDbType(parameter, typeUsage);
      this.AssignParameterValue(parameter, parameter.Value, dbType, typeUsage);
    }

    /// <summary>
    /// GUIDs are sent as AnsiString text: a Guid value is replaced by its ToString() form, and a
    /// null or non-Guid value is left as it is but still typed AnsiString. Every other type just
    /// gets the resolved DbType.
    /// </summary>
    protected virtual void AssignParameterValue(DbParameterBase parameter, object value, System.Data.DbType dbType, TypeUsage typeUsage)
    {
      if (dbType == System.Data.DbType.Guid)
      {
        if (value != null && value is System.Guid)
        {
          parameter.Value = ((System.Guid)value).ToString();
        }
        parameter.DbType = System.Data.DbType.AnsiString;
        return;
      }
      parameter.DbType = dbType;
    }

    /// <summary>
    /// Fixed kinds set parameter.DbType here. Byte, SByte, Guid and DateTimeOffset go through
    /// virtual hooks that providers can override. The spatial kinds take their DbType from the
    /// spatial services without setting it, which leaves that to AssignParameterValue.
    /// </summary>
    protected System.Data.DbType ResolveDbType(DbParameterBase parameter, TypeUsage typeUsage)
    {
      if (parameter == null)
      {
        throw new System.ArgumentNullException("parameter");
      }
      if (typeUsage == null)
      {
        throw new System.ArgumentNullException("typeUsage");
      }
      // DateTime2 serves as the unresolved marker; none of the fixed branches below produce it.
      System.Data.DbType dbType = System.Data.DbType.DateTime2;
      switch (typeUsage.PrimitiveTypeKind)
      {
        case PrimitiveTypeKind.String:
          dbType = System.Data.DbType.String;
          parameter.DbType = dbType;
          break;
        case PrimitiveTypeKind.Int32:
          dbType = System.Data.DbType.Int32;
          parameter.DbType = dbType;
          break;
        case PrimitiveTypeKind.Int64:
          dbType = System.Data.DbType.Int64;
          parameter.DbType = dbType;
          break;
        case PrimitiveTypeKind.Double:
          dbType = System.Data.DbType.Double;
          parameter.DbType = dbType;
          break;
        case PrimitiveTypeKind.Decimal:
          dbType = System.Data.DbType.Decimal;
          parameter.DbType = dbType;
          break;
        case PrimitiveTypeKind.DateTime:
          dbType = System.Data.DbType.DateTime;
          parameter.DbType = dbType;
          break;
        case PrimitiveTypeKind.Int16:
          dbType = System.Data.DbType.Int16;
          parameter.DbType = dbType;
          break;
        case PrimitiveTypeKind.Byte:
          dbType = this.ResolveByteDbType(parameter, typeUsage);
          break;
        case PrimitiveTypeKind.SByte:
          dbType = this.ResolveSByteDbType(parameter, typeUsage);
          break;
        case PrimitiveTypeKind.Single:
          dbType = System.Data.DbType.Single;
          parameter.DbType = dbType;
          break;
        case PrimitiveTypeKind.Time:
          dbType = System.Data.DbType.Time;
          parameter.DbType = dbType;
          break;
        case PrimitiveTypeKind.Binary:
          dbType = System.Data.DbType.Binary;
          parameter.DbType = dbType;
          break;
        case PrimitiveTypeKind.Boolean:
          dbType = System.Data.DbType.Boolean;
          parameter.DbType = dbType;
          break;
        case PrimitiveTypeKind.Guid:
          dbType = this.ResolveGuidDbType(parameter, typeUsage);
          break;
        case PrimitiveTypeKind.DateTimeOffset:
          dbType = this.ResolveDateTimeOffsetDbType(parameter, typeUsage);
          break;
        case PrimitiveTypeKind.Geometry:
        case PrimitiveTypeKind.Geography:
          dbType = EntitySpatialServices.Default.DbType;
          break;
      }
      // Reached when the kind has no case in the switch, and it throws UnsupportedType with the
      // type usage.
      if (dbType == System.Data.DbType.DateTime2)
      {
        throw ExceptionFactory.UnsupportedType(typeUsage);
      }
      return dbType;
    }

    /// <summary>
    /// The default hooks set the matching DbType on the parameter and return it; the SQLite builder
    /// overrides only the DateTimeOffset hook.
    /// </summary>
    protected virtual System.Data.DbType ResolveGuidDbType(DbParameterBase parameter, TypeUsage typeUsage)
    {
      parameter.DbType = System.Data.DbType.Guid;
      return parameter.DbType;
    }

    protected virtual System.Data.DbType ResolveByteDbType(DbParameterBase parameter, TypeUsage typeUsage)
    {
      parameter.DbType = System.Data.DbType.Byte;
      return parameter.DbType;
    }

    protected virtual System.Data.DbType ResolveSByteDbType(DbParameterBase parameter, TypeUsage typeUsage)
    {
      parameter.DbType = System.Data.DbType.SByte;
      return parameter.DbType;
    }

    protected virtual System.Data.DbType ResolveDateTimeOffsetDbType(DbParameterBase parameter, TypeUsage typeUsage)
    {
      parameter.DbType = System.Data.DbType.DateTimeOffset;
      return parameter.DbType;
    }

    /// <summary>
    /// A name is taken from the counter even when RegisterParameter then returns an existing
    /// equivalent, so reused constants leave gaps: after "$1" is shared, the next new parameter is
    /// "$3".
    /// </summary>
    public DbParameterBase CreateConstantParameter(ConstantExpression constant)
    {
      DbParameterBase parameter = this.CreateParameter();
      parameter.ParameterName = this.NextParameterName();
      return this.RegisterParameter(parameter, constant, constant.Value);
    }

    /// <summary>
    /// Keeps the function's own parameter name and direction instead of a generated name. The value
    /// starts out null, so with reuse on it can match a stored parameter with the same type, facets
    /// and null value.
    /// </summary>
    public DbParameterBase CreateFunctionParameter(FunctionParameter functionParameter)
    {
      DbParameterBase parameter = this.CreateParameter();
      parameter.ParameterName = functionParameter.ParameterName;
      parameter.Direction = this.ToParameterDirection(functionParameter.Mode);
      return this.RegisterParameter(parameter, functionParameter, null);
    }

    /// <summary>
    /// Value is set before InitializeParameter because AssignParameterValue reads it and may
    /// rewrite it; the cache is then searched under the final DbType. On a hit the equivalent is
    /// returned, and the new parameter is neither stored nor used.
    /// </summary>
    private DbParameterBase RegisterParameter(DbParameterBase parameter, TypeUsage typeUsage, object value)
    {
      parameter.Value = value;
      this.InitializeParameter(parameter, typeUsage);
      if (DbConfiguration2.DmlOptions.GetReuseParameters())
      {
        DbParameterBase cached = this.FindCachedParameter(parameter);
        if (cached != null && cached != parameter)
        {
          return cached;
        }
      }
      this.StoreParameter(parameter);
      return parameter;
    }

    /// <summary>
    /// Builds a separate list for a function's parameters. It takes no names from the counter,
    /// stores nothing and skips the cache, so these parameters never take part in reuse.
    /// </summary>
    public virtual List<DbParameterBase> CreateParameters(FunctionParameterCollection functionParameters)
    {
      List<DbParameterBase> result = new List<DbParameterBase>();
      foreach (FunctionParameter functionParameter in functionParameters.GetItems())
      {
        DbParameterBase parameter = this.CreateParameter();
        parameter.ParameterName = functionParameter.ParameterName;
        parameter.Direction = this.ToParameterDirection(functionParameter.Mode);
        this.InitializeParameter(parameter, functionParameter);
        result.Add(parameter);
      }
      return result;
    }

    /// <summary>
    /// Maps each entity parameter mode to its ADO.NET direction; any other mode throws
    /// NotSupportedException.
    /// </summary>
    protected System.Data.ParameterDirection ToParameterDirection(ParameterMode mode)
    {
      switch (mode)
      {
        case ParameterMode.In:
          return System.Data.ParameterDirection.Input;
        case ParameterMode.InOut:
          return System.Data.ParameterDirection.InputOutput;
        case ParameterMode.Out:
          return System.Data.ParameterDirection.Output;
        case ParameterMode.ReturnValue:
          return System.Data.ParameterDirection.ReturnValue;
        default:
          throw new System.NotSupportedException();
      }
    }

    /// <summary>
    /// Gives each non-return parameter of an existing command the next generated name and returns
    /// the old names in order, so callers can map them back. Return-value parameters keep their
    /// names, are left out of the result, and have the typeUsages entry at the same index removed.
    /// With reuse on, an equivalent stored parameter replaces the renamed one in the command, but
    /// the old name is still recorded.
    /// </summary>
    internal System.Collections.Generic.List<string> RenameCommandParameters(System.Data.Common.DbCommand command, System.Collections.Generic.List<TypeUsage> typeUsages)
    {
      System.Collections.Generic.List<string> originalNames = new System.Collections.Generic.List<string>();
      // A command without parameters yields an empty list at once.
      if (command.Parameters.Count == 0)
      {
        return originalNames;
      }
      for (int index = 0; index < command.Parameters.Count; index++)
      {
        DbParameterBase parameter = (DbParameterBase)command.Parameters[index];
        if (parameter.Direction == System.Data.ParameterDirection.ReturnValue)
        {
          if (typeUsages != null)
          {
            typeUsages.RemoveAt(index);
          }
        }
        else
        {
          originalNames.Add(parameter.ParameterName);
          parameter.ParameterName = this.NextParameterName();
          if (DbConfiguration2.DmlOptions.GetReuseParameters())
          {
            DbParameterBase cached = this.FindCachedParameter(parameter);
            if (cached != null && cached != parameter)
            {
              command.Parameters[index] = cached;
              continue;
            }
          }
          this.StoreParameter(parameter);
        }
      }
      return originalNames;
    }

    /// <summary>
    /// For a null provider value, Value is left unchanged and the parameter is only marked with
    /// NullWrapCode. Otherwise the value is replaced by its database form, and DbType follows the
    /// spatial services.
    /// </summary>
    protected static void WrapSpatialValue(System.Data.Common.DbParameter parameter)
    {
      object providerValue = SpatialProviderValues.ToProviderValue(parameter.Value);
      if (providerValue == null)
      {
        ((DbParameterBase)parameter).DatabaseSpecificType = NullWrapCode;
        return;
      }
      parameter.Value = EntitySpatialServices.Default.ConvertToDbValue(providerValue);
      parameter.DbType = EntitySpatialServices.Default.DbType;
    }

    /// <summary>
    /// Replaces the spatial value with its coordinate system id, or marks a null value with
    /// NullUnwrapCode and leaves Value as it is.
    /// </summary>
    protected static void UnwrapSpatialValue(System.Data.Common.DbParameter parameter)
    {
      if (SpatialProviderValues.ToProviderValue(parameter.Value) == null)
      {
        ((DbParameterBase)parameter).DatabaseSpecificType = NullUnwrapCode;
        return;
      }
      parameter.Value = SpatialProviderValues.GetCoordinateSystemId(parameter.Value);
    }

    /// <summary>
    /// Works like WrapSpatialValue without the null check, so a null provider value is handed
    /// straight to ConvertToDbValue.
    /// </summary>
    internal static void ConvertSpatialValue(System.Data.Common.DbParameter parameter)
    {
      object providerValue = SpatialProviderValues.ToProviderValue(parameter.Value);
      parameter.Value = EntitySpatialServices.Default.ConvertToDbValue(providerValue);
      parameter.DbType = EntitySpatialServices.Default.DbType;
    }

    /// <summary>
    /// For a parameter named "p3_srid", finds "p3" in parameters by exact name and copies that
    /// parameter's SRID into this one. An SRID of 0 or -1 leaves Value unchanged. A name without
    /// the suffix, or a missing source, throws InvalidOperationException.
    /// </summary>
    internal static void SetDependentSrid(System.Data.Common.DbParameter parameter, System.Collections.Generic.IEnumerable<System.Data.Common.DbParameter> parameters)
    {
      if (!parameter.ParameterName.EndsWith("_srid"))
      {
        throw new System.InvalidOperationException(string.Format("Invalid DependentSpatialSrid parameter name '{0}'.", parameter.ParameterName));
      }
      string sourceName = parameter.ParameterName.Remove(parameter.ParameterName.Length - "_srid".Length);
      System.Data.Common.DbParameter source = null;
      int srid;
      foreach (System.Data.Common.DbParameter candidate in parameters)
      {
        if (candidate.ParameterName == sourceName)
        {
          source = candidate;
          break;
        }
      }
      if (source == null)
      {
        throw new System.InvalidOperationException(string.Format("Invalid source in DependentSpatialSrid parameter '{0}'.", parameter.ParameterName));
      }
      srid = SpatialProviderValues.GetCoordinateSystemId(source.Value);
      if (srid != 0 && srid != -1)
      {
        parameter.Value = srid;
      }
    }

    /// <summary>
    /// Holds the candidate name so that MatchesName can serve as the predicate for Any; == compares
    /// names ordinally and case-sensitively.
    /// </summary>
    private sealed class ParameterNameFilter
    {
      public string Name;

      public ParameterNameFilter()
      {
      }

      internal bool MatchesName(DbParameterBase parameter)
      {
        return parameter.ParameterName == this.Name;
      }
    }
  }

  /// <summary>
  /// Root of the command trees: GetTreeKind gives the tree's kind, and IsModifying defaults to
  /// false, so only modifying trees need to override it.
  /// </summary>
  internal abstract class CommandTreeBase
  {
    public abstract DbCommandTreeKind GetTreeKind();

    public virtual bool IsModifying()
    {
      return false;
    }

    protected CommandTreeBase()
    {
    }
  }

  /// <summary>
  /// Holds a query expression, its projected parameters and a row count that stays 0 until
  /// SetRowCount is called.
  /// </summary>
  internal class QueryCommandTree : CommandTreeBase
  {
    private QueryExpression queryExpression;
    private List<FunctionParameter> projections;
    private int rowCount;

    public QueryCommandTree(QueryExpression queryExpression, List<FunctionParameter> projections)
    {
      this.SetQueryExpression(queryExpression);
      this.SetProjections(projections);
    }

    public QueryExpression GetQueryExpression()
    {
      return this.queryExpression;
    }

    public void SetQueryExpression(QueryExpression value)
    {
      this.queryExpression = value;
    }

    public List<FunctionParameter> GetProjections()
    {
      return this.projections;
    }

    private void SetProjections(List<FunctionParameter> value)
    {
      this.projections = value;
    }

    public override DbCommandTreeKind GetTreeKind()
    {
      return DbCommandTreeKind.Query;
    }

    public int GetRowCount()
    {
      return this.rowCount;
    }

    public void SetRowCount(int value)
    {
      this.rowCount = value;
    }
  }

  /// <summary>
  /// Works out once which tool is hosting the process, from its lower-cased process name, and keeps
  /// the answer in a static field.
  /// </summary>
  internal static class HostDetector
  {
    private static ExecutionMode currentHost;

    /// <summary>
    /// Detection runs only while the cached value still equals NotDetected; after that, the stored
    /// result is returned.
    /// </summary>
    public static ExecutionMode CurrentHost()
    {
      if (HostDetector.currentHost == ExecutionMode.NotDetected)
      {
        HostDetector.DetectHost();
      }
      return HostDetector.currentHost;
    }

    /// <summary>
    /// Any exception while reading the name gives Unknown, which is cached like every other result,
    /// so detection is not retried. Names are matched exactly: "devenv" and the entitydeveloper
    /// names mean DesignTime, "edmgen" and "edmgen2" mean EdmGen, "migrate" and "ef6" mean
    /// Migrations, and every other name means Runtime.
    /// </summary>
    private static void DetectHost()
    {
      string processName = null;
      try
      {
        processName = HostDetector.GetProcessName();
      }
      catch (Exception)
      {
        HostDetector.currentHost = ExecutionMode.Unknown;
        return;
      }
      switch (processName)
      {
        case "devenv":
        case "entitydeveloper":
        case "entitydeveloper.vshost":
          HostDetector.currentHost = ExecutionMode.DesignTime;
          return;
        case "edmgen":
        case "edmgen2":
          HostDetector.currentHost = ExecutionMode.EdmGen;
          return;
        case "migrate":
        case "ef6":
          HostDetector.currentHost = ExecutionMode.Migrations;
          return;
      }
      HostDetector.currentHost = ExecutionMode.Runtime;
    }

    /// <summary>
    /// If ProcessName is empty, the main module's file name without its extension is used instead.
    /// Both paths lower-case the name with the invariant culture, so "DevEnv" matches "devenv".
    /// </summary>
    private static string GetProcessName()
    {
      Process process = Process.GetCurrentProcess();
      string name = process.ProcessName;
      if (string.IsNullOrEmpty(name))
      {
        name = Path.GetFileNameWithoutExtension(process.MainModule.FileName).ToLowerInvariant();
      }
      else
      {
        name = name.ToLowerInvariant();
      }
      return name;
    }
  }
}
