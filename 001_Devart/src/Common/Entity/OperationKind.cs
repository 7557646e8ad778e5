namespace Devart.Common.Entity
{
  /// <summary>
  /// One member per migration operation class of Entity Framework, spelled as the class is named.
  /// </summary>
  internal enum OperationKind
  {
    AddColumnOperation,
    AddForeignKeyOperation,
    AddPrimaryKeyOperation,
    AlterColumnOperation,
    AlterProcedureOperation,
    AlterTableOperation,
    CreateIndexOperation,
    CreateProcedureOperation,
    CreateTableOperation,
    DropColumnOperation,
    DropForeignKeyOperation,
    DropIndexOperation,
    DropPrimaryKeyOperation,
    DropProcedureOperation,
    DropTableOperation,
    HistoryOperation,
    MoveProcedureOperation,
    MoveTableOperation,
    NotSupportedOperation,
    RenameColumnOperation,
    RenameIndexOperation,
    RenameProcedureOperation,
    RenameTableOperation,
    SqlOperation,
    UpdateDatabaseOperation
  }
}
