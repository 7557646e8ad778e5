/*
 * Four boolean switches covering schema names, quoting and the provider manifest token. The
 * constructor sets each one to false explicitly, which matches the field defaults, so a new
 * instance has every switch off until a caller sets it.
 */
namespace Devart.Common.Entity
{
  /// <summary>
  /// The workaround options; every one starts off.
  /// </summary>
  internal class TableOptions
  {
    private bool _ignoreSchemaName;
    /// <summary>
    /// Kept separate from IgnoreSchemaName; nothing here makes either switch imply the other.
    /// </summary>
    private bool _ignoreDboSchemaName;
    private bool _disableQuoting;
    private bool _useInvariantProviderManifestToken;

    public TableOptions()
    {
      IgnoreSchemaName = false;
      IgnoreDboSchemaName = false;
      DisableQuoting = false;
      UseInvariantProviderManifestToken = false;
    }

    public bool IgnoreSchemaName
    {
      get { return this._ignoreSchemaName; }
      set { this._ignoreSchemaName = value; }
    }

    public bool IgnoreDboSchemaName
    {
      get { return this._ignoreDboSchemaName; }
      set { this._ignoreDboSchemaName = value; }
    }

    public bool DisableQuoting
    {
      get { return this._disableQuoting; }
      set { this._disableQuoting = value; }
    }

    public bool UseInvariantProviderManifestToken
    {
      get { return this._useInvariantProviderManifestToken; }
      set { this._useInvariantProviderManifestToken = value; }
    }
  }
}
