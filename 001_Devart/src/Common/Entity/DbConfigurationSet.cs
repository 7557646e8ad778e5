namespace Devart.Common.Entity
{
  internal class DbConfigurationSet
  {
    private DatabaseDeleteConfig _deleteDatabase;
    private ObjectName _schemaOptions;
    private ExecutionOptions _scriptOptions;

    /// <summary>
    /// All three groups are created eagerly and have private setters, so their references are never
    /// null and never replaced.
    /// </summary>
    internal DbConfigurationSet()
    {
      DeleteDatabase = new DatabaseDeleteConfig();
      SchemaOptions = new ObjectName();
      ScriptOptions = new ExecutionOptions();
    }

    public DatabaseDeleteConfig DeleteDatabase
    {
      get
      {
        return _deleteDatabase;
      }
      private set
      {
        _deleteDatabase = value;
      }
    }

    public ObjectName SchemaOptions
    {
      get
      {
        return _schemaOptions;
      }
      private set
      {
        _schemaOptions = value;
      }
    }

    public ExecutionOptions ScriptOptions
    {
      get
      {
        return _scriptOptions;
      }
      private set
      {
        _scriptOptions = value;
      }
    }
  }
}
