namespace Devart.Common.Entity
{
  /// <summary>
  /// Both options default to true, so callers must switch them off explicitly.
  /// </summary>
  internal class ExecutionOptions
  {
    private bool _batchStatements;
    private bool _wrapInTransaction;

    public ExecutionOptions()
    {
      BatchStatements = true;
      WrapInTransaction = true;
    }

    public bool BatchStatements
    {
      get { return this._batchStatements; }
      set { this._batchStatements = value; }
    }

    public bool WrapInTransaction
    {
      get { return this._wrapInTransaction; }
      set { this._wrapInTransaction = value; }
    }
  }
}
