/*
 * Implements IDataService with members that do nothing. Each method returns at once without
 * invoking its callback, so a caller that waits for a callback never gets a result or an
 * exception. Arguments passed by ref come back unchanged. The properties are plain auto-properties
 * that start at 0 or false. LoadDesingeData builds a sample ProfileData from fixed values.
 */
using System;
using System.Collections.Generic;
using ControlCameraStabilization.Model;

namespace ControlCameraStabilization.Design
{
    public class DesignDataService : IDataService
    {
        /// <summary>
        /// These properties only store what callers assign. No method here acts on them, so
        /// changing an interval or a read flag has no effect on the calls below.
        /// </summary>
        public int INTERVALTIME { get; set; }
        public int INTERVALTIME_ANGLE { get; set; }
        public int INTERVALTIME_DEBUGENV3 { get; set; }
        public bool READ_REALTIME { get; set; }
        public bool READ_REALANGLES { get; set; }
        public bool READ_DEBUGENV3 { get; set; }
        public bool CalibrationZeroEFOCompleted { get; set; }
        /// <summary>
        /// Leaves roll, tilt and pan exactly as the caller passed them, and GetZeroValues does the
        /// same.
        /// </summary>
        public void GetEFOValues(ref int roll, ref int tilt, ref int pan)
        {
        }
        public void GetZeroValues(ref int roll, ref int tilt, ref int pan)
        {
        }
        /// <summary>
        /// No callback runs, so code that continues only inside the callback stops here. Open,
        /// Close and the profile calls behave the same way.
        /// </summary>
        public void GetData(Action<List<string>, Exception> callback)
        {
        }

        public void Open(string port_name, Action<bool, Exception> callback)
        {
        }

        public void Close(Action<bool, Exception> callback)
        {
        }

        public void GetProfileNames(Action<bool, Exception> callback)
        {
        }

        public void GetAllProfiles(Action<List<ProfileData>, Exception> callback)
        {
        }

        public void GetSelectedProfile(int id, Action<ProfileData, Exception> callback)
        {
        }

        public void SetSelectedProfile(ProfileData profileData, Action<bool, Exception> callback)
        {
        }

        /// <summary>
        /// Supplies neither a profile list nor a BoardInfo, and reports no error.
        /// </summary>
        public void GetAllData(Action<List<ProfileData>, BoardInfo, Exception> callback)
        {
        }

        public void SelectIMU(int imu, Action<bool, Exception> callback)
        {
        }

        /// <summary>
        /// The calibration commands accept any index and action values and report nothing back.
        /// </summary>
        public void CalibrationACC(int IMU_IDX, int ACTION, Action<bool, Exception> callback)
        {
        }

        public void CalibrationGYRO(int IMU_IDX, int ACTION, Action<bool, Exception> callback)
        {
        }

        public void RestoreAllAccGyro(bool FrameIMU, Action<bool, Exception> callback)
        {
        }

        public void CalibrateEFO(Action<bool, Exception> callback)
        {
        }

        public void CalibrateZero(Action<bool, Exception> callback)
        {
        }

        public void CMD_ID_REQ_SET_USB_MODE_STM32(Action<bool, Exception> callback)
        {

        }

        /// <summary>
        /// The three read methods deliver no RealData and no exception.
        /// </summary>
        public void ReadRealTimeData(Action<RealData, Exception> callback)
        {
        }

        public void ReadRealAngles(Action<RealData, Exception> callback)
        {
        }

        public void ReadDebugEnv3(Action<RealData, Exception> callback)
        {
        }


        public void TurnOnOffMotors(bool IsON, Action<bool, Exception> callback)
        {
        }

        /// <summary>
        /// Returns without writing anything, so no profile data is saved.
        /// </summary>
        public void SaveProfileToBinary(ProfileData profileData)
        {
        }

        public void GetDeviceInfo(Action<BoardInfo, Exception> callback)
        {
        }

        public void SetDisabeBatteryInProfile(ProfileData profileData, Action<bool, Exception> callback)
        {

        }

        /// <summary>
        /// The EEPROM file and copy commands take their paths without checking them and never
        /// report success or failure.
        /// </summary>
        public void WRITE_EEPROM_FILE(string eeprom_path, Action<bool, Exception> callback)
        {
        }

        public void READ_EEPROM_FILE(string eeprom_path, Action<bool, Exception> callback)
        {
        }

        public void RESTORE_EEPROM_U7_FROM_U27(Action<bool, Exception> callback)
        {
        }

        public void BACKUP_EEPROM_U7_TO_U27(Action<bool, Exception> callback)
        {
        }

