/*
 * Gives the SQLite provider one shared options object whose constructor changes several base
 * boolean defaults; the integer options keep -1.
 */
namespace Devart.Data.SQLite.Entity
{
	using Devart.Common.Entity;

	internal class SqliteOptions : ProviderOptionsBase
	{
		private SqliteOptions()
		{
			this.ShouldCacheResults = true;

			this.ShouldValidateInput = true;

			this.ShouldUseTransactions = false;
			this.ShouldEnableParameters = false;

			this.ShouldQuoteNames = true;
			this.ShouldCompressData = false;
			this.ShouldCreateIndexes = false;
			this.ShouldLazyLoad = false;
			this.ShouldAutoFlush = false;

		}

		/// <summary>
		/// Assigned once by the static constructor, but the field is public and not readonly.
		/// </summary>
		public static SqliteOptions Instance;

		static SqliteOptions()
		{
            Instance = new SqliteOptions();
        }
	}
}
