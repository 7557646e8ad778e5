/*
 * Describes a command parameter as a type usage carrying a name and a direction, and keeps such
 * parameters in an ordered list.
 */
using System.Collections.Generic;

namespace Devart.Common.Entity
{
  /// <summary>
  /// A parameter of a command: its name, direction and type.
  /// </summary>
  internal class FunctionParameter : TypeUsage
  {
    public FunctionParameter(string parameterName, ParameterMode mode, PrimitiveTypeKind kind)
    {
      ParameterName = parameterName;
      Mode = mode;
      PrimitiveTypeKind = kind;
    }

    public string ParameterName { get; private set; }

    public ParameterMode Mode { get; private set; }
  }

  internal class FunctionParameterCollection
  {
    private readonly List<FunctionParameter> items = new List<FunctionParameter>();

    /// <summary>
    /// Returns the list itself, so callers fill the collection by adding to it directly.
    /// </summary>
    public List<FunctionParameter> GetItems()
    {
      return items;
    }
  }
}
