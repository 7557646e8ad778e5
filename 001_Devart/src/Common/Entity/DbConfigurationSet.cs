/*
 * Groups three script-related settings objects, for deletion, schema options and foreign key
 * execution options. Each is created by the constructor and exposed read-only, so callers change
 * their contents but never swap them.
 */
namespace Devart.Common.Entity
{
  internal class DbConfigurationSet
  {
    private DatabaseDeleteConfig _deleteDatabase;
    private ObjectName _schemaOptions;
    private ExecutionOptions _foreignKey;

    /// <summary>
    /// Internal: outside code reaches an instance through DbConfiguration2.DatabaseScript rather
    /// than creating one.
    /// </summary>
    internal DbConfigurationSet()
    {
      DeleteDatabase = new DatabaseDeleteConfig();
      SchemaOptions = new ObjectName();
      ForeignKey = new ExecutionOptions();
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

    public ExecutionOptions ForeignKey
    {
      get
      {
        return _foreignKey;
      }
      private set
      {
        _foreignKey = value;
      }
    }
  }
}
