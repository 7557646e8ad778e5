namespace Devart.Common.Entity
{
  internal class ProviderFlags
  {
    private bool ignoreSchemaName;
    private bool ignoreDboSchemaName;
    private bool disableQuoting;
    private bool useInvariantManifestToken;
    private bool skipVersionCheck;
    private bool? preferredFlag;
    private ProviderOptions databaseBehaviour;

    public ProviderFlags()
    {
      IgnoreSchemaName = false;
      IgnoreDboSchemaName = false;
      DisableQuoting = false;
      SkipVersionCheck = false;
      DatabaseBehaviour = ProviderOptions.None;
      UseInvariantManifestToken = false;
    }

    public bool IgnoreSchemaName
    {
      get { return ignoreSchemaName; }
      set { ignoreSchemaName = value; }
    }

    public bool IgnoreDboSchemaName
    {
      get { return ignoreDboSchemaName; }
      set { ignoreDboSchemaName = value; }
    }

    public bool DisableQuoting
    {
      get { return disableQuoting; }
      set { disableQuoting = value; }
    }

    public bool UseInvariantManifestToken
    {
      get { return useInvariantManifestToken; }
      set { useInvariantManifestToken = value; }
    }

    public bool SkipVersionCheck
    {
      get { return skipVersionCheck; }
      set { skipVersionCheck = value; }
    }

    public bool? PreferredFlag
    {
      get { return preferredFlag; }
      set { preferredFlag = value; }
    }

    public ProviderOptions DatabaseBehaviour
    {
      get { return databaseBehaviour; }
      set { databaseBehaviour = value; }
    }

    public bool HasFlag(ProviderOptions flag)
    {
      return (DatabaseBehaviour & flag) == flag;
    }
  }
}
