/*
 * Checks the key-number readers of BELRALIN.Key. With no device plugged in, each reader gives an
 * empty number and, where asserted, its own fixed message. The EPassND and EPass1000 readers take
 * a plugged key's serial from the EPASSND_KEY and EPASS1000_KEY environment variables. Each test
 * clears these variables again in a finally block, so no later test sees a key.
 */
using System;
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

        [Fact]
        public void CoUsbkey_without_the_ActiveX_control_reports_no_key()
        {
            string msg;
            string num = new CoUsbkey().GetKeyNum(out msg);
            Assert.Equal("", num);
            Assert.Equal("未插入大名的锁设备!", msg);
        }

        [Fact]
        public void EPassNDKey_reads_the_serial_of_a_plugged_key_and_reports_a_missing_one()
        {
            string msg;
            // Cleared first, so that a value left by another test or by the shell does not count
            // as a plugged key.
            Environment.SetEnvironmentVariable("EPASSND_KEY", null);
            Assert.Equal("", EPassNDKey.GetKeyNum(out msg));
            Assert.Equal("未找到EPassND的身份锁!", msg);

            Environment.SetEnvironmentVariable("EPASSND_KEY", "5A17C0DE");
            try
            {
                Assert.Equal("5A17C0DE", EPassNDKey.GetKeyNum(out msg));
                Assert.Equal("", msg);
            }
            finally { Environment.SetEnvironmentVariable("EPASSND_KEY", null); }
        }

        [Fact]
        public void EPass1000Key_joins_serial_part_1_then_part_0_as_lower_hex()
        {
            string msg;
            Environment.SetEnvironmentVariable("EPASS1000_KEY", null);
            Assert.Equal("", EPass1000Key.GetKeyNum(out msg));
            Assert.Equal("未插入EPass1000的锁设备!", msg);

            // The expected 1ab5 is the lower-case join that the test name describes: part 1 of the
            // serial, then part 0.
            Environment.SetEnvironmentVariable("EPASS1000_KEY", "1A000000B5");
            try
            {
                Assert.Equal("1ab5", EPass1000Key.GetKeyNum(out msg));
            }
            finally { Environment.SetEnvironmentVariable("EPASS1000_KEY", null); }
        }
    }
}
