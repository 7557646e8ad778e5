using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.Migrations.Model;

namespace Devart.Data.SQLite.Entity.Migrations
{
	/// <summary>
	/// Contains methods and constants used to configure store metadata in and read store metadata from a <see cref="ColumnModel"/>
	/// using <see cref="AnnotationValues"/>.
	/// </summary>
	public class SQLiteColumnAnnotations
	{
		private SQLiteColumnAnnotations()
		{
		}

		#region Methods

		/// <summary>
		/// Creates a dictionary of column annotations from specified SQLite column annotation values.
		/// </summary>
		/// <param name="collation">String Collation type.</param>
    /// <param name="customCollationName">Custom Collation name.</param>
    /// <returns>A dictionary where string keys are annotations names and <see cref="AnnotationValues"/> object are the annotations values.</returns>
		public static Dictionary<string, AnnotationValues> Create(SQLiteCollation collation = SQLiteCollation.Default,
		  string customCollationName = null)
		{
      // Capacity 2 matches the at most two entries this method adds.
      Dictionary<string, AnnotationValues> annotations = new Dictionary<string, AnnotationValues>(2);

			// A default collation or empty custom name adds no entry, so an all-default call
			// returns an empty dictionary.
			if (collation != SQLiteCollation.Default)
				annotations.Add("Collation", new AnnotationValues(null, collation));

		  if (!string.IsNullOrEmpty(customCollationName))
        annotations.Add("CustomCollationName", new AnnotationValues(null, customCollationName));

      return annotations;
		}

    internal static void ApplyAnnotations(Devart.Data.SQLite.Entity.SQLiteColumn column, ColumnModel columnModel)
    {
      // A column with no annotations is left as it is.
      if (columnModel.Annotations == null || columnModel.Annotations.Count == 0)
      {
        return;
      }

      AnnotationValues value;
      if (columnModel.Annotations.TryGetValue("Collation", out value))
        column.StringCollation = (SQLiteCollation)value.NewValue;
      if (columnModel.Annotations.TryGetValue("CustomCollationName", out value))
        column.CustomCollationName = (string)value.NewValue;

      if (columnModel.Annotations.TryGetValue("DefaultValue", out value))
        column.DefaultValue = (string)value.NewValue;
    }

    #endregion
  }
}
