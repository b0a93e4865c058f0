using System;
using System.IO;
using System.Text;
using System.Threading;
using ControlCameraStabilization.Model;
using ControlCameraStabilization.Model.COMConnection;
using Stubs.Board;
using Xunit;

namespace ControlCameraStabilization.Tests
{
    /// <summary>
    /// DataService against the board's stand-in, over its pseudo-terminal.
    /// </summary>
    public class DataServiceTests : IDisposable
    {
        readonly Board board = new Board();
        readonly DataService service = new DataService();
        /// <summary>
        /// A new, uniquely named folder for the test's EEPROM and firmware files, deleted with its
        /// contents in Dispose.
        /// </summary>
        readonly string folder = Directory.CreateTempSubdirectory().FullName;

        /// <summary>
        /// If the service cannot open the slave path, every test fails here, so later failures are
        /// never about connecting.
        /// </summary>
        public DataServiceTests()
        {
            bool opened = false;
            service.Open(board.Path, (result, e) => opened = result);
            Assert.True(opened);
        }

        public void Dispose()
        {
            service.Close((result, e) => { });
            board.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Turns a callback-style call into a return value: the lambda stores the result and the
        /// exception, any exception fails the test, and the result is returned. If the callback ran
        /// late, this would return default(T) and still pass the null check, so a missing answer
        /// reads as false, null or zero.
        /// </summary>
        static T Call<T>(Action<Action<T, Exception>> call)
        {
            T value = default(T);
            Exception error = null;
            call((result, e) => { value = result; error = e; });
            Assert.Null(error);
            return value;
        }

        /// <summary>
        /// The board's answers pass all four version checks. "V 02.16" lies in the allowed control
        /// band, and core id 20068 shows as "V 02.00.68", inside 20000 to 20069.
        /// </summary>
        [Fact]
        public void ConnectReadsTheBoardInformationThatTheVersionChecksAccept()
        {
            BoardInfo info = Call<BoardInfo>(service.GetDeviceInfo);

            Assert.Equal("V 02.16", info.FIRMWARE_VER);
            Assert.Equal("V 02.00.68", info.FRW_EXTRA_ID);
            Assert.Equal("MX30-0001234", info.SERIAL_NUMBER);
            Assert.Equal((ushort)0, info.USB_STATUS);
            Assert.Equal(CHECK_VERSION.ALL, info.CheckControlVersion());
            Assert.Equal(CHECK_VERSION.ALL, info.CheckCoreVersion());
            Assert.Equal(CHECK_VERSION.ALL, info.CheckHardwareVersion());
            Assert.Equal(CHECK_VERSION.ALL, info.CheckHardwareTypeVersion());
        }

        [Fact]
        public void RealTimeDataFollowsTheMotorsWhilePollingIsOn()
        {
            // As the end of this test shows, a real-time poll goes unanswered while READ_REALTIME
            // is off, so the switches are set before polling.
            service.READ_REALTIME = service.READ_REALANGLES = service.READ_DEBUGENV3 = true;
            Assert.True(Call<bool>(c => service.TurnOnOffMotors(true, c)));

            RealData data = Call<RealData>(service.ReadRealTimeData);
            Assert.True(data.MotorsTurnedON);
            Assert.InRange(data.BAT_LEVEL, 14m, 17m);
            Assert.InRange(Call<RealData>(service.ReadRealAngles).STATOR_ROTOR_ANGLE_PITCH, -1m, 1m);
            Assert.InRange(Call<RealData>(service.ReadDebugEnv3).ENC_RAW_P, 1m, 16383m);

            Call<bool>(c => service.TurnOnOffMotors(false, c));
            Assert.False(Call<RealData>(service.ReadRealTimeData).MotorsTurnedON);

            service.READ_REALTIME = false;
            // Nothing may call back here; if the service did, Assert.Fail would throw inside the
            // callback and fail the test.
            service.ReadRealTimeData((item, e) => Assert.Fail("a poll with its switch off is answered"));
        }

        [Fact]
        public void EfoCalibrationCompletesWithTheOffsetsTheBoardReports()
        {
            service.READ_DEBUGENV3 = true;
            Call<bool>(c => service.TurnOnOffMotors(true, c));
            Assert.True(Call<bool>(service.CalibrateEFO));
            Assert.False(service.CalibrationZeroEFOCompleted);

            // Waits at most 20 times 500 ms, ten seconds in all, and stops early once the flag
            // turns true.
            for (int i = 0; i < 20 && !service.CalibrationZeroEFOCompleted; i++)
                Thread.Sleep(500);
            Assert.True(service.CalibrationZeroEFOCompleted);

            // The board takes the raw readings as the offsets; with the motors on they barely move.
            int roll = 0, tilt = 0, pan = 0;
            service.GetEFOValues(ref roll, ref tilt, ref pan);
            int raw = (int)Call<RealData>(service.ReadDebugEnv3).ENC_RAW_P;
            Assert.InRange(tilt, raw - 50, raw + 50);
            // The zero values start at -1, so reading back 0 shows that GetZeroValues wrote tilt.
            int zeroRoll = -1, zeroTilt = -1, zeroPan = -1;
            service.GetZeroValues(ref zeroRoll, ref zeroTilt, ref zeroPan);
            Assert.Equal(0, zeroTilt);
        }

        [Fact]
        public void EepromGoesToAFileAndBackAndBetweenU7AndU27()
        {
            string backup = Path.Combine(folder, "backup.eeprom.zenvitia");
            Assert.True(Call<bool>(c => service.READ_EEPROM_FILE(backup, c)));
            byte[] image = File.ReadAllBytes(backup);
            // The file holds 1 + 0x8000 = 32769 bytes: one leading byte before the 0x8000-byte
            // image, which is why the offsets below add 1.
            Assert.Equal(1 + 0x8000, image.Length);

            // U27 keeps the board's first image; U7 gets a renamed profile from the file.
            Assert.True(Call<bool>(service.BACKUP_EEPROM_U7_TO_U27));
            // Writes from image offset 0x10, file offset 0x11, so U7 now differs from the copy
            // kept in U27.
            Encoding.ASCII.GetBytes("Renamed").CopyTo(image, 1 + 0x10);
            File.WriteAllBytes(backup, image);
            Assert.True(Call<bool>(c => service.WRITE_EEPROM_FILE(backup, c)));
            string copy = Path.Combine(folder, "copy.eeprom.zenvitia");
            Call<bool>(c => service.READ_EEPROM_FILE(copy, c));
            Assert.Equal(image, File.ReadAllBytes(copy));

            // Copying U27 back into U7 brings back the first image, whose bytes at 0x10 read
            // "Profile 1", and this undoes the rename.
            Assert.True(Call<bool>(service.RESTORE_EEPROM_U7_FROM_U27));
            Call<bool>(c => service.READ_EEPROM_FILE(copy, c));
            Assert.Equal("Profile 1", Encoding.ASCII.GetString(File.ReadAllBytes(copy), 1 + 0x10, 9));

            File.WriteAllText(backup, "not an image");
            bool written = true;
            Exception error = null;
            service.WRITE_EEPROM_FILE(backup, (result, e) => { written = result; error = e; });
            Assert.False(written);
            Assert.Contains("not an EEPROM image", error.Message);
        }

        [Fact]
        public void FirmwareUpdateInstallsAGoodFileAndRefusesWrongOnes()
        {
            string good = Path.Combine(folder, "good.control.zenvitia");
            string otherDevice = Path.Combine(folder, "trinity.control.zenvitia");
            string text = Path.Combine(folder, "readme.control.zenvitia");
            // The files differ only in their second and third bytes. The file with 1 and 217
            // installs, after which the board reports firmware 217. The file with 2 is refused,
            // and the firmware stays 217.
            File.WriteAllBytes(good, new byte[] { 0x82, 1, 217, 0, 0, 0, 1, 2, 3 });
            File.WriteAllBytes(otherDevice, new byte[] { 0x82, 2, 218, 0, 0, 0, 1, 2, 3 });
            File.WriteAllText(text, "hello");

            int result = -1;
            Exception error = null;
            Action<int, Exception> callback = (r, e) => { result = r; error = e; };
            service.FirmwareUpdates(new[] { good }, callback);
            Assert.Equal((int)GlobalEnum.MUA_TYPE.OK, result);
            Assert.Null(error);
            Assert.Equal(217m, Call<BoardInfo>(service.GetDeviceInfo).FIRMWARE_VER_NUMBER);

            service.FirmwareUpdates(new[] { text }, callback);
            Assert.Equal((int)GlobalEnum.MUA_TYPE.NOT_CORRECT_FILE, result);
            Assert.NotNull(error);
            service.FirmwareUpdates(new[] { otherDevice }, callback);
            Assert.Equal((int)GlobalEnum.MUA_TYPE.NOT_CORRECT_FIRMWARE, result);
            Assert.NotNull(error);
            Assert.Equal(217m, Call<BoardInfo>(service.GetDeviceInfo).FIRMWARE_VER_NUMBER);
        }

        [Fact]
        public void RestoreAllHandsTheUsbLinkBackToTheCore()
        {
            // After RestoreAllAccGyro(true) succeeds, the next device info reports USB_STATUS 0.
            Assert.True(Call<bool>(c => service.RestoreAllAccGyro(true, c)));
            Assert.Equal((ushort)0, Call<BoardInfo>(service.GetDeviceInfo).USB_STATUS);
        }

        [Fact]
        public void AConnectionOpenedAfterATimedOutUpdateIsNotReportedSilent()
        {
            string good = Path.Combine(folder, "good.control.zenvitia");
            File.WriteAllBytes(good, new byte[] { 0x82, 1, 217, 0, 0, 0, 1, 2, 3 });
            bool reported = false;
            service.DeviceNotResponde += (s, e) => reported = true;
            // The silent board makes the update time out. Its callback reopens the port with the
            // board answering again, DeviceNotResponde must not fire, and the new connection
            // answers a device info request.
            board.Silent = true;

            // As the view model's callback does, the update's callback connects again.
            service.FirmwareUpdates(new[] { good }, (r, e) =>
            {
                board.Silent = false;
                service.Open(board.Path, (opened, x) => Assert.True(opened));
            });
            Assert.False(reported);
            Assert.Equal((ushort)0, Call<BoardInfo>(service.GetDeviceInfo).USB_STATUS);
        }

        [Fact]
        public void RefusalsComeBackAsExceptionsWithTheirStatus()
        {
            bool result = true;
            Exception error = null;
            // Requests that the board refuses come back as false, with an exception whose message
            // is the board's status text.
            service.CalibrationACC(3, 1, (r, e) => { result = r; error = e; });
            Assert.False(result);
            Assert.Equal("Invalid parameter", error.Message);

            service.WRITE_EEPROM_PAGE(new byte[] { 9, 0, 0, 1 }, (r, e) => { result = r; error = e; });
            Assert.False(result);
            Assert.Equal("Invalid parameter", error.Message);
        }

        [Fact]
        public void OpeningAPortThatDoesNotExistGivesFalseWithoutAnError()
        {
            bool opened = true;
            Exception error = null;
            // A path with no device behind it gives false and a null exception, unlike the
            // refusals above.
            service.Open("/dev/no-such-port", (r, e) => { opened = r; error = e; });
            Assert.False(opened);
            Assert.Null(error);
        }

        [Fact]
        public void ABoardFallenSilentIsReportedAndTheConnectionClosed()
        {
            object sender = null;
            service.DeviceNotResponde += (s, e) => sender = s;
            // With the board silent, the request fails with a TimeoutException and
            // DeviceNotResponde fires with the boxed value true as sender. The connection is then
            // closed, so the next command fails with InvalidOperationException.
            board.Silent = true;

            Exception error = null;
            service.GetDeviceInfo((info, e) => error = e);
            Assert.IsType<TimeoutException>(error);
            Assert.Equal(true, sender);

            service.TurnOnOffMotors(true, (r, e) => error = e);
            Assert.IsType<InvalidOperationException>(error);
        }
    }
}
