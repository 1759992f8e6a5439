using Xunit;

namespace JalnoRen.Tests
{
    public class BuildTests
    {
        [Fact]
        public void Runs() { Assert.True(true); }
    }
}
