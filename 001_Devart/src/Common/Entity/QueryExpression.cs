namespace Devart.Common.Entity
{
  internal class QueryExpression : SqlExpression
  {
  }
}
