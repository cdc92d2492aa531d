using ObdeNia;
using Xunit;

namespace ObdeNia.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void LocReadsLanguageFile()
        {
            Assert.Equal("abc", Loc.W("abc"));
        }
    }
}
