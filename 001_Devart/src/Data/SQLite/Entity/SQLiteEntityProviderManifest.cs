/*
 * Acts as the SQLite provider manifest for Entity Framework. It maps EDM primitive types to SQLite
 * store types and back, builds the column type text for DDL, and escapes LIKE arguments. The base
 * class is handed an XML reader from CreateManifestReader, which loads the embedded manifest and
 * appends a Function element for each [DbFunction] method of the three function classes. Queries
 * can then use those methods as store functions. GetStoreType maps by primitive kind and facets,
 * GetColumnType builds on it for CREATE TABLE text, and GetEdmType maps store types back to EDM
 * ones. The version info is only kept and handed out through GetVersionInfo.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Devart.Common.Entity;
using TypeUsage = System.Data.Entity.Core.Metadata.Edm.TypeUsage;
using PrimitiveTypeKind = System.Data.Entity.Core.Metadata.Edm.PrimitiveTypeKind;

namespace Devart.Data.SQLite.Entity
{
  /// <summary>
  /// The SQLite provider manifest: the store types of SQLiteProviderManifest.xml and, as store
  /// functions, every [DbFunction] of SQLiteFunctions, SQLiteTextFunctions and
  /// SQLiteAggregateFunctions.
  /// </summary>
  internal class SQLiteEntityProviderManifest : DbProviderManifestAdapter
  {
    /// <summary>
    /// Namespace of the manifest's elements. The Functions element is looked up in it and every
    /// added element is created in it, so the base reader treats them as manifest elements.
    /// </summary>
    private const string ManifestNamespace = "http://schemas.microsoft.com/ado/2006/04/edm/providermanifest";
    private readonly SQLiteVersionInfo versionInfo;

    /// <summary>
    /// The manifest XML is built by a static call, because the base constructor needs the reader
    /// before any instance state exists.
    /// </summary>
    public SQLiteEntityProviderManifest(SQLiteVersionInfo versionInfo)
      : base(CreateManifestReader())
    {
      this.versionInfo = versionInfo;
    }

    internal SQLiteVersionInfo GetVersionInfo()
    {
      return versionInfo;
    }

    internal override string GetColumnType(TypeUsage edmType, bool isIdentity, string storeType)
    {
      // The cast assumes a primitive EDM type; any other type fails here.
      PrimitiveTypeKind kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
      // An integer identity key is declared "integer" so that it is the table's rowid.
      if (isIdentity && (kind == PrimitiveTypeKind.Int32 || kind == PrimitiveTypeKind.Int64))
        return "integer";
      // An explicit store type, when one is given, wins over the facets for every column that is
      // not an integer identity.
      if (!string.IsNullOrEmpty(storeType))
        return storeType;
      TypeUsage store = GetStoreType(edmType);
      string name = store.EdmType.Name;
      Facet facet;
      // A decimal whose Precision facet has a value gets precision and scale. For example,
      // precision 18 and scale 2 give decimal(18,2). Scale is read through the indexer.
      if (kind == PrimitiveTypeKind.Decimal && store.Facets.TryGetValue("Precision", false, out facet) && facet.Value != null)
        return string.Format("{0}({1},{2})", name, facet.Value, store.Facets["Scale"].Value);
      // Bounded strings carry their length, so varchar with MaxLength 50 gives varchar(50).
      // Unbounded strings map to text and stay plain text.
      if (kind == PrimitiveTypeKind.String && name != "text" && store.Facets.TryGetValue("MaxLength", false, out facet) && facet.Value is int && !facet.IsUnbounded)
        return string.Format("{0}({1})", name, facet.Value);
      return name;
    }

    public override TypeUsage GetEdmType(TypeUsage storeType)
    {
      // The store type's primitive kind picks the EDM primitive. Strings always come back as
      // Unicode, and binaries never as fixed-length.
      PrimitiveType edmPrimitive = PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind);
      Facet maxLength, precision, scale;
      storeType.Facets.TryGetValue("MaxLength", false, out maxLength);
      switch (edmPrimitive.PrimitiveTypeKind)
      {
        case PrimitiveTypeKind.String:
          // Only char is fixed-length; varchar and text are variable.
          bool fixedLength = storeType.EdmType.Name == "char";
          // text, or a MaxLength that is missing, unbounded or null, gives an unbounded string.
          // Otherwise the length carries over, so varchar(50) gives a 50-character string.
          if (maxLength == null || maxLength.IsUnbounded || maxLength.Value == null || storeType.EdmType.Name == "text")
            return TypeUsage.CreateStringTypeUsage(edmPrimitive, true, fixedLength);
          return TypeUsage.CreateStringTypeUsage(edmPrimitive, true, fixedLength, (int)maxLength.Value);
        case PrimitiveTypeKind.Binary:
          if (maxLength == null || maxLength.IsUnbounded || maxLength.Value == null)
            return TypeUsage.CreateBinaryTypeUsage(edmPrimitive, false);
          return TypeUsage.CreateBinaryTypeUsage(edmPrimitive, false, (int)maxLength.Value);
        case PrimitiveTypeKind.Decimal:
          // Precision and scale carry over only when both facets hold bytes; otherwise the default
          // decimal usage is made.
          if (storeType.Facets.TryGetValue("Precision", false, out precision) && storeType.Facets.TryGetValue("Scale", false, out scale)
              && precision.Value is byte && scale.Value is byte)
            return TypeUsage.CreateDecimalTypeUsage(edmPrimitive, (byte)precision.Value, (byte)scale.Value);
          return TypeUsage.CreateDecimalTypeUsage(edmPrimitive);
        case PrimitiveTypeKind.DateTime:
          // Date and time usages are made with a null precision.
          return TypeUsage.CreateDateTimeTypeUsage(edmPrimitive, null);
        case PrimitiveTypeKind.Time:
          return TypeUsage.CreateTimeTypeUsage(edmPrimitive, null);
        case PrimitiveTypeKind.DateTimeOffset:
          return TypeUsage.CreateDateTimeOffsetTypeUsage(edmPrimitive, null);
        default:
          return TypeUsage.CreateDefaultTypeUsage(edmPrimitive);
      }
    }

    public override TypeUsage GetStoreType(TypeUsage edmType)
    {
      // Any non-primitive EDM type is rejected with ArgumentException.
      PrimitiveType edmPrimitive = edmType.EdmType as PrimitiveType;
      if (edmPrimitive == null)
        throw new ArgumentException(string.Format("The type '{0}' is not a primitive type.", edmType.EdmType.FullName));
      Facet maxLength, fixedLength, precision, scale;
      // MaxLength counts as bounded only when it is present, not Unbounded, and has a value.
      // Strings and binaries are mapped by this.
      bool bounded = edmType.Facets.TryGetValue("MaxLength", false, out maxLength) && !maxLength.IsUnbounded && maxLength.Value != null;
      switch (edmPrimitive.PrimitiveTypeKind)
      {
        case PrimitiveTypeKind.String:
          bool isFixed = edmType.Facets.TryGetValue("FixedLength", false, out fixedLength) && fixedLength.Value != null && (bool)fixedLength.Value;
          // Unbounded strings become text whatever FixedLength says. Bounded ones become char when
          // fixed and varchar otherwise; for example, MaxLength 10 with FixedLength true gives
          // char with length 10.
          if (!bounded)
            return TypeUsage.CreateStringTypeUsage(StoreType("text"), true, false);
          return TypeUsage.CreateStringTypeUsage(StoreType(isFixed ? "char" : "varchar"), true, isFixed, (int)maxLength.Value);
        case PrimitiveTypeKind.Binary:
          // Binaries are always blob; a bound only adds the length facet.
          if (!bounded)
            return TypeUsage.CreateBinaryTypeUsage(StoreType("blob"), false);
          return TypeUsage.CreateBinaryTypeUsage(StoreType("blob"), false, (int)maxLength.Value);
        case PrimitiveTypeKind.Decimal:
          if (edmType.Facets.TryGetValue("Precision", false, out precision) && edmType.Facets.TryGetValue("Scale", false, out scale)
              && precision.Value is byte && scale.Value is byte)
            return TypeUsage.CreateDecimalTypeUsage(StoreType("decimal"), (byte)precision.Value, (byte)scale.Value);
          return TypeUsage.CreateDecimalTypeUsage(StoreType("decimal"));
        case PrimitiveTypeKind.DateTime:
          return TypeUsage.CreateDateTimeTypeUsage(StoreType("datetime"), null);
        case PrimitiveTypeKind.Time:
          return TypeUsage.CreateTimeTypeUsage(StoreType("time"), null);
        case PrimitiveTypeKind.DateTimeOffset:
          return TypeUsage.CreateDateTimeOffsetTypeUsage(StoreType("datetimeoffset"), null);
        case PrimitiveTypeKind.Boolean:
          return TypeUsage.CreateDefaultTypeUsage(StoreType("boolean"));
        case PrimitiveTypeKind.Byte:
          return TypeUsage.CreateDefaultTypeUsage(StoreType("tinyint"));
        case PrimitiveTypeKind.Int16:
          return TypeUsage.CreateDefaultTypeUsage(StoreType("smallint"));
        case PrimitiveTypeKind.Int32:
          return TypeUsage.CreateDefaultTypeUsage(StoreType("int"));
        case PrimitiveTypeKind.Int64:
          // Int64 maps to integer while Int32 maps to int, but GetColumnType still returns integer
          // for identity keys of either kind.
          return TypeUsage.CreateDefaultTypeUsage(StoreType("integer"));
        case PrimitiveTypeKind.Single:
          return TypeUsage.CreateDefaultTypeUsage(StoreType("float"));
        case PrimitiveTypeKind.Double:
          return TypeUsage.CreateDefaultTypeUsage(StoreType("double"));
        case PrimitiveTypeKind.Guid:
          return TypeUsage.CreateDefaultTypeUsage(StoreType("guid"));
        default:
          // Kinds with no branch here, such as SByte, throw NotSupportedException.
          throw new NotSupportedException(string.Format("SQLite has no store type for the type '{0}'.", edmPrimitive.Name));
      }
    }

    /// <summary>
    /// LIKE patterns are escaped with '\' unless the query options turn escaping off.
    /// </summary>
    public override bool SupportsEscapingLikeArgument(out char escapeCharacter)
    {
      escapeCharacter = '\\';
      return !DbConfiguration2.QueryOptions.NoEscapeLike;
    }

    public override string EscapeLikeArgument(string argument)
    {
      // The escape character is doubled first, so the escapes added for % and _ are not doubled
      // again. For example, a_b% becomes a\_b\%.
      return argument.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_");
    }

    public override bool SupportsInExpression()
    {
      return true;
    }

    protected override XmlReader GetDbInformation(string informationType)
    {
      // The provider supplies no information of this kind, so every request throws.
      throw new NotSupportedException(string.Format("The provider does not supply '{0}'.", informationType));
    }

    private PrimitiveType StoreType(string name)
    {
      // Every name that GetStoreType passes here must be defined as a store type in the manifest
      // XML.
      return StoreTypeNameToStorePrimitiveType[name];
    }

    /// <summary>
    /// Reads the manifest resource and adds a store function for each distinct signature of the
    /// function classes' [DbFunction] methods.
    /// </summary>
    private static XmlReader CreateManifestReader()
    {
      XDocument manifest;
      // The stream is disposed once the document is loaded, and the resource name must match the
      // embedded file's full name.
      using (Stream stream = typeof(SQLiteEntityProviderManifest).Assembly.GetManifestResourceStream("Devart.Data.SQLite.Entity.SQLiteProviderManifest.xml"))
        manifest = XDocument.Load(stream);
      XNamespace ns = ManifestNamespace;
      // The manifest must already contain a Functions element; the generated functions are
      // appended after its existing entries.
      XElement functions = manifest.Root.Element(ns + "Functions");
      HashSet<string> signatures = new HashSet<string>();
      foreach (Type type in new[] { typeof(SQLiteFunctions), typeof(SQLiteTextFunctions), typeof(SQLiteAggregateFunctions) })
      {
        // Only public static methods are scanned, and only those marked with DbFunctionAttribute
        // are kept.
        foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Static))
        {
          DbFunctionAttribute attribute = method.GetCustomAttribute<DbFunctionAttribute>();
          if (attribute == null)
            continue;
          ParameterInfo[] parameters = method.GetParameters();
          // A method taking a single IEnumerable<T> is an aggregate, and its parameter is typed
          // Collection(T). For example, a method on IEnumerable<double> gets the parameter type
          // Collection(Double).
          bool aggregate = parameters.Length == 1 && parameters[0].ParameterType.IsGenericType
            && parameters[0].ParameterType.GetGenericTypeDefinition() == typeof(IEnumerable<>);
          string[] parameterTypes = parameters.Select(p => aggregate ? "Collection(" + EdmTypeName(p.ParameterType.GetGenericArguments()[0]) + ")" : EdmTypeName(p.ParameterType)).ToArray();
          // The signature is the function name plus its parameter types. Overloads with different
          // types are all added, while an identical signature found again is added only once.
          if (!signatures.Add(attribute.FunctionName + "(" + string.Join(",", parameterTypes) + ")"))
            continue;
          // Every function is marked built-in and gets its return type's EDM name. Parameters keep
          // the CLR parameter names, all with mode In.
          XElement function = new XElement(ns + "Function",
            new XAttribute("Name", attribute.FunctionName),
            new XAttribute("Aggregate", aggregate),
            new XAttribute("BuiltIn", true),
            new XElement(ns + "ReturnType", new XAttribute("Type", EdmTypeName(method.ReturnType))));
          for (int i = 0; i < parameters.Length; i++)
            function.Add(new XElement(ns + "Parameter", new XAttribute("Name", parameters[i].Name),
              new XAttribute("Type", parameterTypes[i]), new XAttribute("Mode", "In")));
          functions.Add(function);
        }
      }
      return manifest.CreateReader();
    }

    private static string EdmTypeName(Type clrType)
    {
      // Nullable types take their underlying type's name, so int? and int both give Int32.
      clrType = Nullable.GetUnderlyingType(clrType) ?? clrType;
      if (clrType == typeof(byte[]))
        return "Binary";
      if (clrType == typeof(TimeSpan))
        return "Time";
      // DateTimeOffset and Guid use their CLR type names. Everything else falls to the TypeCode
      // name, such as String, Double or Int64, and a class type gives Object.
      if (clrType == typeof(DateTimeOffset) || clrType == typeof(Guid))
        return clrType.Name;
      return Type.GetTypeCode(clrType).ToString();
    }
  }
}
