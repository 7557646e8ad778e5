namespace Devart.Common.Entity
{
  internal class ExpressionTranslator
  {
    /// <summary>
    /// Writes a string as a SQL literal: in single quotes, with each quote doubled.
    /// </summary>
    internal static string QuoteString(string value)
    {
      return "'" + value.Replace("'", "''") + "'";
    }
  }
}
