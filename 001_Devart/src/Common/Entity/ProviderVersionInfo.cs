/*
 * Holds a provider version and derives a provider name from it on first use. Subclasses prepare
 * the version and build the versioned name. Name caches the result, so a later change to the
 * workaround flag does not affect an instance whose name was already read.
 */
using System;

namespace Devart.Common.Entity
{
  internal abstract class ProviderVersionInfo
  {
    private string _invariantName;
    private Version _version;

    internal const int UnversionedMajor = 999;

    protected abstract void PrepareVersion(Version version);
    protected abstract string BuildVersionName(Version version);
    protected abstract string GetProviderName();

    protected ProviderVersionInfo(Version version)
    {
      Guard.RequireNotNull(version, "version");
      this.Version = version;
    }

    private string GetInvariantName(Version version)
    {
      PrepareVersion(version);

      // When the workaround flag is on, the plain provider name is returned and the version is
      // ignored, though PrepareVersion has still run first.
      if (DbConfiguration2.Workarounds.UseInvariantProviderManifestToken)
        return GetProviderName();

      return BuildVersionName(version);
    }

    public Version Version
    {
      get
      {
        return _version;
      }
      private set
      {
        _version = value;
      }
    }

    public string Name
    {
      get
      {
        if (_invariantName == null)
          _invariantName = GetInvariantName(Version);
        return _invariantName;
      }
    }

    public string VersionText
    {
      get
      {
        // Majors at or above UnversionedMajor give empty text: 999.0 gives an empty string, while
        // 3.8 gives '3.8'.
        if (Version.Major < UnversionedMajor)
          return Version.ToString();
        else
          return string.Empty;
      }
    }

    protected static NotSupportedException CreateNotSupportedException(string productName)
    {
      return new NotSupportedException("ADO.NET Entity Framework is supported for " + productName + ".");
    }
  }
}
