using System.Data.Entity.Core.Common;
using System.Xml;

namespace Devart.Common.Entity
{
  /// <summary>
  /// The provider manifest read from the provider's manifest XML, with the column type text that
  /// DDL needs.
  /// </summary>
  internal abstract class DbProviderManifestAdapter : DbXmlEnabledProviderManifest
  {
    protected DbProviderManifestAdapter(XmlReader reader)
      : base(reader)
    {
    }

    /// <summary>
    /// The DDL type of a column of the given model type; storeType, when given, is the type the
    /// model names for the column.
    /// </summary>
    internal abstract string GetColumnType(System.Data.Entity.Core.Metadata.Edm.TypeUsage edmType, bool isIdentity, string storeType);
  }
}
