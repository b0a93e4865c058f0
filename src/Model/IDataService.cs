/*
 * Declares the service contract the application uses to talk to the stabilizer device through a
 * named port, plus a COM interop interface. Most operations report asynchronously through an
 * Action callback that carries either a result or an Exception instead of returning a value. Open
 * takes the port name and Close ends the session. The interval and READ_ flag properties are
 * shared settings for the periodic real-time, angle and debug reads.
 */
using System;
using System.Collections.Generic;
using ControlCameraStabilization.Model.COMConnection;
using System.Runtime.InteropServices;

namespace ControlCameraStabilization.Model
{
    public interface IDataService
    {
        int INTERVALTIME { get; set; }
        int INTERVALTIME_ANGLE { get; set; }
        int INTERVALTIME_DEBUGENV3 { get; set; }
        bool READ_REALTIME { get; set; }
        bool READ_REALANGLES { get; set; }
        bool READ_DEBUGENV3 { get; set; }
        bool CalibrationZeroEFOCompleted { get; set; }
        /// <summary>
        /// Unlike the callback methods, these return their three values synchronously through ref
        /// parameters.
        /// </summary>
        void GetEFOValues(ref int roll, ref int tilt, ref int pan);
        void GetZeroValues(ref int roll, ref int tilt, ref int pan);
        void GetData(Action<List<string>, Exception> callback);

        void Open(string port_name, Action<bool, Exception> callback);
        void Close(Action<bool, Exception> callback);
        void GetProfileNames(Action<bool, Exception> callback);
        void GetAllProfiles(Action<List<ProfileData>, Exception> callback);
        void GetSelectedProfile(int id, Action<ProfileData, Exception> callback);
        void SetSelectedProfile(ProfileData profileData, Action<bool, Exception> callback);
        void GetAllData(Action<List<ProfileData>, BoardInfo, Exception> callback);
        void SelectIMU(int imu, Action<bool, Exception> callback);
        void CalibrationACC(int IMU_IDX, int ACTION, Action<bool, Exception> callback);
        void CalibrationGYRO(int IMU_IDX, int ACTION, Action<bool, Exception> callback);
        void RestoreAllAccGyro(bool FrameIMU, Action<bool, Exception> callback);
        void CalibrateEFO(Action<bool, Exception> callback);
        void CalibrateZero(Action<bool, Exception> callback);
        void ReadRealTimeData(Action<RealData, Exception> callback);
        void ReadRealAngles(Action<RealData, Exception> callback);
        void ReadDebugEnv3(Action<RealData, Exception> callback);
        void TurnOnOffMotors(bool IsON, Action<bool, Exception> callback);
        event EventHandler DeviceNotResponde;
        void SaveProfileToBinary(ProfileData profileData);
        void GetDeviceInfo(Action<BoardInfo, Exception> callback);
        void SetDisabeBatteryInProfile(ProfileData profileData, Action<bool, Exception> callback);
        void WRITE_EEPROM_PAGE(byte[] eeprom_page, Action<bool, Exception> callback);        
        void WRITE_EEPROM(byte[] eeprom, Action<bool, Exception> callback);
        /// <summary>
        /// Its callback carries an int result instead of the bool that most other operations
        /// report.
        /// </summary>
        void FirmwareUpdates(string[] filenames, Action<int, Exception> callback);
        void WRITE_EEPROM_FILE(string eeprom_path, Action<bool, Exception> callback);
        void RESTORE_EEPROM_U7_FROM_U27(Action<bool, Exception> callback);
        void BACKUP_EEPROM_U7_TO_U27(Action<bool, Exception> callback);
        void READ_EEPROM_FILE(string eeprom_path, Action<bool, Exception> callback);
        void CMD_ID_REQ_SET_USB_MODE_STM32(Action<bool, Exception> callback);
        void DeleteMotorCalibration(int tiltRangeAngle, int panRangeAngle, Action<bool, Exception> callback);
        void CalibrateMotors(int tiltRangeAngle, int panRangeAngle, Action<bool, Exception> callback);

    }    

    /// <summary>
    /// A COM interface bound by this fixed GUID and based on IUnknown, so its members are called by
    /// their position in declaration order; adding or reordering members changes which native
    /// method is invoked.
    /// </summary>
    [Guid("41C81592-514C-48BD-A22E-E6AF638521A6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IInputPanelConfiguration
    {
        int EnableFocusTracking();
    }
}
