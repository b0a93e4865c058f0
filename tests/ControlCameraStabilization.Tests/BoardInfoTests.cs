/*
 * Checks how BoardInfo ranks reported versions into CHECK_VERSION values, which production data
 * reply it expects and how it reformats the core id. Each test sets properties alone, with no
 * connection, and each theory row sits at or beside a band boundary.
 */
using ControlCameraStabilization.Model;
using ControlCameraStabilization.Model.COMConnection;
using Xunit;

namespace ControlCameraStabilization.Tests
{
    public class BoardInfoTests
    {
        /// <summary>
        /// Control firmware bands: below 200 closes as old, 200 to 211 hides, 212 to 220 allows all
        /// and 221 closes as new. A null version text closes as old even with 215, a number that
        /// would otherwise be allowed.
        /// </summary>
        [Theory]
        [InlineData(null, 215, CHECK_VERSION.CLOSE_OLD)]
        [InlineData("V 01.99", 199, CHECK_VERSION.CLOSE_OLD)]
        [InlineData("V 02.00", 200, CHECK_VERSION.HIDE)]
        [InlineData("V 02.11", 211, CHECK_VERSION.HIDE)]
        [InlineData("V 02.12", 212, CHECK_VERSION.ALL)]
        [InlineData("V 02.20", 220, CHECK_VERSION.ALL)]
        [InlineData("V 02.21", 221, CHECK_VERSION.CLOSE_NEW)]
        public void ControlVersionIsRankedByItsNumber(string text, int number, CHECK_VERSION expected)
        {
            BoardInfo info = new BoardInfo { FIRMWARE_VER = text, FIRMWARE_VER_NUMBER = number };
            Assert.Equal(expected, info.CheckControlVersion());
        }

        /// <summary>
        /// Only 20000 to 20069 passes; the neighbours 19999 and 20070 close as old and as new, so
        /// there is no hidden band.
        /// </summary>
        [Theory]
        [InlineData(19999, CHECK_VERSION.CLOSE_OLD)]
        [InlineData(20000, CHECK_VERSION.ALL)]
        [InlineData(20069, CHECK_VERSION.ALL)]
        [InlineData(20070, CHECK_VERSION.CLOSE_NEW)]
        public void CoreVersionMustLieInTheAllowedRange(int number, CHECK_VERSION expected)
        {
            BoardInfo info = new BoardInfo { FRW_EXTRA_ID_NUMBER = number };
            Assert.Equal(expected, info.CheckCoreVersion());
        }

        /// <summary>
        /// The number comes from the digits of the text; null and 1.9 close as old, and 2.5 hides.
        /// </summary>
        [Theory]
        [InlineData(null, CHECK_VERSION.CLOSE_OLD)]
        [InlineData("HW 1.9", CHECK_VERSION.CLOSE_OLD)]
        [InlineData("HW 2.5", CHECK_VERSION.HIDE)]
        [InlineData("HW 3.0", CHECK_VERSION.ALL)]
        public void HardwareVersionIsReadFromItsDigits(string text, CHECK_VERSION expected)
        {
            BoardInfo info = new BoardInfo { HARDWARE_VER = text };
            Assert.Equal(expected, info.CheckHardwareVersion());
        }

        /// <summary>
        /// A null type closes as old, and the Trinity device is hidden rather than closed.
        /// </summary>
        [Theory]
        [InlineData(null, DEVICE_TYPE.MAXIMA_MX30, CHECK_VERSION.CLOSE_OLD)]
        [InlineData("MX30", DEVICE_TYPE.MAXIMA_MX30, CHECK_VERSION.ALL)]
        [InlineData("Trinity", DEVICE_TYPE.TRINITY, CHECK_VERSION.HIDE)]
        public void HardwareTypeNeedsAnMx30(string type, DEVICE_TYPE device, CHECK_VERSION expected)
        {
            BoardInfo info = new BoardInfo { HardwareType = type, DeviceType = device };
            Assert.Equal(expected, info.CheckHardwareTypeVersion());
        }

        /// <summary>
        /// The expected reply switches from the first production data command to the second at
        /// firmware 215; 214 and a fresh BoardInfo keep the first.
        /// </summary>
        [Fact]
        public void ProductionDataCommandFollowsTheControlFirmware()
        {
            BoardInfo info = new BoardInfo();
            Assert.Equal(MAXIMA_CMD.CMD_ID_ACK_GET_PRODUCTION_DATA, info.ControlVersion());
            info.FIRMWARE_VER = "V 02.14";
            info.FIRMWARE_VER_NUMBER = 214;
            Assert.Equal(MAXIMA_CMD.CMD_ID_ACK_GET_PRODUCTION_DATA, info.ControlVersion());
            info.FIRMWARE_VER_NUMBER = 215;
            Assert.Equal(MAXIMA_CMD.CMD_ID_ACK_GET_PRODUCTION_DATA_2, info.ControlVersion());
        }

        /// <summary>
        /// The setter reformats the id: "20068" reads back as "V 02.00.68", split as 2, 00 and 68,
        /// while "0" gives "V 02.00" and sets OLD_FIRMWARE.
        /// </summary>
        [Fact]
        public void CoreIdIsShownAsAVersion()
        {
            BoardInfo info = new BoardInfo { FRW_EXTRA_ID = "20068" };
            Assert.Equal("V 02.00.68", info.FRW_EXTRA_ID);
            Assert.False(info.OLD_FIRMWARE);
            info.FRW_EXTRA_ID = "0";
            Assert.Equal("V 02.00", info.FRW_EXTRA_ID);
            Assert.True(info.OLD_FIRMWARE);
        }
    }
}
