namespace Devart.Common.Entity
{
  /// <summary>
  /// By default indexes and foreign keys are generated, while drops, sequences and comments are
  /// not.
  /// </summary>
  internal class GenerationOptions
  {
    private bool _generateDrops;
    private bool _generateIndexes;
    private bool _generateForeignKeys;
    private bool _generateComments;
    private bool _generateSequences;

    /// <summary>
    /// The defaults are set explicitly because two of the five options start true.
    /// </summary>
    public GenerationOptions()
    {
      this.GenerateDrops = false;
      this.GenerateIndexes = true;
      this.GenerateForeignKeys = true;
      this.GenerateSequences = false;
      this.GenerateComments = false;
    }

    public bool GenerateDrops
    {
      get { return this._generateDrops; }
      set { this._generateDrops = value; }
    }

    public bool GenerateIndexes
    {
      get { return this._generateIndexes; }
      set { this._generateIndexes = value; }
    }

    public bool GenerateForeignKeys
    {
      get { return this._generateForeignKeys; }
      set { this._generateForeignKeys = value; }
    }

    public bool GenerateComments
    {
      get { return this._generateComments; }
      set { this._generateComments = value; }
    }

    public bool GenerateSequences
    {
      get { return this._generateSequences; }
      set { this._generateSequences = value; }
    }
  }
}
