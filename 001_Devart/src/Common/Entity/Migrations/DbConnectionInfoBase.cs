using System.Data.Entity.Infrastructure;

namespace Devart.Common.Entity.Migrations
{
	/// <summary>
	/// Provides connection information for migrations together with the provider invariant name.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public abstract class DbConnectionInfoBase : DbConnectionInfo
	{
		/// <summary>
		/// Gets the invariant name of the provider.
		/// </summary>
		public abstract string GetInvariantName();

		/// <summary>
		/// Creates instance from a connection string and a provider invariant name.
		/// </summary>
		protected DbConnectionInfoBase(string connectionString, string providerInvariantName)
			: base(connectionString, providerInvariantName)
		{
		}

		/// <summary>
		/// Creates instance from a connection name.
		/// </summary>
		protected DbConnectionInfoBase(string connectionName)
			: base(connectionName)
		{
		}
	}
}
