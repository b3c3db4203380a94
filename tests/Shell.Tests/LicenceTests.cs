using ValroRo.Shell.HWRoutine;
using Xunit;

namespace Shell.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void Refuses_malformed_and_wrong_serials()
        {
            Assert.False(HWHelper.ValidSN(""));
            Assert.False(HWHelper.ValidSN("0000-0000-0000"));      // three octets
            Assert.False(HWHelper.ValidSN("00G0-0000-0000-0000")); // not hex
            Assert.False(HWHelper.ValidSN("0000-0000-0000-0000")); // well formed, wrong for this machine
        }
    }
}
