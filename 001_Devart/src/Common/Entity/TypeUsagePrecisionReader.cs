using System.Data.Entity.Core.Metadata.Edm;

namespace Devart.Common.Entity
{
  internal static class TypeUsagePrecisionReader
  {
    /// <summary>
    /// Reads the Precision facet of a type usage; false when it has none.
    /// </summary>
    internal static bool TryGetPrecision(System.Data.Entity.Core.Metadata.Edm.TypeUsage typeUsage, out byte precision)
    {
      Facet facet;
      if (typeUsage != null && typeUsage.Facets.TryGetValue("Precision", false, out facet) && facet.Value is byte)
      {
        precision = (byte)facet.Value;
        return true;
      }
      precision = 0;
      return false;
    }
  }
}
