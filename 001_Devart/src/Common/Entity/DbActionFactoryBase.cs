/*
 * Supplies every kind of schema-change action through one overridable method per type, so code
 * that asks this factory gets whatever subclass a derived factory returns. The base keeps no
 * state, so calls can come in any order and each is independent of the others.
 */
namespace Devart.Common.Entity
{
  /// <summary>
  /// Each method returns a new action instance of the type it names. Derived factories override
  /// these methods to supply provider-specific subclasses.
  /// </summary>
  internal abstract class DbActionFactoryBase
  {
    internal const string ConstructorMessage = "Do not use this constructor explicitly. Use DbActionFactory for creating an instance of this class.";

    /// <summary>
    /// Protected, and the class is abstract, so only a derived factory can be instantiated.
    /// </summary>
    protected DbActionFactoryBase()
    {
    }

    public virtual CreateIndexAction GetCreateIndexAction()
    {
      return CreateIndexAction.Create();
    }

    public virtual RenameColumnAction GetRenameColumnAction()
    {
      return RenameColumnAction.Create();
    }

    public virtual AlterColumnAction GetAlterColumnAction()
    {
      return AlterColumnAction.Create();
    }

    public virtual SetSchemaAction GetSetSchemaAction()
    {
      return SetSchemaAction.Create();
    }

    /// <summary>
    /// Uses CreateInstance rather than Create, as GetAddForeignKeyAction2 does; the paired methods
    /// without the 2 suffix return different types and are overridden separately.
    /// </summary>
    public virtual TableAction2 GetTableAction2()
    {
      return TableAction2.CreateInstance();
    }

    public virtual DropTableAction GetDropTableAction()
    {
      return DropTableAction.Create();
    }

    /// <summary>
    /// DropTableAction2 is a separate type from DropTableAction, so overriding GetDropTableAction
    /// does not change what this method returns.
    /// </summary>
    public virtual DropTableAction2 GetDropTableAction2()
    {
      return DropTableAction2.Create();
    }

    public virtual RenameTableAction GetRenameTableAction()
    {
      return RenameTableAction.Create();
    }

    public virtual AddPrimaryKeyAction GetAddPrimaryKeyAction()
    {
      return AddPrimaryKeyAction.Create();
    }

    /// <summary>
    /// DropIndexAction2 is likewise distinct from the DropIndexAction returned by
    /// GetDropIndexAction.
    /// </summary>
    public virtual DropIndexAction2 GetDropIndexAction2()
    {
      return DropIndexAction2.Create();
    }

    public virtual AddForeignKeyAction2 GetAddForeignKeyAction2()
    {
      return AddForeignKeyAction2.CreateInstance();
    }

    public virtual DropColumnAction GetDropColumnAction()
    {
      return DropColumnAction.Create();
    }

    public virtual TableAction GetTableAction()
    {
      return TableAction.Create();
    }

    public virtual AddCheckAction GetAddCheckAction()
    {
      return AddCheckAction.Create();
    }

    public virtual RenameIndexAction GetRenameIndexAction()
    {
      return RenameIndexAction.Create();
    }

    public virtual CreateColumnAction GetCreateColumnAction()
    {
      return CreateColumnAction.Create();
    }

    public virtual AddForeignKeyAction GetAddForeignKeyAction()
    {
      return AddForeignKeyAction.Create();
    }

    public virtual AddUniqueAction GetAddUniqueAction()
    {
      return AddUniqueAction.Create();
    }

    public virtual DropForeignKeyAction GetDropForeignKeyAction()
    {
      return DropForeignKeyAction.Create();
    }

    public virtual AlterNullableAction GetAlterNullableAction()
    {
      return AlterNullableAction.Create();
    }

    public virtual SequenceAction GetSequenceAction()
    {
      return SequenceAction.Create();
    }

    public virtual DropIndexAction GetDropIndexAction()
    {
      return DropIndexAction.Create();
    }

    /// <summary>
    /// Unlike the other methods, this one and GetRawSqlAction construct the action with new instead
    /// of calling a static creation method.
    /// </summary>
    public virtual ParameterAction GetParameterAction()
    {
      return new ParameterAction();
    }

    public virtual RawSqlAction GetRawSqlAction()
    {
      return new RawSqlAction();
    }
  }
}
