namespace Devart.Common.Entity
{
  /// <summary>
  /// The Code First naming options: by default the schema is removed from default constraint names
  /// and the table name is added to default index names; the others start off.
  /// </summary>
  internal class GenerationOptions
  {
    private bool _disableIndexQuoting;
    private bool _removeSchemaFromDefaultConstraintName;
    private bool _addTableNameInDefaultIndexName;
    private bool _truncateLongNames;
    private bool _generateSequences;

    /// <summary>
    /// The defaults are set explicitly because two of the five options start true.
    /// </summary>
    public GenerationOptions()
    {
      this.DisableIndexQuoting = false;
      this.RemoveSchemaFromDefaultConstraintName = true;
      this.AddTableNameInDefaultIndexName = true;
      this.GenerateSequences = false;
      this.TruncateLongNames = false;
    }

    public bool DisableIndexQuoting
    {
      get { return this._disableIndexQuoting; }
      set { this._disableIndexQuoting = value; }
    }

    public bool RemoveSchemaFromDefaultConstraintName
    {
      get { return this._removeSchemaFromDefaultConstraintName; }
      set { this._removeSchemaFromDefaultConstraintName = value; }
    }

    public bool AddTableNameInDefaultIndexName
    {
      get { return this._addTableNameInDefaultIndexName; }
      set { this._addTableNameInDefaultIndexName = value; }
    }

    public bool TruncateLongNames
    {
      get { return this._truncateLongNames; }
      set { this._truncateLongNames = value; }
    }

    public bool GenerateSequences
    {
      get { return this._generateSequences; }
      set { this._generateSequences = value; }
    }
  }
}
