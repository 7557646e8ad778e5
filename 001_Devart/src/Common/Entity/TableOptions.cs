namespace Devart.Common.Entity
{
  /// <summary>
  /// Every permission starts false, so a table allows nulls, defaults, identity or unique
  /// constraints only when a caller enables them.
  /// </summary>
  internal class TableOptions
  {
    private bool _allowNull;
    private bool _allowDefault;
    private bool _allowIdentity;
    private bool _allowUnique;

    /// <summary>
    /// Explicit false assignments match the field defaults and document the opt-in rule.
    /// </summary>
    public TableOptions()
    {
      AllowNull = false;
      AllowDefault = false;
      AllowIdentity = false;
      AllowUnique = false;
    }

    public bool AllowNull
    {
      get { return this._allowNull; }
      set { this._allowNull = value; }
    }

    public bool AllowDefault
    {
      get { return this._allowDefault; }
      set { this._allowDefault = value; }
    }

    public bool AllowIdentity
    {
      get { return this._allowIdentity; }
      set { this._allowIdentity = value; }
    }

    public bool AllowUnique
    {
      get { return this._allowUnique; }
      set { this._allowUnique = value; }
    }
  }
}
