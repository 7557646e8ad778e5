using System;
using Devart.Data.SQLite.Entity.Configuration;

namespace Devart.Data.SQLite.Entity.Migrations
{
	/// <summary>
	/// Represents options of migration AddColumn operation.
	/// </summary>
	public class SQLiteAddColumnConfiguration : Common.Entity.Migrations.OperationConfiguration
	{
		#region Fields

	  /// <summary>
	  /// Both fields start at their defaults: the first enum member and null.
	  /// </summary>
	  private SQLiteCollation _collation;
	  private string _customCollationName;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates instance of <see cref="SQLiteAddColumnConfiguration"/> class.
		/// </summary>
		public SQLiteAddColumnConfiguration()
			: base()
		{
		}

		/// <summary>
		/// Not called by the builder, which sets properties one by one.
		/// </summary>
		private SQLiteAddColumnConfiguration(SQLiteCollation collation)
			: this()
		{
			Collation = collation;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets String Collation type.
		/// </summary>
		public SQLiteCollation Collation
		{
		  get { return _collation; }
		  set { _collation = value; }
		}

	  /// <summary>
		/// Gets or sets custom Collation name.
		/// </summary>
		public string CustomCollationName
		{
		  get { return _customCollationName; }
		  set { _customCollationName = value; }
		}

		#endregion
	}
}
