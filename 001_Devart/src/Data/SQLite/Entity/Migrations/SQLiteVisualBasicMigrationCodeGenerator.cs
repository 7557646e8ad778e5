namespace Devart.Data.SQLite.Entity.Migrations
{
	/// <summary>
	/// Provides the facility to generate Visual Basic code to express a sequence of <see cref="T:System.Data.Entity.Migrations.Model.MigrationOperation" /> objects in terms of a Visual Basic EF migration class.
	/// </summary>
	public class SQLiteVisualBasicMigrationCodeGenerator : Devart.Common.Entity.Migrations.EntityVisualBasicMigrationCodeGenerator
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SQLiteVisualBasicMigrationCodeGenerator" /> class.
		/// </summary>
		public SQLiteVisualBasicMigrationCodeGenerator()
		{
		}
	}
}
