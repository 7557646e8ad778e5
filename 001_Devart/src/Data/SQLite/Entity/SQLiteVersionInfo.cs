/*
 * Builds the SQLite provider name from a version and a non-binary GUID flag. Version 3.8 with the
 * flag on gives 'SQLite, 3.8;NonBinaryGuid', and major 999 with the flag off gives 'SQLite'.
 */
using System;
using System.Text;
using Devart.Common.Entity;

namespace Devart.Data.SQLite.Entity
{
  internal class SQLiteVersionInfo : ProviderVersionInfo
  {
    private const string _providerInvariantName = "SQLite";
    private const string NonBinaryGuidPart = "NonBinaryGuid";

    private bool _nonBinaryGuid;

    public SQLiteVersionInfo(Version version, bool nonBinaryGuid)
        : base(version)
    {
      // Set in the constructor, before Name can first be read, because the base builds the name
      // lazily; BuildVersionName therefore sees this flag.
      this.IsNonBinaryGuid = nonBinaryGuid;
    }

    protected override void PrepareVersion(Version version)
    {
    }

    protected override string BuildVersionName(Version version)
    {
      StringBuilder str = new StringBuilder();

      str.Append(_providerInvariantName);

      if (version.Major != UnversionedMajor)
      {
        str.Append(", ");
        str.Append(version.ToString());
      }

      if (this.IsNonBinaryGuid)
      {
        str.Append(";");
        str.Append(NonBinaryGuidPart);
      }

      return str.ToString();
    }

    protected override string GetProviderName()
    {
      return _providerInvariantName;
    }

    public bool IsNonBinaryGuid
    {
      get
      {
        return _nonBinaryGuid;
      }
      private set
      {
        _nonBinaryGuid = value;
      }
    }
  }
}
