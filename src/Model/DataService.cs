using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using ControlCameraStabilization.Model.COMConnection;

namespace ControlCameraStabilization.Model
{
    /// <summary>
    /// The program's link to the board over a serial port (115200 baud, 8N1). Every call sends,
    /// waits up to TIMEOUT for the reply and calls its callback before it returns. A board that
    /// does not answer in time closes the port, gives the callback a TimeoutException and then
    /// raises DeviceNotResponde with the sender true.
    ///
    /// Frame: start, id, payload length, (id + length) mod 256, payload, (sum of payload) mod 256.
    /// The core board's frames start with '>' (0x3E) and carry an EnumCommand; the management
    /// controller's start with '$' (0x24) and carry a MAXIMA_CMD, answered by request + 0x40 with
    /// a STATUS_CODE byte ahead of the data. Numbers are little-endian; p = profile 0-4.
    ///
    /// Core board (request -> reply; CMD_CONFIRM [command] acknowledges, CMD_ERROR [STATUS_CODE]
    /// refuses):
    ///   CMD_BOARD_INFO               -> [board version x10 u8][FRW_EXTRA_ID u32]
    ///   CMD_READ_PROFILE_NAMES       -> five names, 16 ASCII bytes each
    ///   CMD_READ_PARAMS [p]          -> [p][current profile][profile block, 198 bytes]
    ///   CMD_READ_PARAMS_EXT / _EXT2 / _3 [p] -> [p][filter / sensor / device block, 169 / 116 /
    ///                                   89 bytes]; BLOCK_MEMBERS lists what each block holds
    ///   CMD_WRITE_PARAMS / _EXT / _EXT2 / _3 [p][block] -> CMD_CONFIRM; writing the profile
    ///                                   block makes p the current profile
    ///   CMD_SELECT_IMU_3 [imu]; CMD_CALIB_ACC, CMD_CALIB_GYRO [imu][action] -> CMD_CONFIRM
    ///                                   (imu 1 camera, 2 frame; action 1 calibrate, 6 restore;
    ///                                   a restore hands the USB link to the management
    ///                                   controller until SET_USB_MODE [USB_MODE_STM32])
    ///   CMD_ENCODERS_CALIB_OFFSET_4 (zero), CMD_ENCODERS_CALIB_FLD_OFFSET_4 (EFO) -> CMD_CONFIRM
    ///                                   at once; the board calibrates on its own
    ///   MD_CALIB_INFO                -> [running u8][roll, tilt, pan offsets i16] of the last
    ///                                   encoder calibration
    ///   CMD_REALTIME_DATA_3          -> [motors on u8][battery u16, 0.01 V]
    ///   CMD_GET_ANGLES_EXT           -> [roll, pitch, yaw stator-rotor angles i16, 0.01 deg]
    ///   CMD_DEBUG_VARS_3             -> [roll, pitch, yaw raw encoders u16]
    ///   CMD_MOTORS_ON_OFF [on u8]    -> CMD_CONFIRM
    ///   CMD_CALIB_COGGING [1 calibrate, 0 delete][tilt range i16][pan range i16] -> CMD_CONFIRM
    /// Management controller (request -> data after the status byte):
    ///   GET_DEVICE_INFO              -> [firmware u16, 216 = V 02.16][hardware x10 u8]
    ///                                   [MCU id u32][USB status u16, 0 = core on USB]
    ///   GET_PRODUCTION_DATA          -> [serial, 16 ASCII][year u16][month u8][day u8];
    ///                                   _2 (firmware 215 and later) adds [DEVICE_TYPE u8]
    ///   SET_USB_MODE [USB_MODE]; SET_EEPROM_MODE [EEPROM_MODE] (writes need it unlocked)
    ///   READ_EEPROM [EEPROM chip][address u16][count u8] -> bytes
    ///   WRITE_EEPROM [EEPROM chip][address u16][bytes]
    ///   BACKUP_EEPROM (U7 to U27), RESTORE_EEPROM (U27 to U7)
    ///   START_UPDATE [offset u32][bytes of the firmware file]; an empty piece ends the file,
    ///                                   and the board then installs it or refuses it
    /// Files: an EEPROM image is FILE_TYPE_EEPROM_STM32_U7 and the 0x8000 bytes of U7; a firmware
    /// file is its FILE_TYPES kind (0x81 core, 0x82 management controller), the DEVICE_TYPE it is
    /// built for, its version u32 and the image.
    /// </summary>
    public class DataService : IDataService
    {
        #region Fields
        const byte CORE_START = 0x3E;
        const byte MAXIMA_START = 0x24;
        const int TIMEOUT = 1000;
        const int PAGE = 128;
        const int EEPROM_SIZE = (int)EEPROM_ALL_BYTES.EEPROM_STM32_U7;

        private SerialPort _port;
        private bool _notResponding;
        private bool _CalibrationZeroEFOCompleted = true;
        private EnumCommand _calibration;
        private int[] _efo = new int[3];
        private int[] _zero = new int[3];
        private string[] _profileNames = new string[5];