        /// <summary>
        /// Every axis gets the same values: P 40, I 0.2, D 20, power 50, no inversion and 14 poles,
        /// so the sample shows identical Roll, Pitch and Yaw settings.
        /// System.Convert.ToDecimal(0.2) turns the double into the decimal 0.2.
        /// </summary>
        private ProfileData LoadDesingeData()
        {
            // In the sample, all three RC axes use speed mode with angle mode off, limits of -45
            // to 45 and a starting angle of -1.3. Every notch and low-pass filter is off, with
            // frequency and width at zero. All trims are zero, with a sub-trim deadband of 15.
            return new ProfileData
            {
                // ROLL
                Roll_P = 40,
                Roll_I = System.Convert.ToDecimal(0.2),
                Roll_D = 20,
                Roll_Power = 50,
                Roll_Plus = 0,
                Roll_Invert = false,
                Roll_NumPoles = 14,

                // PITCH
                Pitch_P = 40,
                Pitch_I = System.Convert.ToDecimal(0.2),
                Pitch_D = 20,
                Pitch_Power = 50,
                Pitch_Plus = 0,
                Pitch_Invert = false,
                Pitch_NumPoles = 14,

                // YAW
                Yaw_P = 40,
                Yaw_I = System.Convert.ToDecimal(0.2),
                Yaw_D = 20,
                Yaw_Power = 50,
                Yaw_Plus = 0,
                Yaw_Invert = false,
                Yaw_NumPoles = 14,

                // RC

                // ROLL
                RC_Roll_Angle_mode = false,
                RC_Roll_Speed_Mode = true,
                RC_Roll_Min_Angle = -45,
                RC_Roll_Max_Angle = 45,
                RC_Roll_Speed = 20,
                RC_Roll_Lpf = 3,
                RC_Roll_Init_Angle = System.Convert.ToDecimal(-1.3),

                // PITCH
                RC_Pitch_Angle_mode = false,
                RC_Pitch_Speed_Mode = true,
                RC_Pitch_Min_Angle = -45,
                RC_Pitch_Max_Angle = 45,
                RC_Pitch_Speed = 20,
                RC_Pitch_Lpf = 3,
                RC_Pitch_Init_Angle = System.Convert.ToDecimal(-1.3),

                // YAW
                RC_Yaw_Angle_mode = false,
                RC_Yaw_Speed_Mode = true,
                RC_Yaw_Min_Angle = -45,
                RC_Yaw_Max_Angle = 45,
                RC_Yaw_Speed = 20,
                RC_Yaw_Lpf = 3,
                RC_Yaw_Init_Angle = System.Convert.ToDecimal(-1.3),

                // Follow

                Follow_Disable = true,
                Follow_Estimate = true,
                Follow_Flight = false,

                Follow_Roll_Flight = 2,
                Follow_Pitch_Flight = -2,

                Follow_Roll_Pitch = false,
                FOLLOW_ROLL_MIX_START = 40,
                FOLLOW_ROLL_MIX_RANGE = 20,

                Follow_Yaw = false,

                Follow_Roll_Offset = 2,
                Follow_Roll_Speed = 12,

                Follow_Pitch_Offset = 2,
                Follow_Pitch_Speed = 12,

                Follow_Yaw_Offset = 2,
                Follow_Yaw_Speed = 12,
                Follow_Deadband = 5,
                Follow_Expo_Curve = 2,

                // Filters

                Filter_Roll_Freq1 = 0,
                Filter_Roll_Width1 = 0,
                Filter_Roll_Enabled1 = false,
                Filter_Roll_Freq2 = 0,
                Filter_Roll_Width2 = 0,
                Filter_Roll_Enabled2 = false,
                Filter_Roll_Freq3 = 0,
                Filter_Roll_Width3 = 0,
                Filter_Roll_Enabled3 = false,

                Filter_Pitch_Freq1 = 0,
                Filter_Pitch_Width1 = 0,
                Filter_Pitch_Enabled1 = false,
                Filter_Pitch_Freq2 = 0,
                Filter_Pitch_Width2 = 0,
                Filter_Pitch_Enabled2 = false,
                Filter_Pitch_Freq3 = 0,
                Filter_Pitch_Width3 = 0,
                Filter_Pitch_Enabled3 = false,

                Filter_Yaw_Freq1 = 0,
                Filter_Yaw_Width1 = 0,
                Filter_Yaw_Enabled1 = false,
                Filter_Yaw_Freq2 = 0,
                Filter_Yaw_Width2 = 0,
                Filter_Yaw_Enabled2 = false,
                Filter_Yaw_Freq3 = 0,
                Filter_Yaw_Width3 = 0,
                Filter_Yaw_Enabled3 = false,
                Filter_Low_pass_Roll_Freq = 0,
                Filter_Low_pass_Roll_Enabled = false,
                Filter_Low_pass_Pitch_Freq = 0,
                Filter_Low_pass_Pitch_Enabled = false,
                Filter_Low_pass_Yaw_Freq = 0,
                Filter_Low_pass_Yaw_Enabled = false,

                // Sub Trim

                RC_Roll_Trim = 0,
                RC_Pitch_Trim = 0,
                RC_Yaw_Trim = 0,
                RC_Deadband_Sub_Trim = 15,
                RC_Expo_Curve_Sub_Trim = 0
            };
        }

        /// <summary>
        /// The page write and the whole-image write below ignore the byte array, including a null
        /// or empty one.
        /// </summary>
        public void WRITE_EEPROM_PAGE(byte[] eeprom_page, Action<bool, Exception> callback)
        {
        }

        public void WRITE_EEPROM(byte[] eeprom, Action<bool, Exception> callback)
        {
        }

        /// <summary>
        /// Never calls its callback, either with a count or with an error.
        /// </summary>
        public void FirmwareUpdates(string[] filenames, Action<int, Exception> callback)
        {

        }

        /// <summary>
        /// No code here raises this event, so handlers attached to it never run.
        /// </summary>
        public event EventHandler DeviceNotResponde;
        /// <summary>
        /// Protected and empty, so a derived class that calls it gets no effect.
        /// </summary>
        protected void ONRESTORE_EEPROM_HAS_RESPONDE(object value)
        {

        }

        /// <summary>
        /// Like CalibrateMotors, accepts any tilt and pan range angles, zero or negative included,
        /// and does nothing with them.
        /// </summary>
        public void DeleteMotorCalibration(int tiltRangeAngle, int panRangeAngle, Action<bool, Exception> callback)
        {
        }

        public void CalibrateMotors(int tiltRangeAngle, int panRangeAngle, Action<bool, Exception> callback)
        {
        }
    }
}
