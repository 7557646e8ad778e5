using Devart.Data.SQLite.Entity.Configuration;

namespace Devart.Data.SQLite.Entity.Migrations
{
	/// <summary>
	/// Represents options of migration CreateTable operation.
	/// </summary>
	public class SQLiteCreateTableConfiguration : Common.Entity.Migrations.OperationConfiguration
	{
		#region Fields

	  /// <summary>
	  /// Unset fields keep their enum defaults until the builder overrides them from arguments.
	  /// </summary>
	  private SQLiteTableType _tableType;
	  private SQLiteFtsTokenizer _ftsTokenizer;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates instance of <see cref="SQLiteCreateTableConfiguration"/> class.
		/// </summary>
		public SQLiteCreateTableConfiguration()
			: base()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets SQLite table type.
		/// </summary>
		public SQLiteTableType TableType
		{
		  get { return _tableType; }
		  set { _tableType = value; }
		}

		/// <summary>
		/// Gets or sets FTS tokenizer algorithm.
		/// </summary>
		public SQLiteFtsTokenizer FtsTokenizer
		{
		  get { return _ftsTokenizer; }
		  set { _ftsTokenizer = value; }
		}

		#endregion
	}
}
