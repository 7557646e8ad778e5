using System;
using System.ComponentModel;

namespace Devart.Common.Entity.Migrations
{
	/// <summary>
	/// Base class for options of migration operations.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class OperationConfiguration
	{
		/// <summary>
		/// Creates instance of <see cref="OperationConfiguration"/> class.
		/// </summary>
		protected OperationConfiguration()
		{
		}

		/// <inheritdoc />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Equals(object obj)
		{
			// These overrides only hide the object members from editor completion; behavior is the
			// same as object's.
			return base.Equals(obj);
		}

		/// <inheritdoc />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Gets the type of the current instance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new Type GetType()
		{
			return base.GetType();
		}

		/// <inheritdoc />
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string ToString()
		{
			return base.ToString();
		}
	}
}
