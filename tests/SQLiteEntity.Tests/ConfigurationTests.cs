using System.Configuration;
using Devart.Data.SQLite;
using Devart.Data.SQLite.Entity;
using Devart.Data.SQLite.Entity.Configuration;
using Xunit;

namespace SQLiteEntity.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void AppConfigSectionReachesTheOptions()
        {
            // Instance is shared by every test, so each change made here is undone in the finally
            // block.
            var config = SQLiteEntityProviderConfig.Instance;
            // The file's values are read again: other tests may have changed the options since.
            ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).GetSection("Devart.Data.SQLite.Entity");
            try
            {
                // The expected values come from the test project's app.config section, not from
                // code defaults.
                Assert.True(config.Workarounds.DisableQuoting);
                Assert.Equal(SQLiteCollation.Binary, config.DatabaseScript.Column.StringColumnCollation);
                Assert.False(config.CodeFirstOptions.AddTableNameInDefaultIndexName);
                // While DisableQuoting is on, a keyword such as "order" comes back unquoted. After
                // the reset it is quoted again.
                Assert.Equal("order", SQLiteNames.QuoteName("order"));
            }
            finally
            {
                config.Workarounds.DisableQuoting = false;
            }
            Assert.Equal("\"order\"", SQLiteNames.QuoteName("order"));
        }

        [Fact]
        public void OptionsSetInCodeTakeEffect()
        {
            var config = SQLiteEntityProviderConfig.Instance;
            // The value is saved first so the finally block restores whatever the configuration
            // held, not a fixed value.
            var disableQuoting = config.Workarounds.DisableQuoting;
            try
            {
                config.Workarounds.DisableQuoting = true;
                Assert.Equal("select", SQLiteNames.QuoteName("select"));
                config.Workarounds.DisableQuoting = false;
                Assert.Equal("\"select\"", SQLiteNames.QuoteName("select"));
            }
            finally
            {
                config.Workarounds.DisableQuoting = disableQuoting;
            }
        }
    }
}
