namespace Devart.Common.Entity
{
  /// <summary>
  /// Each method returns a new action instance. The returned type, not the method name, decides
  /// which action the caller gets. Derived factories override these methods to supply
  /// provider-specific subclasses.
  /// </summary>
  internal abstract class DbActionFactoryBase
  {
    internal const string ConstructorMessage = "Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.";

    protected DbActionFactoryBase()
    {
    }

    public virtual CreateIndexAction GetConnectionAction()
    {
      return CreateIndexAction.Create();
    }

    public virtual RenameColumnAction GetSchemaAction()
    {
      return RenameColumnAction.Create();
    }

    public virtual AlterColumnAction GetDatabaseAction()
    {
      return AlterColumnAction.Create();
    }

    public virtual SetSchemaAction GetTableAction()
    {
      return SetSchemaAction.Create();
    }

    public virtual TableAction2 GetColumnAction()
    {
      return TableAction2.CreateInstance();
    }

    public virtual DropTableAction GetIndexAction()
    {
      return DropTableAction.Create();
    }

    public virtual DropTableAction2 GetViewAction()
    {
      return DropTableAction2.Create();
    }

    public virtual RenameTableAction GetProcedureAction()
    {
      return RenameTableAction.Create();
    }

    public virtual AddPrimaryKeyAction GetTriggerAction()
    {
      return AddPrimaryKeyAction.Create();
    }

    public virtual DropIndexAction2 GetSequenceAction()
    {
      return DropIndexAction2.Create();
    }

    public virtual AddForeignKeyAction2 GetConstraintAction()
    {
      return AddForeignKeyAction2.CreateInstance();
    }

    public virtual DropColumnAction GetForeignKeyAction()
    {
      return DropColumnAction.Create();
    }

    public virtual TableAction GetPrimaryKeyAction()
    {
      return TableAction.Create();
    }

    public virtual AddCheckAction GetUniqueKeyAction()
    {
      return AddCheckAction.Create();
    }

    public virtual RenameIndexAction GetRoleAction()
    {
      return RenameIndexAction.Create();
    }

    public virtual CreateColumnAction GetDomainAction()
    {
      return CreateColumnAction.Create();
    }

    public virtual AddForeignKeyAction GetExtensionAction()
    {
      return AddForeignKeyAction.Create();
    }

    public virtual AddUniqueAction GetDataAction()
    {
      return AddUniqueAction.Create();
    }

    public virtual DropForeignKeyAction GetQueryAction()
    {
      return DropForeignKeyAction.Create();
    }

    public virtual AlterNullableAction GetReferenceAction()
    {
      return AlterNullableAction.Create();
    }

    public virtual SequenceAction GetStatementAction()
    {
      return SequenceAction.Create();
    }

    public virtual DropIndexAction GetMigrationAction()
    {
      return DropIndexAction.Create();
    }

    /// <summary>
    /// ParameterAction and RawSqlAction are built with their constructors, while the other actions
    /// come from static factory methods.
    /// </summary>
    public virtual ParameterAction GetParameterAction()
    {
      return new ParameterAction();
    }

    public virtual RawSqlAction GetCommandAction()
    {
      return new RawSqlAction();
    }
  }
}