        /// <summary>
        /// The parameter blocks of a profile, by their read and write commands, and the members
        /// each holds in wire order: an i16 each (a bool as 0/1, a decimal in hundredths, an enum
        /// by its value, null as 0), a byte where marked :1, an i32 where marked :4; RESERVED is
        /// its 95 bytes. The bytes the program does not interpret (UNKNOW_n, RESERVED,
        /// MAV_RESERVED_n) travel as they came.
        /// </summary>
        static readonly EnumCommand[] READ_BLOCK = { EnumCommand.CMD_READ_PARAMS, EnumCommand.CMD_READ_PARAMS_EXT, EnumCommand.CMD_READ_PARAMS_EXT2, EnumCommand.CMD_READ_PARAMS_3 };
        static readonly EnumCommand[] WRITE_BLOCK = { EnumCommand.CMD_WRITE_PARAMS, EnumCommand.CMD_WRITE_PARAMS_EXT, EnumCommand.CMD_WRITE_PARAMS_EXT2, EnumCommand.CMD_WRITE_PARAMS_3 };
        const int DEVICE_BLOCK = 3;
        static readonly string[] BLOCK_MEMBERS =
        {
            // profile: motors, PID, joystick, follow
            "MotorsRoll MotorsPitch MotorsYaw " +
            "Roll_P Roll_I Roll_D Roll_Power Roll_Plus Roll_Invert Roll_NumPoles " +
            "Pitch_P Pitch_I Pitch_D Pitch_Power Pitch_Plus Pitch_Invert Pitch_NumPoles " +
            "Yaw_P Yaw_I Yaw_D Yaw_Power Yaw_Plus Yaw_Invert Yaw_NumPoles " +
            "RC_Roll_Inverse RC_Roll_Angle_mode RC_Roll_Speed_Mode RC_Roll_Min_Angle RC_Roll_Max_Angle RC_Roll_Speed RC_Roll_Lpf RC_Roll_Init_Angle " +
            "RC_Pitch_Inverse RC_Pitch_Angle_mode RC_Pitch_Speed_Mode RC_Pitch_Min_Angle RC_Pitch_Max_Angle RC_Pitch_Speed RC_Pitch_Lpf RC_Pitch_Init_Angle " +
            "RC_Yaw_Inverse RC_Yaw_Angle_mode RC_Yaw_Speed_Mode RC_Yaw_Min_Angle RC_Yaw_Max_Angle RC_Yaw_Speed RC_Yaw_Lpf RC_Yaw_Init_Angle " +
            "RC_Roll_Trim RC_Pitch_Trim RC_Yaw_Trim RC_Deadband_Sub_Trim RC_Expo_Curve_Sub_Trim " +
            "RC_VIRT_MODE RC_MAP_ROLL RC_MAP_PITCH RC_MAP_YAW RC_MAP_CMD RC_MAP_FC_ROLL RC_MAP_FC_PITCH RC_MIX_FC_ROLL RC_MIX_FC_PITCH " +
            "Follow_Disable Follow_Estimate Follow_Flight Follow_Roll_Flight Follow_Pitch_Flight Follow_Roll_Pitch FOLLOW_ROLL_MIX_START FOLLOW_ROLL_MIX_RANGE Follow_Yaw " +
            "Follow_Roll_Offset Follow_Roll_Speed Follow_Roll_LPF Follow_Pitch_Offset Follow_Pitch_Speed Follow_Pitch_LPF Follow_Yaw_Offset Follow_Yaw_Speed Follow_Yaw_LPF " +
            "Follow_Deadband Follow_Expo_Curve Acc_Limiter ACC_LIMITER3_ROLL ACC_LIMITER3_PITCH ACC_LIMITER3_YAW PID_GAIN_ROLL PID_GAIN_PITCH PID_GAIN_YAW " +
            "AUTO_PID_CFG AUTO_PID_GAIN ADAPTIVE_PID_ENABLED ADAPTIVE_PID_THRESHOLD ADAPTIVE_PID_RATE ADAPTIVE_PID_RECOVERY_FACTOR EXT_FC_GAIN_ROLL EXT_FC_GAIN_PITCH AUTO_SPEED AUTO_ACC_LIMITER",
            // filters
            "Filter_Roll_Freq1 Filter_Roll_Width1 Filter_Roll_Enabled1 Filter_Roll_Freq2 Filter_Roll_Width2 Filter_Roll_Enabled2 Filter_Roll_Freq3 Filter_Roll_Width3 Filter_Roll_Enabled3 " +
            "Filter_Pitch_Freq1 Filter_Pitch_Width1 Filter_Pitch_Enabled1 Filter_Pitch_Freq2 Filter_Pitch_Width2 Filter_Pitch_Enabled2 Filter_Pitch_Freq3 Filter_Pitch_Width3 Filter_Pitch_Enabled3 " +
            "Filter_Yaw_Freq1 Filter_Yaw_Width1 Filter_Yaw_Enabled1 Filter_Yaw_Freq2 Filter_Yaw_Width2 Filter_Yaw_Enabled2 Filter_Yaw_Freq3 Filter_Yaw_Width3 Filter_Yaw_Enabled3 " +
            "Filter_Low_pass_Roll_Freq Filter_Low_pass_Roll_Enabled Filter_Low_pass_Pitch_Freq Filter_Low_pass_Pitch_Enabled Filter_Low_pass_Yaw_Freq Filter_Low_pass_Yaw_Enabled " +
            "MOTOR_MAG_LINK_FINE_ROLL MOTOR_MAG_LINK_FINE_PITCH MOTOR_MAG_LINK_FINE_YAW FRAME_IMU_LPF_FREQ RESERVED",
            // sensors: the encoder offsets first, where the board's calibrations write them
            "ENCODER_OFFSET_ROLL ENCODER_OFFSET_PITCH ENCODER_OFFSET_YAW ENCODER_FLD_OFFSET_ROLL ENCODER_FLD_OFFSET_PITCH ENCODER_FLD_OFFSET_YAW " +
            "ENCODER_TYPE_ROLL ENCODER_TYPE_PITCH ENCODER_TYPE_YAW ENCODE_LIMIT_MIN_ROLL ENCODE_LIMIT_MIN_PITCH ENCODE_LIMIT_MIN_YAW ENCODE_LIMIT_MAX_ROLL ENCODE_LIMIT_MAX_PITCH ENCODE_LIMIT_MAX_YAW " +
            "FRAME_CAM_ANGLE_MIN_ROLL FRAME_CAM_ANGLE_MIN_PITCH FRAME_CAM_ANGLE_MIN_YAW FRAME_CAM_ANGLE_MAX_ROLL FRAME_CAM_ANGLE_MAX_PITCH FRAME_CAM_ANGLE_MAX_YAW " +
            "AXIS_TOP AXIS_RIGHT FRAME_AXIS_TOP FRAME_AXIS_RIGHT FARME_IMU GYRO_LPF GYRO_SENS SKIP_GYRO_CALIB I2C_INTERNAL_PULLUPS Gyro_Trust Use_Model " +
            "IMU_ORIENTATION_CORR_ROLL IMU_ORIENTATION_CORR_PITCH IMU_ORIENTATION_CORR_YAW " +
            "UNKNOW_25:1 UNKNOW_26:1 UNKNOW_27:1 UNKNOW_28:1 UNKNOW_29:1 UNKNOW_30:1 UNKNOW_31:1 UNKNOW_32:1 UNKNOW_33:1 UNKNOW_34:1 UNKNOW_35:1 UNKNOW_36:1 " +
            "UNKNOW_43:1 UNKNOW_44:1 UNKNOW_45:1 UNKNOW_46:1 UNKNOW_47:1 UNKNOW_48:1 UNKNOW_49:1 UNKNOW_50:1 UNKNOW_51:1 UNKNOW_52:1 UNKNOW_53:1 UNKNOW_54:1 UNKNOW_55:1 UNKNOW_56:1 UNKNOW_57:1 UNKNOW_58:1 " +
            "UNKNOW_62:1 UNKNOW_63:1 UNKNOW_64:1 UNKNOW_65:1 UNKNOW_66:1 UNKNOW_67:1 UNKNOW_68:1 UNKNOW_69:1 UNKNOW_70:1 UNKNOW_71:1 UNKNOW_72:1 UNKNOW_73:1 UNKNOW_74:1 UNKNOW_75:1 UNKNOW_76:1 UNKNOW_77:1 UNKNOW_78:1 UNKNOW_79:1",
            // device
            "Pwm_Freq Serial_Speed RC_CMD_LOW RC_CMD_MID RC_CMD_HIGH MENU_CMD_1 MENU_CMD_2 MENU_CMD_3 MENU_CMD_4 MENU_CMD_5 MENU_CMD_LONG OUTPUT_ROLL OUTPUT_PITCH OUTPUT_YAW " +
            "BAT_THRESHOLD_ALARM BAT_THRESHOLD_MOTORS BAT_COMP_REF BEEPER_MODES BEEPER_MODE_CALIBRATE BEEPER_MODE_CONFIRM BEEPER_MODE_ERROR BEEPER_MODE_ALARM BEEPER_MODE4 BEEPER_MODE5 BEEPER_MODE6 BEEP_BY_MOTORS " +
            "FRAME_ANGLE_FROM_MOTORS GENERAL_FLAGS2 SERVO1_OUT SERVO2_OUT SERVO3_OUT SERVO4_OUT SERVO_RATE TIMELAPSE_TIME_MS:4 " +
            "UNKNOW_4:1 UNKNOW_5:1 UNKNOW_6:1 UNKNOW_7:1 UNKNOW_8:1 UNKNOW_9:1 UNKNOW_10:1 UNKNOW_11:1 UNKNOW_12:1 " +
            "MAV_SRC_1:1 MAV_SYS_ID_1:1 MAV_COMP_ID_1:1 MAV_CFG_FLAGS_1:1 MAV_RESERVED_1:1 MAV_SRC_2:1 MAV_SYS_ID_2:1 MAV_COMP_ID_2:1 MAV_CFG_FLAGS_2:1 MAV_RESERVED_2:1",
        };
        #endregion

