/*
 * Holds a mutable set of provider settings: thirteen boolean switches and eight integer values,
 * each a plain field behind a get/set property with no checks. The base constructor sets the
 * boolean defaults and then fills every integer option with -1 through ResetIntegerOptions. A
 * derived constructor runs after this one, so it sees these defaults and overwrites only the
 * options it assigns.
 */
namespace Devart.Common.Entity
{
	internal abstract class ProviderOptionsBase
	{
		protected ProviderOptionsBase()
		{
			// Six switches start true and seven start false.
			this.ShouldCacheResults = false;
			this.ShouldLogQueries = false;
			this.ShouldTrackChanges = false;
			this.ShouldValidateInput = true;
			this.ShouldUseTransactions = true;
			this.ShouldEnableParameters = true;
			this.ShouldQuoteNames = false;
			this.ShouldCompressData = false;
			this.ShouldCreateIndexes = true;
			this.ShouldLazyLoad = true;
			this.ShouldAutoFlush = true;
			this.ShouldIncludeDeleted = false;
			this.ShouldBeReadOnly = false;
			// Runs after the boolean defaults so the integer options also have a defined starting
			// value; each of the eight reads back -1 until a caller or subclass sets it.
			this.ResetIntegerOptions(-1);
		}

		#region private fields
		/// <summary>
		/// Backing fields; in this class the properties below are their only readers and writers.
		/// </summary>
		private bool cacheResults;
		private bool logQueries;
		private bool trackChanges;
		private bool validateInput;
		private bool useTransactions;
		private bool enableParameters;
		private bool quoteNames;
		private bool compressData;
		private bool createIndexes;
		private bool lazyLoad;
		private bool autoFlush;
		private bool includeDeleted;
		private bool beReadOnly;
		/// <summary>
		/// After the reset, every integer field holds the same value, so MinPoolSize and
		/// MaxPoolSize both start at -1; nothing here keeps them ordered.
		/// </summary>
		private int commandTimeout;
		private int connectTimeout;
		private int poolSize;
		private int minPoolSize;
		private int maxPoolSize;
		private int batchSize;
		private int fetchSize;
		private int retryDelay;
		#endregion

		/// <summary>
		/// Each switch property stores the assigned value as given, and setting one option changes
		/// no other.
		/// </summary>
		public bool ShouldCacheResults
		{
			get
			{
				return this.cacheResults;
			}
			set
			{
				this.cacheResults = value;
			}
		}
		public bool ShouldLogQueries
		{
			get
			{
				return this.logQueries;
			}
			set
			{
				this.logQueries = value;
			}
		}
		public bool ShouldTrackChanges
		{
			get
			{
				return this.trackChanges;
			}
			set
			{
				this.trackChanges = value;
			}
		}
		public bool ShouldValidateInput
		{
			get
			{
				return this.validateInput;
			}
			set
			{
				this.validateInput = value;
			}
		}
		public bool ShouldUseTransactions
		{
			get
			{
				return this.useTransactions;
			}
			set
			{
				this.useTransactions = value;
			}
		}
		public bool ShouldEnableParameters
		{
			get
			{
				return this.enableParameters;
			}
			set
			{
				this.enableParameters = value;
			}
		}
		public bool ShouldQuoteNames
		{
			get
			{
				return this.quoteNames;
			}
			set
			{
				this.quoteNames = value;
			}
		}
		public bool ShouldCompressData
		{
			get
			{
				return this.compressData;
			}
			set
			{
				this.compressData = value;
			}
		}
		public bool ShouldCreateIndexes
		{
			get
			{
				return this.createIndexes;
			}
			set
			{
				this.createIndexes = value;
			}
		}
		public bool ShouldLazyLoad
		{
			get
			{
				return this.lazyLoad;
			}
			set
			{
				this.lazyLoad = value;
			}
		}
		public bool ShouldAutoFlush
		{
			get
			{
				return this.autoFlush;
			}
			set
			{
				this.autoFlush = value;
			}
		}
		public bool ShouldIncludeDeleted
		{
			get
			{
				return this.includeDeleted;
			}
			set
			{
				this.includeDeleted = value;
			}
		}
		public bool ShouldBeReadOnly
		{
			get
			{
				return this.beReadOnly;
			}
			set
			{
				this.beReadOnly = value;
			}
		}

		/// <summary>
		/// The integer properties accept any int, zero and negatives included, without clamping.
		/// </summary>
		public int CommandTimeout
		{
			get
			{
				return this.commandTimeout;
			}
			set
			{
				this.commandTimeout = value;
			}
		}
		public int ConnectTimeout
		{
			get
			{
				return this.connectTimeout;
			}
			set
			{
				this.connectTimeout = value;
			}
		}
		public int PoolSize
		{
			get
			{
				return this.poolSize;
			}
			set
			{
				this.poolSize = value;
			}
		}
		public int MinPoolSize
		{
			get
			{
				return this.minPoolSize;
			}
			set
			{
				this.minPoolSize = value;
			}
		}
		public int MaxPoolSize
		{
			get
			{
				return this.maxPoolSize;
			}
			set
			{
				this.maxPoolSize = value;
			}
		}
		public int BatchSize
		{
			get
			{
				return this.batchSize;
			}
			set
			{
				this.batchSize = value;
			}
		}
		public int FetchSize
		{
			get
			{
				return this.fetchSize;
			}
			set
			{
				this.fetchSize = value;
			}
		}
		public int RetryDelay
		{
			get
			{
				return this.retryDelay;
			}
			set
			{
				this.retryDelay = value;
			}
		}
		/// <summary>
		/// Assigns one value to all eight integer options through their setters and leaves the
		/// booleans untouched. For example, ResetIntegerOptions(30) makes CommandTimeout, PoolSize
		/// and RetryDelay all read 30.
		/// </summary>
		protected void ResetIntegerOptions(int value)
		{
			this.CommandTimeout = value;
			this.ConnectTimeout = value;
			this.PoolSize = value;
			this.MinPoolSize = value;

			this.MaxPoolSize = value;
			this.BatchSize = value;

			this.FetchSize = value;
			this.RetryDelay = value;
		}
	}
}
