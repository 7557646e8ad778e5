/*
 * Checks how the SQLite provider names and reads provider manifest tokens. The first test builds a
 * context's storage model and the provider's own token from live connections. The second feeds
 * hand-written tokens to the resolver that parses them.
 */
using System;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Devart.Data.SQLite;
using Devart.Data.SQLite.Entity;
using Xunit;

namespace SQLiteEntity.Tests
{
    public class ManifestTests
    {
        [Fact]
        public void ContextBuildsItsModelWithTheConnectionsToken()
        {
            using (var context = new ShopContext("Data Source=" + TestDefaults.NewFile()))
            {
                var workspace = ((IObjectContextAdapter)context).ObjectContext.MetadataWorkspace;
                // Storage-space types are the SQLite column types the provider maps the CLR
                // properties to, not the CLR types themselves.
                var customer = workspace.GetItems<EntityType>(DataSpace.SSpace).Single(type => type.Name == "Customer");
                Assert.Equal("int", customer.Properties["Id"].TypeName);
                Assert.Equal("text", customer.Properties["Name"].TypeName);
                Assert.Equal("datetime", customer.Properties["Joined"].TypeName);
                Assert.Equal("guid", customer.Properties["Code"].TypeName);
            }

            var services = SQLiteEntityProviderServices.Instance;
            string token = services.GetProviderManifestToken(new SQLiteConnection("Data Source=:memory:"));
            // The token is "SQLite, " followed by a three-part version, such as "SQLite, 3.40.1".
            Assert.Matches(@"^SQLite, 3\.\d+\.\d+$", token);
            // With BinaryGUID=false on the connection, the same version gets ";NonBinaryGuid"
            // appended.
            Assert.Equal(token + ";NonBinaryGuid", services.GetProviderManifestToken(new SQLiteConnection("Data Source=:memory:;BinaryGUID=false")));
            Assert.Equal("Devart.Data.SQLite", services.GetProviderManifest(token).NamespaceName);
        }

        [Fact]
        public void TokenParserTakesVersionAndFlagAndRefusesOthers()
        {
            var resolver = SQLiteManifestResolver.Instance;
            var plain = resolver.GetStorageForManifestToken("SQLite");
            // A token without a version is read as major version 999.
            Assert.Equal(999, plain.Version.Major);
            Assert.False(plain.IsNonBinaryGuid);

            var versioned = resolver.GetStorageForManifestToken("SQLite, 3.8.1;NonBinaryGuid");
            Assert.Equal(new Version(3, 8, 1), versioned.Version);
            Assert.True(versioned.IsNonBinaryGuid);
            Assert.Equal("SQLite, 3.8.1;NonBinaryGuid", versioned.Name);

            // These are refused in turn: an empty token, another provider's name, a version that
            // is not a number, and two flags after the name.
            foreach (var token in new[] { "", "Oracle, 12", "SQLite, x", "SQLite;a;b" })
                Assert.Throws<InvalidOperationException>(() => resolver.GetStorageForManifestToken(token));
        }
    }
}
