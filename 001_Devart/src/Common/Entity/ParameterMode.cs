/*
 * Lists the direction of a parameter: input, output, both, or return value.
 */
namespace Devart.Common.Entity
{
  internal enum ParameterMode
  {
    In,
    Out,
    InOut,
    ReturnValue
  }
}
