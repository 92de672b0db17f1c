using ProductUpdater.Extensions;
using Xunit;

namespace ProductUpdater.Tests
{
    public class StringExtensionsTests
    {
        [Fact]
        public void NullAndBlanksAreNullOrWhiteSpaceAndTextIsNot()
        {
            // An extension method can be called on a null string, and null counts as blank.
            Assert.True(((string) null).IsNullOrWhiteSpace());
            Assert.True(" \t\r\n".IsNullOrWhiteSpace());
            Assert.False(" text ".IsNullOrWhiteSpace());
        }
    }
}
