/*
 * Extension methods that read typed values from a migration operation's anonymous arguments by
 * name, falling back to a caller-supplied default when the name is absent, plus a helper that maps
 * an operation to its OperationKind. The typed getters check HasAnonymousArgument first and then
 * unbox the value from GetArgument, so a stored value of another type throws InvalidCastException.
 * The WithPrefix variants try the prefixed name before the plain one.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations.Model;

namespace Devart.Common.Entity.Migrations
{
	internal static partial class MigrationOperationExtensions
	{
		public static OperationKind GetOperationKind(this MigrationOperation operation)
		{
			// The runtime type name must match an OperationKind member exactly; otherwise
			// Enum.Parse throws ArgumentException.
			return (OperationKind)Enum.Parse(typeof(OperationKind), operation.GetType().Name);
		}

		public static bool HasAnonymousArguments(this MigrationOperation operation)
		{
			// A null argument dictionary counts as having no arguments.
			if (operation.AnonymousArguments == null)
				return false;

			return operation.AnonymousArguments.Count > 0;
		}

		public static bool HasAnonymousArgument(this MigrationOperation operation, string name)
		{
			return operation.AnonymousArguments.ContainsKey(name);
		}

		public static bool GetBoolWithPrefix(this MigrationOperation operation, string prefix, string name, bool defaultValue)
		{
			// With prefix "P" and name "Flag", "PFlag" is used if present, else "Flag", else
			// defaultValue; a null or empty prefix skips straight to the plain lookup.
			if (!string.IsNullOrEmpty(prefix))
			{
				string prefixedName = prefix + name;
				if (HasAnonymousArgument(operation, prefixedName))
					return (bool)GetArgument(operation, prefixedName);
			}

			return GetBool(operation, name, defaultValue);
		}

		public static bool GetBool(this MigrationOperation operation, string name, bool defaultValue)
		{
			if (!HasAnonymousArgument(operation, name))
				return defaultValue;

			// Unboxing a stored null to bool throws NullReferenceException.
			return (bool)GetArgument(operation, name);
		}

		public static bool? GetNullableBool(this MigrationOperation operation, string name, bool? defaultValue)
		{
			if (!HasAnonymousArgument(operation, name))
				return defaultValue;

			// Unlike GetBool, a stored null here yields null instead of throwing.
			return (bool?)GetArgument(operation, name);
		}

		public static string GetStringWithPrefix(this MigrationOperation operation, string prefix, string name, string defaultValue)
		{
			if (!string.IsNullOrEmpty(prefix))
			{
				string prefixedName = prefix + name;
				if (HasAnonymousArgument(operation, prefixedName))
					return (string)GetArgument(operation, prefixedName);
			}

			return GetString(operation, name, defaultValue);
		}

		public static string GetString(this MigrationOperation operation, string name, string defaultValue)
		{
			if (!HasAnonymousArgument(operation, name))
				return defaultValue;

			return (string)GetArgument(operation, name);
		}

		public static IEnumerable<string> GetStringList(this MigrationOperation operation, string name, IEnumerable<string> defaultValue)
		{
			if (!HasAnonymousArgument(operation, name))
				return defaultValue;

			return (IEnumerable<string>)GetArgument(operation, name);
		}

		public static int GetInt(this MigrationOperation operation, string name, int defaultValue)
		{
			if (!HasAnonymousArgument(operation, name))
				return defaultValue;

			return (int)GetArgument(operation, name);
		}

		public static object GetArgument(this MigrationOperation operation, string name)
		{
			return operation.AnonymousArguments[name];
		}
	}
}
