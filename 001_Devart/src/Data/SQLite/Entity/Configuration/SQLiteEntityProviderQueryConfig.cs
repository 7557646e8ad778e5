using System.ComponentModel;

namespace Devart.Data.SQLite.Entity.Configuration
{
  /// <summary>
  /// Configuration for query options.
  /// </summary>
  public class SQLiteEntityProviderQueryConfig
  {
    internal SQLiteEntityProviderQueryConfig()
    {
    }

    /// <summary>
    /// Specifies the NoEscapeLike.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool NoEscapeLike
    {
      get { return Devart.Common.Entity.DbConfiguration2.QueryOptions.NoEscapeLike; }
      set { Devart.Common.Entity.DbConfiguration2.QueryOptions.NoEscapeLike = value; }
    }

    /// <summary>
    /// Specifies whether LIKE searches should be case insensitive.
    /// </summary>
    public bool CaseInsensitiveLike
    {
      get { return Devart.Common.Entity.DbConfiguration2.QueryOptions.CaseInsensitiveLike; }
      set { Devart.Common.Entity.DbConfiguration2.QueryOptions.CaseInsensitiveLike = value; }
    }

    /// <summary>
    /// Specifies whether CompareTo() comparisons should be case insensitive.
    /// </summary>
    public bool CaseInsensitiveComparison
    {
      get { return Devart.Common.Entity.DbConfiguration2.QueryOptions.CaseInsensitiveComparison; }
      set { Devart.Common.Entity.DbConfiguration2.QueryOptions.CaseInsensitiveComparison = value; }
    }

    /// <summary>
    /// Specifies whether to use the C# language null comparison behavior.
    /// </summary>
    public bool UseCSharpNullComparisonBehavior
    {
      get { return Devart.Common.Entity.DbConfiguration2.QueryOptions.UseCSharpNullComparisonBehavior; }
      set { Devart.Common.Entity.DbConfiguration2.QueryOptions.UseCSharpNullComparisonBehavior = value; }
    }
    
    /// <summary>
    /// Specifies the optimizations.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public QueryOptimizations Optimizations
    {
      get { return (QueryOptimizations)Devart.Common.Entity.DbConfiguration2.QueryOptions.Optimizations; }
      set { Devart.Common.Entity.DbConfiguration2.QueryOptions.Optimizations = (global::Devart.Common.Entity.ProviderOptions)value; }
    }
  }
}
