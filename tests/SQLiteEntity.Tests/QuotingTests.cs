/*
 * Checks which identifiers SQLiteUtils.QuoteIfNeed wraps in double quotes, under both the en-US
 * and tr-TR cultures.
 */
using System.Globalization;
using System.Threading;
using Devart.Data.SQLite;
using Xunit;

namespace SQLiteEntity.Tests
{
    public class QuotingTests
    {
        [Fact]
        public void QuoteIfNeedQuotesKeywordsAndOddNamesInAnyCulture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Under tr-TR a lowercase i upper-cases to a dotted capital, so keywords such as
                // "index" and "limit" check that keyword matching does not follow the culture.
                foreach (var name in new[] { "en-US", "tr-TR" })
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
                    Assert.Equal("\"order\"", SQLiteUtils.QuoteIfNeed("order"));
                    Assert.Equal("\"index\"", SQLiteUtils.QuoteIfNeed("index"));
                    Assert.Equal("\"limit\"", SQLiteUtils.QuoteIfNeed("limit"));
                    Assert.Equal("Customers", SQLiteUtils.QuoteIfNeed("Customers"));
                    // A name with a dollar sign stays bare, and one starting with a digit is
                    // quoted. Inner double quotes are doubled, and names already in brackets or
                    // backticks are left as they are.
                    Assert.Equal("a$b", SQLiteUtils.QuoteIfNeed("a$b"));
                    Assert.Equal("\"1st\"", SQLiteUtils.QuoteIfNeed("1st"));
                    Assert.Equal("\"my \"\"col\"\"\"", SQLiteUtils.QuoteIfNeed("my \"col\""));
                    Assert.Equal("[b]", SQLiteUtils.QuoteIfNeed("[b]"));
                    Assert.Equal("`c`", SQLiteUtils.QuoteIfNeed("`c`"));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