        #region Properties
        public int INTERVALTIME { get; set; }
        public int INTERVALTIME_ANGLE { get; set; }
        public int INTERVALTIME_DEBUGENV3 { get; set; }

        /// <summary>
        /// A poll made while its switch is off is dropped without an answer, so that it cannot
        /// come between the frames of a longer job.
        /// </summary>
        public bool READ_REALTIME { get; set; }
        public bool READ_REALANGLES { get; set; }
        public bool READ_DEBUGENV3 { get; set; }

        /// <summary>
        /// While an encoder calibration runs, each read asks the board whether it has finished,
        /// and takes the offsets it reports once it has.
        /// </summary>
        public bool CalibrationZeroEFOCompleted
        {
            get
            {
                if (!_CalibrationZeroEFOCompleted && _port != null)
                {
                    try
                    {
                        byte[] info = Core(EnumCommand.MD_CALIB_INFO, EnumCommand.MD_CALIB_INFO);
                        if (info[0] == 0)
                        {
                            int[] offsets = _calibration == EnumCommand.CMD_ENCODERS_CALIB_FLD_OFFSET_4 ? _efo : _zero;
                            for (int i = 0; i < 3; i++)
                                offsets[i] = BitConverter.ToInt16(info, 1 + 2 * i);
                            _CalibrationZeroEFOCompleted = true;
                        }
                    }
                    catch (Exception)
                    {
                        // A board that is gone is reported through DeviceNotResponde.
                        ReportNotResponding();
                    }
                }
                return _CalibrationZeroEFOCompleted;
            }
            set { _CalibrationZeroEFOCompleted = value; }
        }

