/*
 * Declares the double-dispatch target for schema-change actions: each action's Execute calls back
 * into the visitor, and the compiler picks the overload from the static type of this inside that
 * Execute. A concrete visitor therefore handles each action class in its own method without type
 * tests. An action class that does not override Execute is dispatched as whatever type its
 * inherited Execute passes.
 */
namespace Devart.Common.Entity
{
  // Visitor skeleton
  internal abstract class ActionVisitor
  {
    public abstract void Visit(CreateColumnAction action);

    public abstract void Visit(TableAction2 action);

    public abstract void Visit(DropTableAction2 action);

    public abstract void Visit(RenameTableAction action);

    public abstract void Visit(CreateIndexAction action);

    public abstract void Visit(RenameColumnAction action);

    public abstract void Visit(AlterColumnAction action);

    public abstract void Visit(SetSchemaAction action);

    public abstract void Visit(AddPrimaryKeyAction action);

    public abstract void Visit(AddForeignKeyAction2 action);

    public abstract void Visit(DropColumnAction action);

    public abstract void Visit(TableAction action);

    public abstract void Visit(AddCheckAction action);

    public abstract void Visit(RenameIndexAction action);

    public abstract void Visit(AddForeignKeyAction action);

    public abstract void Visit(AddUniqueAction action);

    public abstract void Visit(DropForeignKeyAction action);

    public abstract void Visit(AlterNullableAction action);

    public abstract void Visit(SequenceAction action);

    public abstract void Visit(DropIndexAction action);

    public abstract void Visit(RawSqlAction action);

    /// <summary>
    /// These last three are named rather than overloaded, so an action reaches one only if its
    /// Execute calls that name explicitly.
    /// </summary>
    public abstract void VisitDropTable(DropTableAction action);

    public abstract void VisitDropPrimaryKey(DropIndexAction2 action);

    public abstract void VisitCommitAction(ParameterAction action);
  }
}
