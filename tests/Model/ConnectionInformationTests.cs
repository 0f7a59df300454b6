/*
 * Checks the string form, equality and validity of ConnectionInformation, built from two ids with
 * optional login details.
 */
using Lanrovel.Model.ConnectionManager;
using Xunit;

namespace Lanrovel.Tests.Model
{
    public class ConnectionInformationTests
    {
        [Fact]
        public void EqualityTakesLoginDetailsIntoAccountButHashDoesNot()
        {
            var plain = new ConnectionInformation("X", "C1");
            var withLogin = new ConnectionInformation("X", "C1", "user", "secret");

            // ToString puts the second id first: ("X", "C1") prints C1/X.
            Assert.Equal("C1/X", plain.ToString());
            Assert.True(plain.Equals(new ConnectionInformation("X", "C1")));
            Assert.False(plain.Equals(withLogin));
            // Login details change equality but not the hash. The two objects share a hash and
            // still compare unequal, while equal objects keep equal hashes.
            Assert.Equal(plain.GetHashCode(), withLogin.GetHashCode());
            // A null first id equals only another ConnectionInformation whose first id is also
            // null.
            Assert.False(new ConnectionInformation(null, "C1").Equals(plain));
            Assert.True(new ConnectionInformation(null, "C1").Equals(new ConnectionInformation(null, "C1")));
        }

        [Fact]
        public void EmptyIdsAreNotValid()
        {
            Assert.True(new ConnectionInformation("X", "C1").IsValid);
            Assert.False(new ConnectionInformation("", "C1").IsValid);
            Assert.False(new ConnectionInformation("X", null).IsValid);
        }
    }
}
