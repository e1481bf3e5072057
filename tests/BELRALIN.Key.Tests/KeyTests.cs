using BELRALIN.Key;
using Xunit;

namespace BELRALIN.Key.Tests
{
    public class KeyTests
    {
        [Fact]
        public void EPass1000NDKey_without_a_key_device_gives_no_number()
        {
            string msg;
            string num = EPass1000NDKey.GetKeyNum(out msg);
            Assert.True(string.IsNullOrEmpty(num));
        }
    }
}