        public event EventHandler DeviceNotResponde;
        #endregion

        #region Constructor
        public DataService()
        {
            INTERVALTIME = 500;
            INTERVALTIME_ANGLE = 200;
            INTERVALTIME_DEBUGENV3 = 500;
        }
        #endregion

        #region Connection
        public void GetData(Action<List<string>, Exception> callback)
        {
            Run(callback, () => SerialPort.GetPortNames().ToList());
        }

        public void Open(string port_name, Action<bool, Exception> callback)
        {
            _notResponding = false;
            Close((result, error) => { });
            try
            {
                SerialPort port = new SerialPort(port_name, 115200, Parity.None, 8, StopBits.One);
                port.Open();
                _port = port;
            }
            catch (Exception)
            {
                callback(false, null);
                return;
            }
            callback(true, null);
        }

        public void Close(Action<bool, Exception> callback)
        {
            Run(callback, () =>
            {
                if (_port != null)
                    _port.Close();
                _port = null;
                return true;
            });
        }
        #endregion

        #region Board information
        public void GetDeviceInfo(Action<BoardInfo, Exception> callback)
        {
            Run(callback, ReadBoardInfo);
        }

        private BoardInfo ReadBoardInfo()
        {
            BoardInfo info = new BoardInfo();
            byte[] core = Core(EnumCommand.CMD_BOARD_INFO, EnumCommand.CMD_BOARD_INFO);
            info.BOARD_VER = string.Format("{0}.{1}", core[0] / 10, core[0] % 10);
            info.FRW_EXTRA_ID_NUMBER = BitConverter.ToUInt32(core, 1);
            info.FRW_EXTRA_ID = info.FRW_EXTRA_ID_NUMBER.ToString();
            GlobalSettings.IsFrameCamAngleCoreVersion = info.FRW_EXTRA_ID_NUMBER >= GlobalSettings.FrameCamAngleStartVersion;

            byte[] device = Maxima(MAXIMA_CMD.CMD_ID_REQ_GET_DEVICE_INFO);
            ushort firmware = BitConverter.ToUInt16(device, 0);
            info.FIRMWARE_VER_NUMBER = firmware;
            info.FIRMWARE_VER = string.Format("V {0:00}.{1:00}", firmware / 100, firmware % 100);
            info.HARDWARE_VER = string.Format("HW {0}.{1}", device[2] / 10, device[2] % 10);
            info.MCU_ID = BitConverter.ToInt32(device, 3);
            info.USB_STATUS = BitConverter.ToUInt16(device, 7);

            // The firmware version chooses the production data command, by its acknowledgement.
            byte[] production = Maxima(info.ControlVersion() - 0x40);
            info.SERIAL_NUMBER = Encoding.ASCII.GetString(production, 0, 16).TrimEnd('\0');
            info.PRODUTION_DATE = string.Format("{0:0000}-{1:00}-{2:00}", BitConverter.ToUInt16(production, 16), production[18], production[19]);
            if (production.Length > 20)
            {
                info.DeviceType = (DEVICE_TYPE)production[20];
                info.HardwareType = info.DeviceType.ToString();
            }
            return info;
        }
        #endregion

        #region Profiles
        /// <summary>
        /// Reads the five profile names, which the profiles read from the board carry.
        /// </summary>
        public void GetProfileNames(Action<bool, Exception> callback)
        {
            Run(callback, () =>
            {
                ReadProfileNames();
                return true;
            });
        }

        public void GetAllProfiles(Action<List<ProfileData>, Exception> callback)
        {
            Run(callback, ReadProfiles);
        }

        public void GetSelectedProfile(int id, Action<ProfileData, Exception> callback)
        {
            Run(callback, () =>
            {
                ReadProfileNames();
                return ReadProfile(id);
            });
        }

        public void SetSelectedProfile(ProfileData profileData, Action<bool, Exception> callback)
        {
            Run(callback, () =>
            {
                for (int block = 0; block < BLOCK_MEMBERS.Length; block++)
                    WriteBlock(profileData.ProfileId, block, profileData);
                return true;
            });
        }

        /// <summary>
        /// The board information first, so that the profiles know whether the core firmware
        /// holds frame-to-camera angles.
        /// </summary>
        public void GetAllData(Action<List<ProfileData>, BoardInfo, Exception> callback)
        {
            BoardInfo boardInfo = null;
            List<ProfileData> profiles = null;
            try
            {
                boardInfo = ReadBoardInfo();
                profiles = ReadProfiles();
            }
            catch (Exception ex)
            {
                callback(profiles, boardInfo, ex);
                ReportNotResponding();
                return;
            }
            callback(profiles, boardInfo, null);
        }

        /// <summary>
        /// Keeps the profile's blocks, as the board holds them, in the Profiles folder beside the
        /// other ZenviTia files.
        /// </summary>
        public void SaveProfileToBinary(ProfileData profileData)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), GlobalSettings.ZENVITIA_Div, GlobalSettings.ZENVITIA_Profiles);
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, string.Format("Profile {0}.bin", profileData.ProfileId + 1)), BLOCK_MEMBERS.SelectMany(block => Encode(profileData, block)).ToArray());
        }

        /// <summary>
        /// Turns the battery check off in the board's copy of that profile, or of every profile for
        /// the all-profiles, device and sensors entries: the alarm and motors thresholds written
        /// negative. The given profile is left holding what was written.
        /// </summary>
        public void SetDisabeBatteryInProfile(ProfileData profileData, Action<bool, Exception> callback)
        {
            Run(callback, () =>
            {
                foreach (int id in profileData.ProfileId >= 0 && profileData.ProfileId < 5 ? new[] { profileData.ProfileId } : Enumerable.Range(0, 5))
                {
                    ProfileData board = ReadProfile(id);
                    board.BAT_THRESHOLD_ALARM = -Math.Abs(board.BAT_THRESHOLD_ALARM);
                    board.BAT_THRESHOLD_MOTORS = -Math.Abs(board.BAT_THRESHOLD_MOTORS);
                    WriteBlock(id, DEVICE_BLOCK, board);
                    profileData.BAT_THRESHOLD_ALARM = board.BAT_THRESHOLD_ALARM;
                    profileData.BAT_THRESHOLD_MOTORS = board.BAT_THRESHOLD_MOTORS;
                    profileData.BAT_COMP_REF = board.BAT_COMP_REF;
                }
                return true;
            });
        }

        private void ReadProfileNames()
        {
            byte[] names = Core(EnumCommand.CMD_READ_PROFILE_NAMES, EnumCommand.CMD_READ_PROFILE_NAMES);
            for (int id = 0; id < 5; id++)
                _profileNames[id] = Encoding.ASCII.GetString(names, 16 * id, 16).TrimEnd('\0');
        }

        private List<ProfileData> ReadProfiles()
        {
            ReadProfileNames();
            return Enumerable.Range(0, 5).Select(ReadProfile).ToList();
        }

        private ProfileData ReadProfile(int id)
        {
            ProfileData profile = new ProfileData();
            profile.ProfileId = id;
            profile.ProfileName = _profileNames[id];
            profile.IsFrameCamAngleCoreVersion = GlobalSettings.IsFrameCamAngleCoreVersion;
            for (int block = 0; block < BLOCK_MEMBERS.Length; block++)
            {
                byte[] data = Core(READ_BLOCK[block], READ_BLOCK[block], (byte)id);
                // The profile block's reply names the current profile after the profile id.
                if (block == 0)
                    profile.CUR_PROFILE_ID = data[1];
                Decode(profile, BLOCK_MEMBERS[block], data.Skip(block == 0 ? 2 : 1).ToArray());
            }
            // The frame IMU is in use where the board has one set up.
            profile.IsEnableFrameImu = profile.FARME_IMU != 0;
            profile.Calculate_PID();
            return profile;
        }

        private void WriteBlock(int id, int block, ProfileData profile)
        {
            Confirm(WRITE_BLOCK[block], new[] { (byte)id }.Concat(Encode(profile, BLOCK_MEMBERS[block])).ToArray());
        }

        /// <summary>
        /// The members of a block with their sizes in bytes.
        /// </summary>
        private static IEnumerable<Tuple<string, int>> Slots(string members)
        {
            foreach (string slot in members.Split(' '))
            {
                string[] parts = slot.Split(':');
                if (parts[0] == "RESERVED")
                {
                    for (int i = 0; i < 95; i++)
                        yield return Tuple.Create("RESERVED", 1);
                }
                else
                    yield return Tuple.Create(parts[0], parts.Length > 1 ? int.Parse(parts[1]) : 2);
            }
        }

        private static byte[] Encode(ProfileData profile, string members)
        {
            List<byte> bytes = new List<byte>();
            int reserved = 0;
            foreach (Tuple<string, int> slot in Slots(members))
            {
                object value = slot.Item1 == "RESERVED" ? profile.RESERVED[reserved++] : typeof(ProfileData).GetProperty(slot.Item1).GetValue(profile);
                int number = value is bool ? ((bool)value ? 1 : 0) : value is decimal ? (int)Math.Round((decimal)value * 100) : Convert.ToInt32(value ?? 0);
                bytes.AddRange(BitConverter.GetBytes(number).Take(slot.Item2));
            }
            return bytes.ToArray();
        }

        private static void Decode(ProfileData profile, string members, byte[] data)
        {
            int at = 0, reserved = 0;
            foreach (Tuple<string, int> slot in Slots(members))
            {
                int number = slot.Item2 == 1 ? data[at] : slot.Item2 == 2 ? BitConverter.ToInt16(data, at) : BitConverter.ToInt32(data, at);
                at += slot.Item2;
                if (slot.Item1 == "RESERVED")
                {
                    profile.RESERVED[reserved++] = number;
                    continue;
                }
                PropertyInfo property = typeof(ProfileData).GetProperty(slot.Item1);
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                property.SetValue(profile, type == typeof(bool) ? number != 0 : type == typeof(decimal) ? number / 100m : type.IsEnum ? Enum.ToObject(type, number) : (object)number);
            }
        }
        #endregion

        #region Real-time data
        public void ReadRealTimeData(Action<RealData, Exception> callback)
        {
            if (!READ_REALTIME)
                return;
            Run(callback, () =>
            {
                byte[] data = Core(EnumCommand.CMD_REALTIME_DATA_3, EnumCommand.CMD_REALTIME_DATA_3);
                return new RealData { MotorsTurnedON = data[0] != 0, BAT_LEVEL = BitConverter.ToUInt16(data, 1) / 100m };
            });
        }

        public void ReadRealAngles(Action<RealData, Exception> callback)
        {
            if (!READ_REALANGLES)
                return;
            Run(callback, () =>
            {
                byte[] data = Core(EnumCommand.CMD_GET_ANGLES_EXT, EnumCommand.CMD_GET_ANGLES_EXT);
                return new RealData
                {
                    STATOR_ROTOR_ANGLE_ROLL = BitConverter.ToInt16(data, 0) / 100m,
                    STATOR_ROTOR_ANGLE_PITCH = BitConverter.ToInt16(data, 2) / 100m,
                    STATOR_ROTOR_ANGLE_YAW = BitConverter.ToInt16(data, 4) / 100m,
                };
            });
        }

        public void ReadDebugEnv3(Action<RealData, Exception> callback)
        {
            if (!READ_DEBUGENV3)
                return;
            Run(callback, () =>
            {
                byte[] data = Core(EnumCommand.CMD_DEBUG_VARS_3, EnumCommand.CMD_DEBUG_VARS_3);
                return new RealData
                {
                    ENC_RAW_R = BitConverter.ToUInt16(data, 0),
                    ENC_RAW_P = BitConverter.ToUInt16(data, 2),
                    ENC_RAW_Y = BitConverter.ToUInt16(data, 4),
                };
            });
        }
        #endregion

        #region Sensors and calibration
        public void SelectIMU(int imu, Action<bool, Exception> callback)
        {
            Run(callback, () => Confirm(EnumCommand.CMD_SELECT_IMU_3, (byte)imu));
        }

        public void CalibrationACC(int IMU_IDX, int ACTION, Action<bool, Exception> callback)
        {
            Run(callback, () => Confirm(EnumCommand.CMD_CALIB_ACC, (byte)IMU_IDX, (byte)ACTION));
        }

        public void CalibrationGYRO(int IMU_IDX, int ACTION, Action<bool, Exception> callback)
        {
            Run(callback, () => Confirm(EnumCommand.CMD_CALIB_GYRO, (byte)IMU_IDX, (byte)ACTION));
        }

        /// <summary>
        /// Restores both sensors of the camera IMU, and of the frame IMU when it is in use, then
        /// hands the USB link back to the core board.
        /// </summary>
        public void RestoreAllAccGyro(bool FrameIMU, Action<bool, Exception> callback)
        {
            Run(callback, () =>
            {
                for (byte imu = 1; imu <= (FrameIMU ? 2 : 1); imu++)
                {
                    Confirm(EnumCommand.CMD_CALIB_ACC, imu, 6);
                    Confirm(EnumCommand.CMD_CALIB_GYRO, imu, 6);
                }
                return UsbToCore();
            });
        }

        public void CalibrateEFO(Action<bool, Exception> callback)
        {
            Run(callback, () => StartEncoderCalibration(EnumCommand.CMD_ENCODERS_CALIB_FLD_OFFSET_4));
        }

        public void CalibrateZero(Action<bool, Exception> callback)
        {
            Run(callback, () => StartEncoderCalibration(EnumCommand.CMD_ENCODERS_CALIB_OFFSET_4));
        }

        private bool StartEncoderCalibration(EnumCommand command)
        {
            Confirm(command);
            _calibration = command;
            _CalibrationZeroEFOCompleted = false;
            return true;
        }

        public void GetEFOValues(ref int roll, ref int tilt, ref int pan)
        {
            roll = _efo[0];
            tilt = _efo[1];
            pan = _efo[2];
        }

        public void GetZeroValues(ref int roll, ref int tilt, ref int pan)
        {
            roll = _zero[0];
            tilt = _zero[1];
            pan = _zero[2];
        }
        #endregion

        #region Motors
        public void TurnOnOffMotors(bool IsON, Action<bool, Exception> callback)
        {
            Run(callback, () => Confirm(EnumCommand.CMD_MOTORS_ON_OFF, (byte)(IsON ? 1 : 0)));
        }

        public void CalibrateMotors(int tiltRangeAngle, int panRangeAngle, Action<bool, Exception> callback)
        {
            Run(callback, () => Confirm(EnumCommand.CMD_CALIB_COGGING, Cogging(1, tiltRangeAngle, panRangeAngle)));
        }

        public void DeleteMotorCalibration(int tiltRangeAngle, int panRangeAngle, Action<bool, Exception> callback)
        {
            Run(callback, () => Confirm(EnumCommand.CMD_CALIB_COGGING, Cogging(0, tiltRangeAngle, panRangeAngle)));
        }

        private static byte[] Cogging(byte action, int tiltRangeAngle, int panRangeAngle)
        {
            return new[] { action }.Concat(BitConverter.GetBytes((short)tiltRangeAngle)).Concat(BitConverter.GetBytes((short)panRangeAngle)).ToArray();
        }

        public void CMD_ID_REQ_SET_USB_MODE_STM32(Action<bool, Exception> callback)
        {
            Run(callback, UsbToCore);
        }

        private bool UsbToCore()
        {
            return Maxima(MAXIMA_CMD.CMD_ID_REQ_SET_USB_MODE, (byte)USB_MODE.USB_MODE_STM32) != null;
        }
        #endregion

        #region EEPROM
        public void READ_EEPROM_FILE(string eeprom_path, Action<bool, Exception> callback)
        {
            Run(callback, () =>
            {
                List<byte> file = new List<byte> { (byte)FILE_TYPES.FILE_TYPE_EEPROM_STM32_U7 };
                for (int address = 0; address < EEPROM_SIZE; address += PAGE)
                    file.AddRange(Maxima(MAXIMA_CMD.CMD_ID_REQ_READ_EEPROM, Page(address, new byte[] { PAGE })));
                File.WriteAllBytes(eeprom_path, file.ToArray());
                return true;
            });
        }

        public void WRITE_EEPROM_FILE(string eeprom_path, Action<bool, Exception> callback)
        {
            Run(callback, () =>
            {
                byte[] file = File.ReadAllBytes(eeprom_path);
                if (file.Length != 1 + EEPROM_SIZE || file[0] != (byte)FILE_TYPES.FILE_TYPE_EEPROM_STM32_U7)
                    throw new InvalidDataException(string.Format("{0} is not an EEPROM image of the board.", Path.GetFileName(eeprom_path)));
                return WriteEeprom(Pages(file.Skip(1).ToArray()));
            });
        }

        /// <summary>
        /// Writes a whole U7 image, page by page.
        /// </summary>
        public void WRITE_EEPROM(byte[] eeprom, Action<bool, Exception> callback)
        {
            Run(callback, () => WriteEeprom(Pages(eeprom)));
        }

        /// <summary>
        /// Writes one page as CMD_ID_REQ_WRITE_EEPROM carries it: chip, address, bytes.
        /// </summary>
        public void WRITE_EEPROM_PAGE(byte[] eeprom_page, Action<bool, Exception> callback)
        {
            Run(callback, () => WriteEeprom(new[] { eeprom_page }));
        }

        public void BACKUP_EEPROM_U7_TO_U27(Action<bool, Exception> callback)
        {
            Run(callback, () => Maxima(MAXIMA_CMD.CMD_ID_REQ_BACKUP_EEPROM) != null);
        }

        public void RESTORE_EEPROM_U7_FROM_U27(Action<bool, Exception> callback)
        {
            Run(callback, () => Maxima(MAXIMA_CMD.CMD_ID_REQ_RESTORE_EEPROM) != null);
        }

        private bool WriteEeprom(IEnumerable<byte[]> pages)
        {
            Maxima(MAXIMA_CMD.CMD_ID_REQ_SET_EEPROM_MODE, (byte)EEPROM_MODE.EEPROM_MODE_UNLOCK);
            foreach (byte[] page in pages)
                Maxima(MAXIMA_CMD.CMD_ID_REQ_WRITE_EEPROM, page);
            Maxima(MAXIMA_CMD.CMD_ID_REQ_SET_EEPROM_MODE, (byte)EEPROM_MODE.EEPROM_MODE_LOCK);
            return true;
        }

        private static IEnumerable<byte[]> Pages(byte[] image)
        {
            for (int address = 0; address < image.Length; address += PAGE)
                yield return Page(address, image.Skip(address).Take(PAGE).ToArray());
        }

        private static byte[] Page(int address, byte[] data)
        {
            return new[] { (byte)EEPROM.EEPROM_STM32_U7 }.Concat(BitConverter.GetBytes((ushort)address)).Concat(data).ToArray();
        }
        #endregion

        #region Firmware
        /// <summary>
        /// Sends each file in turn and stops at the first one that fails.
        /// </summary>
        public void FirmwareUpdates(string[] filenames, Action<int, Exception> callback)
        {
            GlobalEnum.MUA_TYPE result = GlobalEnum.MUA_TYPE.OK;
            Exception error = null;
            foreach (string filename in filenames)
            {
                result = SendFirmware(filename, out error);
                if (result != GlobalEnum.MUA_TYPE.OK)
                    break;
            }
            callback((int)result, error);
            ReportNotResponding();
        }

        private GlobalEnum.MUA_TYPE SendFirmware(string filename, out Exception error)
        {
            error = null;
            GlobalEnum.MUA_TYPE result = GlobalEnum.MUA_TYPE.NOT_CORRECT_FILE;
            try
            {
                byte[] file = File.ReadAllBytes(filename);
                if (file.Length < 6 || file[0] != (byte)FILE_TYPES.FILE_TYPE_FIRMWARE_STM32 && file[0] != (byte)FILE_TYPES.FILE_TYPE_FIRMWARE_ATMEGA)
                    throw new InvalidDataException("It is not a firmware file.");
                result = GlobalEnum.MUA_TYPE.UPDATE_FAILED;
                for (int offset = 0; offset < file.Length; offset += PAGE)
                    Maxima(MAXIMA_CMD.CMD_ID_REQ_START_UPDATE, BitConverter.GetBytes((uint)offset).Concat(file.Skip(offset).Take(PAGE)).ToArray());
                // The board answers the last, empty piece once it has checked the file.
                result = GlobalEnum.MUA_TYPE.NOT_CORRECT_FIRMWARE;
                Maxima(MAXIMA_CMD.CMD_ID_REQ_START_UPDATE, BitConverter.GetBytes((uint)file.Length));
                return GlobalEnum.MUA_TYPE.OK;
            }
            catch (Exception ex)
            {
                if (ex is TimeoutException)
                    result = GlobalEnum.MUA_TYPE.UPDATE_FAILED;
                error = UpdateError(result, filename, ex);
                return result;
            }
        }

        private static Exception UpdateError(GlobalEnum.MUA_TYPE result, string filename, Exception cause)
        {
            return new Exception(string.Format("{0}: {1} ({2})", Path.GetFileName(filename), GlobalEnum.GetDescription(result), cause.Message), cause);
        }
        #endregion

        #region Frames
        /// <summary>
        /// Runs a job and hands its result, or the exception it threw, to the callback.
        /// </summary>
        private void Run<T>(Action<T, Exception> callback, Func<T> job)
        {
            T result;
            try
            {
                result = job();
            }
            catch (Exception ex)
            {
                callback(default(T), ex);
                ReportNotResponding();
                return;
            }
            callback(result, null);
        }

        /// <summary>
        /// Raises DeviceNotResponde for a board that has fallen silent, once its caller has had the
        /// exception, so that the view model's closing of the connection comes last.
        /// </summary>
        private void ReportNotResponding()
        {
            if (!_notResponding)
                return;
            _notResponding = false;
            if (DeviceNotResponde != null)
                DeviceNotResponde(true, EventArgs.Empty);
        }

        private bool Confirm(EnumCommand command, params byte[] payload)
        {
            Core(command, EnumCommand.CMD_CONFIRM, payload);
            return true;
        }

        private byte[] Core(EnumCommand command, EnumCommand reply, params byte[] payload)
        {
            return Exchange(CORE_START, (byte)command, payload, (byte)reply);
        }

        /// <summary>
        /// A management controller request; returns the data behind the status byte.
        /// </summary>
        private byte[] Maxima(MAXIMA_CMD request, params byte[] payload)
        {
            byte[] data = Exchange(MAXIMA_START, (byte)request, payload, (byte)(request + 0x40));
            if (data.Length == 0 || data[0] != (byte)STATUS_CODE.CMD_STATUS_SUCCESS)
                throw new Exception(GlobalEnum.GetDescription(data.Length == 0 ? STATUS_CODE.CMD_STATUS_INVALID_LENGTH : (STATUS_CODE)data[0]));
            return data.Skip(1).ToArray();
        }

        /// <summary>
        /// Sends one frame and returns the payload of the reply with the given id, skipping frames
        /// of the other kind and broken ones. A core CMD_ERROR is thrown with its status.
        /// </summary>
        private byte[] Exchange(byte start, byte id, byte[] payload, byte reply)
        {
            if (_port == null)
                throw new InvalidOperationException("The device is not connected.");
            if (GlobalSettings.ShowCmdInLog)
                save_logs.saveLog(string.Format("{0} {1}", start == CORE_START ? ((EnumCommand)id).ToString() : ((MAXIMA_CMD)id).ToString(), BitConverter.ToString(payload)));

            byte[] frame = new byte[] { start, id, (byte)payload.Length, (byte)(id + payload.Length) }.Concat(payload).Concat(new[] { Sum(payload) }).ToArray();
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(TIMEOUT);
            try
            {
                _port.DiscardInBuffer();
                _port.Write(frame, 0, frame.Length);
                while (true)
                {
                    if (Read(1, deadline)[0] != start)
                        continue;
                    byte[] header = Read(3, deadline);
                    byte replyId = header[0], length = header[1];
                    if (header[2] != (byte)(replyId + length))
                        continue;
                    byte[] data = Read(length + 1, deadline);
                    if (data[length] != Sum(data.Take(length)))
                        continue;
                    data = data.Take(length).ToArray();
                    if (replyId == reply)
                        return data;
                    if (start == CORE_START && replyId == (byte)EnumCommand.CMD_ERROR && length > 0)
                        throw new Exception(GlobalEnum.GetDescription((STATUS_CODE)data[0]));
                }
            }
            catch (TimeoutException)
            {
                Close((result, error) => { });
                _notResponding = true;
                throw new TimeoutException("The device does not respond.");
            }
        }

        private byte[] Read(int count, DateTime deadline)
        {
            byte[] bytes = new byte[count];
            for (int done = 0; done < count; )
            {
                _port.ReadTimeout = Math.Max(1, (int)(deadline - DateTime.UtcNow).TotalMilliseconds);
                done += _port.Read(bytes, done, count - done);
            }
            return bytes;
        }

        private static byte Sum(IEnumerable<byte> bytes)
        {
            return (byte)bytes.Sum(b => b);
        }

        #endregion
    }
}
