/*
 * Holds one stabilizer profile as bindable properties and turns its motor, joystick and follow
 * settings into XML and back. Each setter stores its field and raises NotifyPropertyChanged from
 * BaseClass. Some setters also change other values: the Motors* switches set OUTPUT_*, the *_PID
 * values write into the P gains, and the ENCODE_LIMIT_*_CALC values read and write either
 * FRAME_CAM_ANGLE_* or the stored encoder limits. WriteXml and ReadXml walk the same Motors,
 * Joystick and Follow layout, and both include Power only when GlobalSettings.CurrentZenviTiaMode
 * is Config. Setting a P gain leaves its *_PID value as it was until Calculate_PID runs.
 */
using System;
using ControlCameraStabilization.Model.COMConnection;
using System.Xml.Serialization;
using System.Windows;
using System.Xml.Schema;
using System.Xml;
using System.Reflection;

namespace ControlCameraStabilization.Model
{
    [Serializable]
    [XmlRoot("Profile")]
    public partial class ProfileData : BaseClass, IXmlSerializable
    {
        /// <summary>
        /// Set to -1 by the parameterless constructor. ProfileId raises a change only when the new
        /// value differs from this one.
        /// </summary>
        private int _ProfileId;
        /// <summary>
        /// Start as null. Their setters ignore null, so once a string is set, a property can
        /// replace it but cannot clear it back to null.
        /// </summary>
        private string _ProfileName;
        private string _ProfileFileName;
        private string _ProfileDesctription;
        private string _UriImage;
        /// <summary>
        /// NonSerialized affects only formatter-based serialization of this [Serializable] class.
        /// The XML form comes from WriteXml, which writes neither font weight.
        /// </summary>
        [NonSerialized]
        private FontWeight _FontCameraImu;
        [NonSerialized]
        private FontWeight _FontFrameImu;
        /// <summary>
        /// Hidden after construction. Its setter raises a change only when the value actually
        /// differs.
        /// </summary>
        private Visibility _WriteToDevice;

        #region properties profile

        /// <summary>
        /// Nullable on/off switches for each axis motor. WriteXml reads them with .Value, so each
        /// must hold true or false before writing, or Nullable throws InvalidOperationException.
        /// Their setters also set OUTPUT_ROLL, OUTPUT_PITCH and OUTPUT_YAW.
        /// </summary>
        private bool? _MotorsRoll;
        private bool? _MotorsPitch;
        private bool? _MotorsYaw;
    
        
        private int? _Roll_P;
        private decimal? _Roll_I;
        private int? _Roll_D;
        private int? _Roll_Power;
        private int _Roll_Plus;
        private bool _Roll_Invert;
        private int _Roll_NumPoles;

        private int? _Pitch_P;
        private decimal? _Pitch_I;
        private int? _Pitch_D;
        private int? _Pitch_Power;
        private int _Pitch_Plus;
        private bool _Pitch_Invert;
        private int _Pitch_NumPoles;

        private int? _Yaw_P;
        private decimal? _Yaw_I;
        private int? _Yaw_D;
        private int? _Yaw_Power;
        private int _Yaw_Plus;
        private bool _Yaw_Invert;
        private int _Yaw_NumPoles;

        private bool _SKIP_GYRO_CALIB;

        /// <summary>
        /// Three top/right pairs of Axis values: the plain pair, the FRAME_ pair and the GUI_ pair.
        /// The constructor sets all six to Axis.X.
        /// </summary>
        private Axis _AXIS_TOP;
        private Axis _AXIS_RIGHT;

        private Axis _FRAME_AXIS_TOP;
        private Axis _FRAME_AXIS_RIGHT;

        private Axis _GUI_AXIS_TOP;
        private Axis _GUI_AXIS_RIGHT;
        
        private int _CUR_IMU;

        /// <summary>
        /// Only Inverse, Angle_mode and Speed go into and out of the Joystick/Roll XML element.
        /// Speed_Mode, the Min/Max angles, Lpf and Init_Angle are stored here only.
        /// </summary>
        private bool? _RC_Roll_Inverse;
        private bool? _RC_Roll_Angle_mode;
        private bool? _RC_Roll_Speed_Mode;
        private int? _RC_Roll_Min_Angle;
        private int? _RC_Roll_Max_Angle;
        private int? _RC_Roll_Speed;
        private int _RC_Roll_Lpf;
        private decimal _RC_Roll_Init_Angle;

        private bool? _RC_Pitch_Inverse;
        private bool? _RC_Pitch_Angle_mode;
        private bool? _RC_Pitch_Speed_Mode;
        /// <summary>
        /// Unlike the roll angles, the pitch and yaw Min/Max angles are plain int. They start at 0
        /// and cannot hold null.
        /// </summary>
        private int _RC_Pitch_Min_Angle;
        private int _RC_Pitch_Max_Angle;
        private int? _RC_Pitch_Speed;
        private int? _RC_Pitch_Lpf;
        private decimal _RC_Pitch_Init_Angle;

        private bool? _RC_Yaw_Inverse;
        private bool? _RC_Yaw_Angle_mode;
        private bool? _RC_Yaw_Speed_Mode;
        /// <summary>
        /// These two fields have no access modifier, so C# makes them private like the fields
        /// around them.
        /// </summary>
        int _RC_Yaw_Min_Angle;
        int _RC_Yaw_Max_Angle;
        private int? _RC_Yaw_Speed;
        private int? _RC_Yaw_Lpf;
        private decimal _RC_Yaw_Init_Angle;

        /// <summary>
        /// The three trims are stored only. Deadband_Sub_Trim and Expo_Curve_Sub_Trim round-trip as
        /// Joystick/Deadbands and Joystick/Ramp.
        /// </summary>
        private int? _RC_Roll_Trim;
        private int? _RC_Pitch_Trim;
        private int? _RC_Yaw_Trim;
        private int? _RC_Deadband_Sub_Trim;
        private int? _RC_Expo_Curve_Sub_Trim;
        private int _Acc_Limiter;

        /// <summary>
        /// Enum-typed settings that the constructor does not set, so each starts at its enum's zero
        /// value.
        /// </summary>
        private SPEKTRUM_MODE _SPEKTRUM_MODE;
        private ORDER_OF_AXES _ORDER_OF_AXES;
        private EULER_ORDER _EULER_ORDER;

        private ENCODER_TYPE _ENCODER_TYPE_ROLL;
        private ENCODER_TYPE _ENCODER_TYPE_PITCH;
        private ENCODER_TYPE _ENCODER_TYPE_YAW;

        /// <summary>
        /// The roll limits are int while the pitch and yaw limits are int?. For that reason
        /// ENCODE_LIMIT_MIN_ROLL_CALC is int and the pitch and yaw *_CALC properties pass null
        /// through.
        /// </summary>
        private int _ENCODE_LIMIT_MIN_ROLL;
        private int? _ENCODE_LIMIT_MIN_PITCH;
        private int? _ENCODE_LIMIT_MIN_YAW;
        private int _ENCODE_LIMIT_MAX_ROLL;
        private int? _ENCODE_LIMIT_MAX_PITCH;
        private int? _ENCODE_LIMIT_MAX_YAW;

        /// <summary>
        /// The frame-to-camera angle limits, with the same int and int? split as the encoder
        /// limits. The *_CALC properties read and write these as they stand while
        /// IsFrameCamAngleCoreVersion is true.
        /// </summary>
        private int _FRAME_CAM_ANGLE_MIN_ROLL;
        private int? _FRAME_CAM_ANGLE_MIN_PITCH;
        private int? _FRAME_CAM_ANGLE_MIN_YAW;
        private int _FRAME_CAM_ANGLE_MAX_ROLL;
        private int? _FRAME_CAM_ANGLE_MAX_PITCH;
        private int? _FRAME_CAM_ANGLE_MAX_YAW;

        /// <summary>
        /// Follow_Disable is nullable, while Follow_Estimate and Follow_Flight are plain bools.
        /// None of the three appears in the XML.
        /// </summary>
        private bool? _Follow_Disable;
        private bool _Follow_Estimate;
        private bool _Follow_Flight;

        private int _Follow_Roll_Flight;
        private int _Follow_Pitch_Flight;
        private bool? _Follow_Roll_Pitch;
        
        /// <summary>
        /// The roll mix start and range round-trip as Follow/Roll/Tilt/Start and
        /// Follow/Roll/Tilt/Transition.
        /// </summary>
        private int? _FOLLOW_ROLL_MIX_START;
        private int? _FOLLOW_ROLL_MIX_RANGE;
        private bool? _Follow_Yaw;
        private int _Follow_Roll_Offset;
        private int _Follow_Roll_Speed;
        private int _Follow_Roll_LPF;
        private int _Follow_Pitch_Offset;
        private int? _Follow_Pitch_Speed;
        private int _Follow_Pitch_LPF;
        private int _Follow_Yaw_Offset;
        private int? _Follow_Yaw_Speed;
        private int _Follow_Yaw_LPF;

        private GENERAL_FLAGS1 _GENERAL_FLAGS1;
        private PROFILE_FLAGS1 _PROFILE_FLAGS1;

        /// <summary>
        /// Written with decimal ToString and read back with decimal.Parse as Follow/Deadbands.
        /// Follow_Expo_Curve goes as Follow/Ramp.
        /// </summary>
        private decimal? _Follow_Deadband;
        private int? _Follow_Expo_Curve;

        /// <summary>
        /// Each axis has three filter slots. Only the first slot of each axis is nullable, and no
        /// filter value appears in the XML.
        /// </summary>
        private int? _Filter_Roll_Freq1;
        private int? _Filter_Roll_Width1;
        private bool? _Filter_Roll_Enabled1;
        private int _Filter_Roll_Freq2;
        private int _Filter_Roll_Width2;
        private bool _Filter_Roll_Enabled2;
        private int _Filter_Roll_Freq3;
        private int _Filter_Roll_Width3;
        private bool _Filter_Roll_Enabled3;

        private int? _Filter_Pitch_Freq1;
        private int? _Filter_Pitch_Width1;
        private bool? _Filter_Pitch_Enabled1;
        private int _Filter_Pitch_Freq2;
        private int _Filter_Pitch_Width2;
        private bool _Filter_Pitch_Enabled2;
        private int _Filter_Pitch_Freq3;
        private int _Filter_Pitch_Width3;
        private bool _Filter_Pitch_Enabled3;

        private int? _Filter_Yaw_Freq1;
        private int? _Filter_Yaw_Width1;
        private bool? _Filter_Yaw_Enabled1;
        private int _Filter_Yaw_Freq2;
        private int _Filter_Yaw_Width2;
        private bool _Filter_Yaw_Enabled2;
        private int _Filter_Yaw_Freq3;
        private int _Filter_Yaw_Width3;
        private bool _Filter_Yaw_Enabled3;

        private int? _Filter_Low_pass_Roll_Freq;
        private bool? _Filter_Low_pass_Roll_Enabled;
        private int? _Filter_Low_pass_Pitch_Freq;
        private bool? _Filter_Low_pass_Pitch_Enabled;
        private int? _Filter_Low_pass_Yaw_Freq;
        private bool? _Filter_Low_pass_Yaw_Enabled;

        /// <summary>
        /// Backing fields for the clamped per-axis values that Calculate_PID fills from the P
        /// gains.
        /// </summary>
        private int? _Roll_PID;
        private int? _Pitch_PID;
        private int? _Yaw_PID;

        /// <summary>
        /// Bounds for the *_PID values. CalculateExtremaValue_PID loads them from GlobalSettings,
        /// and Calculate_PID reads them when it clamps.
        /// </summary>
        private int _Min_RollPID;
        private int _Max_RollPID;
        private int _Min_TiltPID;
        private int _Max_TiltPID;
        private int _Min_PanPID;
        private int _Max_PanPID;

        /// <summary>
        /// True only while Calculate_PID runs. It stops the *_PID setters from writing the clamped
        /// value back into the P gains.
        /// </summary>
        private bool _IsCalculatingPID;

        private bool _IsEnableFrameImu;
        private bool _BEEPER_MODE_ALARM;

        /// <summary>
        /// The encoder offsets and the FLD offsets are plain ints that are stored and announced
        /// like the other settings.
        /// </summary>
        private int _ENCODER_OFFSET_ROLL;
        private int _ENCODER_OFFSET_PITCH;
        private int _ENCODER_OFFSET_YAW;
        private int _ENCODER_FLD_OFFSET_ROLL;
        private int _ENCODER_FLD_OFFSET_PITCH;
        private int _ENCODER_FLD_OFFSET_YAW;

        /// <summary>
        /// Each instance copies the global flag once, when it is constructed. A later change to
        /// GlobalSettings reaches an existing profile only when something sets
        /// IsFrameCamAngleCoreVersion on it.
        /// </summary>
        private bool _IsFrameCamAngleCoreVersion = GlobalSettings.IsFrameCamAngleCoreVersion;

        /// <summary>
        /// Board-level settings, all plain ints except the beeper-mode bools. They do not appear in
        /// the XML that WriteXml produces.
        /// </summary>
        private int _Gyro_Trust;
        private int _Use_Model;
        private int _Pwm_Freq;
        private int _Serial_Speed;
        private int _FARME_IMU;
        private int _GYRO_LPF;
        private int _GYRO_SENS;
        private int _I2C_INTERNAL_PULLUPS;
        private int _RC_CMD_LOW;
        private int _RC_CMD_MID;
        private int _RC_CMD_HIGH;
        private int _MENU_CMD_1;
        private int _MENU_CMD_2;
        private int _MENU_CMD_3;
        private int _MENU_CMD_4;
        private int _MENU_CMD_5;
        private int _MENU_CMD_LONG;
        /// <summary>
        /// The Motors* setters rewrite these: roll becomes 1 or 0, pitch 2 or 0, and yaw 3 or 0.
        /// Setting an OUTPUT_* value directly does not change the matching Motors* switch.
        /// </summary>
        private int _OUTPUT_ROLL;
        private int _OUTPUT_PITCH;
        private int _OUTPUT_YAW;
        private int _BAT_THRESHOLD_ALARM;
        private int _BAT_THRESHOLD_MOTORS;
        private int _BAT_COMP_REF;
        private int _BEEPER_MODES;
        private int _FRAME_ANGLE_FROM_MOTORS;
        private int _CUR_PROFILE_ID;
        private int _UNKNOW_4;
        private int _UNKNOW_5;
        private int _UNKNOW_6;
        private int _UNKNOW_7;
        private int _UNKNOW_8;
        private int _UNKNOW_9;
        private int _UNKNOW_10;
        private int _UNKNOW_11;
        private int _UNKNOW_12;
        private int _EXT_FC_GAIN_ROLL;
        private int _EXT_FC_GAIN_PITCH;
        private int _RC_VIRT_MODE;
        private int _RC_MAP_ROLL;
        private int _RC_MAP_PITCH;
        private int _RC_MAP_YAW;
        private int _RC_MAP_CMD;
        private int _RC_MAP_FC_ROLL;
        private int _RC_MAP_FC_PITCH;
        private int _RC_MIX_FC_ROLL;
        private int _RC_MIX_FC_PITCH;
        private int _SERVO1_OUT;
        private int _SERVO2_OUT;
        private int _SERVO3_OUT;
        private int _SERVO4_OUT;
        private int _SERVO_RATE;
        private int _ADAPTIVE_PID_ENABLED;
        private int _ADAPTIVE_PID_THRESHOLD;
        private int _ADAPTIVE_PID_RATE;
        private int _ADAPTIVE_PID_RECOVERY_FACTOR;
        private bool _BEEPER_MODE_CALIBRATE;
        private bool _BEEPER_MODE_CONFIRM;
        private bool _BEEPER_MODE_ERROR;
        private bool _BEEPER_MODE4;
        private bool _BEEPER_MODE5;
        private bool _BEEPER_MODE6;
        private int _BEEP_BY_MOTORS;
        private int _UNKNOW_25;
        private int _UNKNOW_26;
        private int _UNKNOW_27;
        private int _UNKNOW_28;
        private int _UNKNOW_29;
        private int _UNKNOW_30;
        private int _UNKNOW_31;
        private int _UNKNOW_32;
        private int _UNKNOW_33;
        private int _UNKNOW_34;
        private int _UNKNOW_35;
        private int _UNKNOW_36;
        private int _UNKNOW_43;
        private int _UNKNOW_44;
        private int _UNKNOW_45;
        private int _UNKNOW_46;
        private int _UNKNOW_47;
        private int _UNKNOW_48;
        private int _UNKNOW_49;
        private int _UNKNOW_50;
        private int _UNKNOW_51;
        private int _UNKNOW_52;
        private int _UNKNOW_53;
        private int _UNKNOW_54;
        private int _UNKNOW_55;
        private int _UNKNOW_56;
        private int _UNKNOW_57;
        private int _UNKNOW_58;
        private int _UNKNOW_62;
        private int _UNKNOW_63;
        private int _UNKNOW_64;
        private int _UNKNOW_65;
        private int _UNKNOW_66;
        private int _UNKNOW_67;
        private int _UNKNOW_68;
        private int _UNKNOW_69;
        private int _UNKNOW_70;
        private int _UNKNOW_71;
        private int _UNKNOW_72;
        private int _UNKNOW_73;
        private int _UNKNOW_74;
        private int _UNKNOW_75;
        private int _UNKNOW_76;
        private int _UNKNOW_77;
        private int _UNKNOW_78;
        private int _UNKNOW_79;
        /// <summary>
        /// Two parallel groups of five MAV_* settings, with suffixes _1 and _2.
        /// </summary>
        private int _MAV_SRC_1;
        private int _MAV_SYS_ID_1;
        private int _MAV_COMP_ID_1;
        private int _MAV_CFG_FLAGS_1;
        private int _MAV_RESERVED_1;
        private int _MAV_SRC_2;
        private int _MAV_SYS_ID_2;
        private int _MAV_COMP_ID_2;
        private int _MAV_CFG_FLAGS_2;
        private int _MAV_RESERVED_2;
        private int _MOTOR_MAG_LINK_FINE_ROLL;
        private int _MOTOR_MAG_LINK_FINE_PITCH;
        private int _MOTOR_MAG_LINK_FINE_YAW;
        private int _ACC_LIMITER3_ROLL;
        private int _ACC_LIMITER3_PITCH;
        private int _ACC_LIMITER3_YAW;
        private int _PID_GAIN_ROLL;
        private int _PID_GAIN_PITCH;
        private int _PID_GAIN_YAW;
        private int _FRAME_IMU_LPF_FREQ;
        private int _AUTO_PID_CFG;
        private int _AUTO_PID_GAIN;
        #endregion properties profile
        /// <summary>
        /// When true, WriteXml starts with a Header element holding ProductName, Version and
        /// Checksum. ReadXml reads those three values and discards them whatever this flag holds.
        /// </summary>
        public bool WriteChecksum { get; set; }

        #region IXmlSerializable Members

        /// <summary>
        /// IXmlSerializable expects null here, and XmlSerializer then takes the layout from ReadXml
        /// and WriteXml alone.
        /// </summary>
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Walks the XML with nested loops, one for each level of Profile, section, axis and
        /// sub-group, and sets properties through their setters so that notifications and side
        /// effects fire. A property whose element is missing keeps its current value. A number that
        /// fails to parse throws out of the method and leaves the properties already read in place.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            // MoveToContent skips the declaration, comments and whitespace. If the first element
            // is not named profile in any letter case, nothing is read and the object is left as
            // it was.
            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName.ToLower() == "profile")
            {
                // Each level repeats this pattern. Read steps forward, and MoveToContent skips
                // whitespace. The loop runs while the current node is an element and ends on the
                // parent's end tag, which the outer loop's next Read then steps past.
                while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                {
                    // Comparing lowered names makes element names case-insensitive, so the
                    // capitalised names that WriteXml writes, such as "Motors", match "motors"
                    // here.
                    switch (reader.LocalName.ToLower())
                    {
                        // The header's three values are read only to move the reader past them.
                        // Nothing from the header is kept.
                        case "header":
                            while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                            {
                                switch (reader.LocalName.ToLower())
                                {
                                    case "productname":
                                        // ReadString takes the element's text and stops at its end
                                        // tag. Calling it even for an unused value keeps the
                                        // reader in step with the loop.
                                        reader.ReadString();
                                        break;
                                    case "version":
                                        reader.ReadString();
                                        break;
                                    case "checksum":
                                        reader.ReadString();
                                        break;
                                    default:
                                        // A C# break inside this switch would leave only the
                                        // switch. The goto leaves the enclosing while, so the
                                        // first element with an unknown name ends the header
                                        // section.
                                        goto exitHeader;
                                }
                            }
                        exitHeader:;
                            break;
                        // Motors holds Roll, Tilt and Pan. Tilt feeds the Pitch_* properties and
                        // Pan feeds the Yaw_* properties.
                        case "motors":
                            while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                            {
                                switch (reader.LocalName.ToLower())
                                {
                                    case "roll":
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            switch (reader.LocalName.ToLower())
                                            {
                                                case "motor":
                                                    // Text is compared after lowering, so "On" and "ON"
                                                    // give true and any other text, "Off" included,
                                                    // gives false. The setter also sets OUTPUT_ROLL to 1
                                                    // or 0.
                                                    MotorsRoll = reader.ReadString().ToLower() == "on";
                                                    break;
                                                case "p":
                                                    // int.Parse uses the current culture. Empty or
                                                    // non-numeric text throws FormatException, and a
                                                    // value beyond the int range throws
                                                    // OverflowException.
                                                    Roll_P = int.Parse(reader.ReadString());
                                                    break;
                                                case "i":
                                                    // decimal.Parse uses the current culture, as does
                                                    // the decimal ToString in WriteXml. A file therefore
                                                    // round-trips when it is written and read under the
                                                    // same culture, for example "0.05" in one culture or
                                                    // "0,05" in another.
                                                    Roll_I = decimal.Parse(reader.ReadString());
                                                    break;
                                                case "d":
                                                    Roll_D = int.Parse(reader.ReadString());
                                                    break;
                                                case "power":
                                                    // Outside Config mode, the Power text is still
                                                    // consumed so that the reader stays aligned, but
                                                    // Roll_Power keeps its current value.
                                                    if (GlobalSettings.CurrentZenviTiaMode == GlobalSettings.ZenviTiaMode.Config)
                                                        Roll_Power = int.Parse(reader.ReadString());
                                                    else
                                                        reader.ReadString();
                                                    break;
                                                default:
                                                    // An unexpected element ends the Roll group, and
                                                    // control jumps to the label after the loop.
                                                    goto exitMotorsRoll;
                                            }
                                        }
                                    // The empty statement after the label gives the goto a target,
                                    // and the break returns to the Motors loop.
                                    exitMotorsRoll:; break;
                                    // Same steps as Roll, applied to the Pitch_* properties and
                                    // MotorsPitch, which sets OUTPUT_PITCH to 2 or 0.
                                    case "tilt":
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            switch (reader.LocalName.ToLower())
                                            {
                                                case "motor":
                                                    MotorsPitch = reader.ReadString().ToLower() == "on";
                                                    break;
                                                case "p":
                                                    Pitch_P = int.Parse(reader.ReadString());
                                                    break;
                                                case "i":
                                                    Pitch_I = decimal.Parse(reader.ReadString());
                                                    break;
                                                case "d":
                                                    Pitch_D = int.Parse(reader.ReadString());
                                                    break;
                                                case "power":
                                                    if (GlobalSettings.CurrentZenviTiaMode == GlobalSettings.ZenviTiaMode.Config)
                                                        Pitch_Power = int.Parse(reader.ReadString());
                                                    else
                                                        reader.ReadString();
                                                    break;
                                                default:
                                                    goto exitMotorsTilt;
                                            }
                                        }
                                    exitMotorsTilt:; break;
                                    // Same steps again for the Yaw_* properties and MotorsYaw,
                                    // which sets OUTPUT_YAW to 3 or 0.
                                    case "pan":
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            switch (reader.LocalName.ToLower())
                                            {
                                                case "motor":
                                                    MotorsYaw = reader.ReadString().ToLower() == "on";
                                                    break;
                                                case "p":
                                                    Yaw_P = int.Parse(reader.ReadString());
                                                    break;
                                                case "i":
                                                    Yaw_I = decimal.Parse(reader.ReadString());
                                                    break;
                                                case "d":
                                                    Yaw_D = int.Parse(reader.ReadString());
                                                    break;
                                                case "power":
                                                    if (GlobalSettings.CurrentZenviTiaMode == GlobalSettings.ZenviTiaMode.Config)
                                                        Yaw_Power = int.Parse(reader.ReadString());
                                                    else
                                                        reader.ReadString();
                                                    break;
                                                default:
                                                    goto exitMotorsPan;
                                            }
                                        }
                                    exitMotorsPan:; break;
                                    default:
                                        // Any element other than Roll, Tilt or Pan ends the Motors
                                        // section.
                                        goto exitMotors;
                                }
                            }
                        exitMotors:; break;
                        // Joystick holds per-axis groups, a Delay group, and Deadbands and Ramp
                        // values that sit directly under it.
                        case "joystick":
                            while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                            {
                                switch (reader.LocalName.ToLower())
                                {
                                    case "roll":
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            switch (reader.LocalName.ToLower())
                                            {
                                                case "direction":
                                                    // "Reverse" in any case gives true. "Standard" or
                                                    // any other text gives false.
                                                    RC_Roll_Inverse = reader.ReadString().ToLower() == "reverse";
                                                    break;
                                                case "speed":
                                                    RC_Roll_Speed = int.Parse(reader.ReadString());
                                                    break;
                                                case "mode":
                                                    // "Angle" in any case gives true. "Speed" or any
                                                    // other text gives false. RC_Roll_Speed_Mode is not
                                                    // set here.
                                                    RC_Roll_Angle_mode = reader.ReadString().ToLower() == "angle";
                                                    break;
                                                case "angle":
                                                    // The Angle group's Min and Max are read and
                                                    // discarded, so the RC_*_Min_Angle and
                                                    // RC_*_Max_Angle properties keep their values.
                                                    // WriteXml writes no Angle group.
                                                    while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                                    {
                                                        switch (reader.LocalName.ToLower())
                                                        {
                                                            case "min":
                                                                reader.ReadString();
                                                                break;
                                                            case "max":
                                                                reader.ReadString();
                                                                break;
                                                            default:
                                                                goto exitJoystickRollAngle;
                                                        }
                                                    }
                                                exitJoystickRollAngle:; break;
                                                default:
                                                    goto exitJoystickRoll;
                                            }
                                        }
                                    exitJoystickRoll:; break;
                                    // Tilt fills the RC_Pitch_* direction, speed and mode. Its
                                    // Angle group is skipped in the same way as Roll's.
                                    case "tilt":
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            switch (reader.LocalName.ToLower())
                                            {
                                                case "direction":
                                                    RC_Pitch_Inverse = reader.ReadString().ToLower() == "reverse";
                                                    break;
                                                case "speed":
                                                    RC_Pitch_Speed = int.Parse(reader.ReadString());
                                                    break;
                                                case "mode":
                                                    RC_Pitch_Angle_mode = reader.ReadString().ToLower() == "angle";
                                                    break;
                                                case "angle":
                                                    while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                                    {
                                                        switch (reader.LocalName.ToLower())
                                                        {
                                                            case "min":
                                                                reader.ReadString();
                                                                break;
                                                            case "max":
                                                                reader.ReadString();
                                                                break;
                                                            default:
                                                                goto exitJoystickTiltAngle;
                                                        }
                                                    }
                                                exitJoystickTiltAngle:; break;
                                                default:
                                                    goto exitJoystickTilt;
                                            }
                                        }
                                    exitJoystickTilt:; break;
                                    // Pan fills the RC_Yaw_* direction, speed and mode, with its
                                    // Angle group skipped as well.
                                    case "pan":
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            switch (reader.LocalName.ToLower())
                                            {
                                                case "direction":
                                                    RC_Yaw_Inverse = reader.ReadString().ToLower() == "reverse";
                                                    break;
                                                case "speed":
                                                    RC_Yaw_Speed = int.Parse(reader.ReadString());
                                                    break;
                                                case "mode":
                                                    RC_Yaw_Angle_mode = reader.ReadString().ToLower() == "angle";
                                                    break;
                                                case "angle":
                                                    while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                                    {
                                                        switch (reader.LocalName.ToLower())
                                                        {
                                                            case "min":
                                                                reader.ReadString();
                                                                break;
                                                            case "max":
                                                                reader.ReadString();
                                                                break;
                                                            default:
                                                                goto exitJoystickYawAngle;
                                                        }
                                                    }
                                                exitJoystickYawAngle:; break;
                                                default:
                                                    goto exitJoystickPan;
                                            }
                                        }
                                    exitJoystickPan:; break;
                                    // Delay has only Tilt and Pan, which map to RC_Pitch_Lpf and
                                    // RC_Yaw_Lpf. RC_Roll_Lpf has no XML element.
                                    case "delay":
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            switch (reader.LocalName.ToLower())
                                            {
                                                case "tilt":
                                                    RC_Pitch_Lpf = int.Parse(reader.ReadString());
                                                    break;
                                                case "pan":
                                                    RC_Yaw_Lpf = int.Parse(reader.ReadString());
                                                    break;
                                                default:
                                                    goto exitJoystickDelay;
                                            }
                                        }
                                    exitJoystickDelay:; break;
                                    case "deadbands":
                                        // Joystick/Deadbands is parsed as int, while
                                        // Follow/Deadbands further down is parsed as decimal into
                                        // a different property.
                                        RC_Deadband_Sub_Trim = int.Parse(reader.ReadString());
                                        break;
                                    case "ramp":
                                        RC_Expo_Curve_Sub_Trim = int.Parse(reader.ReadString());
                                        break;
                                    default:
                                        goto exitJoystick;
                                }
                            }
                        exitJoystick:; break;
                        // Follow holds Tilt, Pan, Deadbands, Ramp and a Roll group nested two
                        // levels deep.
                        case "follow":
                            while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                            {
                                switch (reader.LocalName.ToLower())
                                {
                                    case "tilt":
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            switch (reader.LocalName.ToLower())
                                            {
                                                case "follow":
                                                    // Follow/Tilt/Follow sets Follow_Roll_Pitch: "On" in
                                                    // any case gives true, and anything else gives
                                                    // false.
                                                    Follow_Roll_Pitch = reader.ReadString().ToLower() == "on";
                                                    break;
                                                case "speed":
                                                    Follow_Pitch_Speed = int.Parse(reader.ReadString());
                                                    break;
                                                default:
                                                    goto exitFollowTilt;
                                            }
                                        }
                                    exitFollowTilt:; break;
                                    case "pan":
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            switch (reader.LocalName.ToLower())
                                            {
                                                case "follow":
                                                    // Follow/Pan/Follow sets Follow_Yaw by the same "on"
                                                    // test.
                                                    Follow_Yaw = reader.ReadString().ToLower() == "on";
                                                    break;
                                                case "speed":
                                                    Follow_Yaw_Speed = int.Parse(reader.ReadString());
                                                    break;
                                                default:
                                                    goto exitFollowPan;
                                            }
                                        }
                                    exitFollowPan:; break;
                                    case "deadbands":
                                        // A decimal, so a value such as "1.5" is accepted here,
                                        // where the int fields reject it.
                                        Follow_Deadband = decimal.Parse(reader.ReadString());
                                        break;
                                    case "ramp":
                                        Follow_Expo_Curve = int.Parse(reader.ReadString());
                                        break;
                                    // Follow/Roll/Tilt holds Start and Transition, which map to
                                    // FOLLOW_ROLL_MIX_START and FOLLOW_ROLL_MIX_RANGE.
                                    case "roll":
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            switch (reader.LocalName.ToLower())
                                            {
                                                case "tilt":
                                                    while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                                    {
                                                        switch (reader.LocalName.ToLower())
                                                        {
                                                            case "start":
                                                                FOLLOW_ROLL_MIX_START = int.Parse(reader.ReadString());
                                                                break;
                                                            case "transition":
                                                                FOLLOW_ROLL_MIX_RANGE = int.Parse(reader.ReadString());
                                                                break;
                                                            default:
                                                                goto exitFollowRollTilt;
                                                        }
                                                    }
                                                exitFollowRollTilt:; break;
                                                default:
                                                    goto exitFollowRoll;
                                            }
                                        }
                                    exitFollowRoll:; break;
                                    default:
                                        goto exitFollow;
                                }
                            }
                        exitFollow:; break;
                    }
                }
            }
        }

        /// <summary>
        /// Looks up one attribute of type T on the assembly that contains this code and hands it to
        /// the selector. If the assembly has no such attribute, GetCustomAttribute returns null and
        /// the selector receives null, so a selector like a =&gt; a.Title throws
        /// NullReferenceException.
        /// </summary>
        protected static string GetExecutingAssemblyAttribute<T>(Func<T, string> value) where T : Attribute
        {
            T att = (T)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(T));
            return value(att);
        }
        /// <summary>
        /// Writes the content inside the Profile root element. XmlSerializer writes the root itself
        /// from the XmlRoot attribute. The order is Header (optional), Motors, Joystick, Follow,
        /// and each section mirrors the groups that ReadXml expects, so a written file reads back
        /// into the same properties.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            if (WriteChecksum)
            {
                writer.WriteStartElement("Header");
                // The title comes from the AssemblyTitle attribute of this assembly.
                writer.WriteElementString("ProductName", GetExecutingAssemblyAttribute<AssemblyTitleAttribute>(a => a.Title));
                writer.WriteElementString("Version", Assembly.GetExecutingAssembly().GetName().Version.ToString());
                // The checksum element is always written with empty text.
                writer.WriteElementString("Checksum", "");
                writer.WriteEndElement();
            }
            writer.WriteStartElement("Motors");
            writer.WriteStartElement("Roll");
            // Nullable .Value throws InvalidOperationException when the switch is null, so
            // MotorsRoll needs a value before any profile is written.
            writer.WriteElementString("Motor", _MotorsRoll.Value ? "On" : "Off");
            // A null int? gives an empty string from ToString, so the element is written empty.
            // Reading it back sends "" to int.Parse, which throws FormatException.
            writer.WriteElementString("P", _Roll_P.ToString());
            // The decimal is written in the current culture's format, which is the format
            // decimal.Parse in ReadXml expects under the same culture.
            writer.WriteElementString("I", _Roll_I.ToString());
            writer.WriteElementString("D", _Roll_D.ToString());
            // The mode test here matches the one in ReadXml, so Power is written and read back
            // only in Config mode.
            if (GlobalSettings.CurrentZenviTiaMode == GlobalSettings.ZenviTiaMode.Config)
                writer.WriteElementString("Power", _Roll_Power.ToString());
            writer.WriteEndElement();
            // The pitch values are written under the name Tilt, and further down the yaw values
            // under Pan. These are the names ReadXml maps back.
            writer.WriteStartElement("Tilt");
            writer.WriteElementString("Motor", _MotorsPitch.Value ? "On" : "Off");
            writer.WriteElementString("P", _Pitch_P.ToString());
            writer.WriteElementString("I", _Pitch_I.ToString());
            writer.WriteElementString("D", _Pitch_D.ToString());
            if (GlobalSettings.CurrentZenviTiaMode == GlobalSettings.ZenviTiaMode.Config)
                writer.WriteElementString("Power", _Pitch_Power.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("Pan");
            writer.WriteElementString("Motor", _MotorsYaw.Value ? "On" : "Off");
            writer.WriteElementString("P", _Yaw_P.ToString());
            writer.WriteElementString("I", _Yaw_I.ToString());
            writer.WriteElementString("D", _Yaw_D.ToString());
            if (GlobalSettings.CurrentZenviTiaMode == GlobalSettings.ZenviTiaMode.Config)
                writer.WriteElementString("Power", _Yaw_Power.ToString());
            writer.WriteEndElement();
            // This closes Motors. Each WriteStartElement above is paired with one WriteEndElement,
            // in reverse order.
            writer.WriteEndElement();

            // Per axis this writes Direction, Speed and Mode, but no Angle group. The RC min/max
            // angles therefore do not travel through the file.
            writer.WriteStartElement("Joystick");
            writer.WriteStartElement("Roll");
            // The three RC direction and mode switches need values, because .Value throws on null.
            writer.WriteElementString("Direction", _RC_Roll_Inverse.Value ? "Reverse" : "Standard");
            writer.WriteElementString("Speed", _RC_Roll_Speed.ToString());
            writer.WriteElementString("Mode", _RC_Roll_Angle_mode.Value ? "Angle" : "Speed");
            writer.WriteEndElement();
            writer.WriteStartElement("Tilt");
            writer.WriteElementString("Direction", _RC_Pitch_Inverse.Value ? "Reverse" : "Standard");
            writer.WriteElementString("Speed", _RC_Pitch_Speed.ToString());
            writer.WriteElementString("Mode", _RC_Pitch_Angle_mode.Value ? "Angle" : "Speed");
            writer.WriteEndElement();
            writer.WriteStartElement("Pan");
            writer.WriteElementString("Direction", _RC_Yaw_Inverse.Value ? "Reverse" : "Standard");
            writer.WriteElementString("Speed", _RC_Yaw_Speed.ToString());
            writer.WriteElementString("Mode", _RC_Yaw_Angle_mode.Value ? "Angle" : "Speed");
            writer.WriteEndElement();
            // Only the tilt and pan delays are written, matching the Delay group that ReadXml
            // reads.
            writer.WriteStartElement("Delay");
            writer.WriteElementString("Tilt", _RC_Pitch_Lpf.ToString());
            writer.WriteElementString("Pan", _RC_Yaw_Lpf.ToString());
            writer.WriteEndElement();
            // The joystick Deadbands and Ramp are written directly under Joystick, after the Delay
            // group has closed.
            writer.WriteElementString("Deadbands", _RC_Deadband_Sub_Trim.ToString());
            writer.WriteElementString("Ramp", _RC_Expo_Curve_Sub_Trim.ToString());
            writer.WriteEndElement();

            // Follow/Tilt carries Follow_Roll_Pitch and Follow_Pitch_Speed, and Follow/Pan carries
            // Follow_Yaw and Follow_Yaw_Speed.
            writer.WriteStartElement("Follow");
            writer.WriteStartElement("Tilt");
            // Follow_Roll_Pitch and Follow_Yaw also need values, because .Value throws on null.
            writer.WriteElementString("Follow", _Follow_Roll_Pitch.Value ? "On" : "Off");
            writer.WriteElementString("Speed", _Follow_Pitch_Speed.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("Pan");
            writer.WriteElementString("Follow", _Follow_Yaw.Value ? "On" : "Off");
            writer.WriteElementString("Speed", _Follow_Yaw_Speed.ToString());
            writer.WriteEndElement();
            writer.WriteElementString("Deadbands", _Follow_Deadband.ToString());
            writer.WriteElementString("Ramp", _Follow_Expo_Curve.ToString());
            // The roll mix pair is nested two levels down, as Roll/Tilt/Start and
            // Roll/Tilt/Transition.
            writer.WriteStartElement("Roll");
            writer.WriteStartElement("Tilt");
            writer.WriteElementString("Start", _FOLLOW_ROLL_MIX_START.ToString());
            writer.WriteElementString("Transition", _FOLLOW_ROLL_MIX_RANGE.ToString());
            writer.WriteEndElement();
            // These two end tags close Roll and then Follow.
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        #endregion IXmlSerializable Members

        #region property binding

        /// <summary>
        /// A public array of 95 ints, all zero at construction. WriteXml does not write it.
        /// </summary>
        public int[] RESERVED = new int[95];

        /// <summary>
        /// Sets the view defaults and then loads the PID bounds, so the bounds reflect
        /// GlobalSettings as it stands when the profile is created.
        /// </summary>
        public ProfileData()
        {
            // A non-null default image path. UriImage ignores null, so this value stays until
            // another string replaces it.
            UriImage = "/ZenviTia Control;component/Image/Plus.png";
            // The chained assignment runs right to left and gives all six axis settings the same
            // value.
            FontCameraImu = FontFrameImu = FontWeights.Normal;
            // All six axis settings start at Axis.X.
            FRAME_AXIS_RIGHT = AXIS_RIGHT = GUI_AXIS_RIGHT = FRAME_AXIS_TOP = AXIS_TOP = GUI_AXIS_TOP = Axis.X;
            // The first non-default id. The setter raises a change because -1 differs from the
            // field's initial 0.
            ProfileId = -1;
            WriteToDevice = Visibility.Hidden;
            // Runs before any *_PID value is calculated. Calculate_PID clamps against these
            // bounds.
            CalculateExtremaValue_PID();
            // The field already starts false, so this assignment only raises a change notification
            // for IsEnableFrameImu.
            IsEnableFrameImu = false;
        }
        /// <summary>
        /// Chains to the parameterless constructor for all defaults. A null argument is ignored by
        /// its setter, and that field stays null.
        /// </summary>
        public ProfileData(string profileFileName, string profileDesctription)
            : this()
        {
            ProfileFileName = profileFileName;
            ProfileDesctription = profileDesctription;
        }

        /// <summary>
        /// Setting the value it already holds returns early, so no change is raised.
        /// </summary>
        public Visibility WriteToDevice
        {
            get { return _WriteToDevice; }
            set
            {
                if (_WriteToDevice == value)
                    return;

                _WriteToDevice = value;
                NotifyPropertyChanged<Visibility>(() => WriteToDevice);
            }
        }

        public int ProfileId
        {
            get { return _ProfileId; }
            set
            {
                if (_ProfileId == value)
                    return;

                _ProfileId = value;
                NotifyPropertyChanged<int>(() => ProfileId);
            }
        }
        /// <summary>
        /// A null value is ignored without a notification. An equal string returns early. Only a
        /// new non-null string is stored and announced.
        /// </summary>
        public string ProfileName
        {
            get { return _ProfileName; }
            set
            {
                if(value != null)
                {
                    if (_ProfileName == value)
                        return;

                    _ProfileName = value;
                    NotifyPropertyChanged<string>(() => ProfileName);
                }
            }
        }
        public string ProfileFileName
        {
            get { return _ProfileFileName; }
            set
            {
                if (value != null)
                {
                    if (_ProfileFileName == value)
                        return;

                    _ProfileFileName = value;
                    NotifyPropertyChanged<string>(() => ProfileFileName);
                }
            }
        }
        public string ProfileDesctription
        {
            get { return _ProfileDesctription; }
            set
            {
                if (value != null)
                {
                    if (_ProfileDesctription == value)
                        return;

                    _ProfileDesctription = value;
                    NotifyPropertyChanged<string>(() => ProfileDesctription);
                }
            }
        }
        public string UriImage
        {
            get { return _UriImage; }
            set
            {
                if (value != null)
                {
                    if (_UriImage == value)
                        return;

                    _UriImage = value;
                    NotifyPropertyChanged<string>(() => UriImage);
                }
            }
        }
                
        /// <summary>
        /// Uses the same early return as WriteToDevice for an unchanged value. Both font weights
        /// start at FontWeights.Normal.
        /// </summary>
        public FontWeight FontCameraImu
        {
            get { return _FontCameraImu; }
            set
            {
                if (_FontCameraImu == value)
                    return;

                _FontCameraImu = value;
                NotifyPropertyChanged<FontWeight>(() => FontCameraImu);
            }
        }
        public FontWeight FontFrameImu
        {
            get { return _FontFrameImu; }
            set
            {
                if (_FontFrameImu == value)
                    return;

                _FontFrameImu = value;
                NotifyPropertyChanged<FontWeight>(() => FontFrameImu);
            }
        }

        #region properties profile

        
        /// <summary>
        /// Drives OUTPUT_ROLL as well as the switch itself.
        /// </summary>
        public bool? MotorsRoll
        {
            get { return _MotorsRoll; }
            set
            {
                if (value != null)
                {
                    // This runs before the equality check, so setting the switch to the value it
                    // already holds still rewrites OUTPUT_ROLL and raises its change.
                    if (value.Value) OUTPUT_ROLL = 1;
                    else OUTPUT_ROLL = 0;
                }
                // A null value is stored and announced, but OUTPUT_ROLL keeps whatever it held
                // before.
                if (_MotorsRoll == value)
                    return;

                _MotorsRoll = value;
                NotifyPropertyChanged<bool?>(() => MotorsRoll);
            }
        }
        public bool? MotorsPitch
        {
            get { return _MotorsPitch; }
            set
            {
                if (value != null)
                {
                    // The same pattern as MotorsRoll, except that the on value written to
                    // OUTPUT_PITCH is 2.
                    if (value.Value) OUTPUT_PITCH = 2;
                    else OUTPUT_PITCH = 0;
                }
                if (_MotorsPitch == value)
                    return;

                _MotorsPitch = value;
                NotifyPropertyChanged<bool?>(() => MotorsPitch);
            }
        }
        public bool? MotorsYaw
        {
            get { return _MotorsYaw; }
            set
            {
                if (value != null)
                {
                    // The same pattern again, with 3 as the on value for OUTPUT_YAW.
                    if (value.Value) OUTPUT_YAW = 3;
                    else OUTPUT_YAW = 0;
                }
                if (_MotorsYaw == value)
                    return;

                _MotorsYaw = value;
                NotifyPropertyChanged<bool?>(() => MotorsYaw);
            }
        }

        #region PID

        /// <summary>
        /// The gain setters store and notify on every call, even when the value is unchanged.
        /// Setting Roll_P does not update Roll_PID, which changes only through its own setter or
        /// Calculate_PID.
        /// </summary>
        public int? Roll_P
        {
            get { return _Roll_P; }
            set { _Roll_P = value; NotifyPropertyChanged(() => Roll_P); }
        }
        /// <summary>
        /// A decimal, so integral gains such as 1 and fractional ones such as 0.05 both fit.
        /// </summary>
        public decimal? Roll_I
        {
            get { return _Roll_I; }
            set { _Roll_I = value; NotifyPropertyChanged(() => Roll_I); }
        }
        public int? Roll_D
        {
            get { return _Roll_D; }
            set { _Roll_D = value; NotifyPropertyChanged(() => Roll_D); }
        }
        /// <summary>
        /// Read from and written to XML only in Config mode. In any other mode it keeps its value.
        /// </summary>
        public int? Roll_Power
        {
            get { return _Roll_Power; }
            set { _Roll_Power = value; NotifyPropertyChanged(() => Roll_Power); }
        }
        /// <summary>
        /// Not part of the XML. These three are stored and announced only.
        /// </summary>
        public int Roll_Plus
        {
            get { return _Roll_Plus; }
            set { _Roll_Plus = value; NotifyPropertyChanged(() => Roll_Plus); }
        }
        public bool Roll_Invert
        {
            get { return _Roll_Invert; }
            set { _Roll_Invert = value; NotifyPropertyChanged(() => Roll_Invert); }
        }
        public int Roll_NumPoles
        {
            get { return _Roll_NumPoles; }
            set { _Roll_NumPoles = value; NotifyPropertyChanged(() => Roll_NumPoles); }
        }
        public int? Pitch_P
        {
            get { return _Pitch_P; }
            set { _Pitch_P = value; NotifyPropertyChanged(() => Pitch_P); }
        }
        public decimal? Pitch_I
        {
            get { return _Pitch_I; }
            set { _Pitch_I = value; NotifyPropertyChanged(() => Pitch_I); }
        }
        public int? Pitch_D
        {
            get { return _Pitch_D; }
            set { _Pitch_D = value; NotifyPropertyChanged(() => Pitch_D); }
        }
        public int? Pitch_Power
        {
            get { return _Pitch_Power; }
            set { _Pitch_Power = value; NotifyPropertyChanged(() => Pitch_Power); }
        }
        public int Pitch_Plus
        {
            get { return _Pitch_Plus; }
            set { _Pitch_Plus = value; NotifyPropertyChanged(() => Pitch_Plus); }
        }
        public bool Pitch_Invert
        {
            get { return _Pitch_Invert; }
            set { _Pitch_Invert = value; NotifyPropertyChanged(() => Pitch_Invert); }
        }
        public int Pitch_NumPoles
        {
            get { return _Pitch_NumPoles; }
            set { _Pitch_NumPoles = value; NotifyPropertyChanged(() => Pitch_NumPoles); }
        }
        public int? Yaw_P
        {
            get { return _Yaw_P; }
            set { _Yaw_P = value; NotifyPropertyChanged(() => Yaw_P); }
        }
        public decimal? Yaw_I
        {
            get { return _Yaw_I; }
            set { _Yaw_I = value; NotifyPropertyChanged(() => Yaw_I); }
        }
        public int? Yaw_D
        {
            get { return _Yaw_D; }
            set { _Yaw_D = value; NotifyPropertyChanged(() => Yaw_D); }
        }
        public int? Yaw_Power
        {
            get { return _Yaw_Power; }
            set { _Yaw_Power = value; NotifyPropertyChanged(() => Yaw_Power); }
        }
        public int Yaw_Plus
        {
            get { return _Yaw_Plus; }
            set { _Yaw_Plus = value; NotifyPropertyChanged(() => Yaw_Plus); }
        }
        public bool Yaw_Invert
        {
            get { return _Yaw_Invert; }
            set { _Yaw_Invert = value; NotifyPropertyChanged(() => Yaw_Invert); }
        }
        public int Yaw_NumPoles
        {
            get { return _Yaw_NumPoles; }
            set { _Yaw_NumPoles = value; NotifyPropertyChanged(() => Yaw_NumPoles); }
        }
        /// <summary>
        /// Setting a bound does not re-clamp the current *_PID value. Calculate_PID applies the
        /// bounds the next time it runs.
        /// </summary>
        public int Min_RollPID
        {
            get { return _Min_RollPID; }
            set { _Min_RollPID = value; NotifyPropertyChanged(() => Min_RollPID); }
        }
        public int Max_RollPID
        {
            get { return _Max_RollPID; }
            set { _Max_RollPID = value; NotifyPropertyChanged(() => Max_RollPID); }
        }
        public int Min_TiltPID
        {
            get { return _Min_TiltPID; }
            set { _Min_TiltPID = value; NotifyPropertyChanged(() => Min_TiltPID); }
        }
        public int Max_TiltPID
        {
            get { return _Max_TiltPID; }
            set { _Max_TiltPID = value; NotifyPropertyChanged(() => Max_TiltPID); }
        }
        public int Min_PanPID
        {
            get { return _Min_PanPID; }
            set { _Min_PanPID = value; NotifyPropertyChanged(() => Min_PanPID); }
        }
        public int Max_PanPID
        {
            get { return _Max_PanPID; }
            set { _Max_PanPID = value; NotifyPropertyChanged(() => Max_PanPID); }
        }

        /// <summary>
        /// The one value per axis that the standard mode shows: the axis' P gain, limited to its
        /// Min/Max bounds by Calculate_PID. Setting it sets the P gain as well, except while
        /// Calculate_PID fills it; a null (profiles that differ) leaves the P gain as it is.
        /// </summary>
        public int? Roll_PID
        {
            get { return _Roll_PID; }
            set
            {
                _Roll_PID = value;
                NotifyPropertyChanged(() => Roll_PID);
                // For example, with Max_RollPID 300 and Roll_P 500, Calculate_PID sets Roll_PID to
                // 300, and the flag keeps Roll_P at 500. When a view later sets Roll_PID to 250,
                // Roll_P becomes 250.
                if (!_IsCalculatingPID && value != null)
                    Roll_P = value;
            }
        }
        public int? Pitch_PID
        {
            get { return _Pitch_PID; }
            set
            {
                _Pitch_PID = value;
                NotifyPropertyChanged(() => Pitch_PID);
                if (!_IsCalculatingPID && value != null)
                    Pitch_P = value;
            }
        }
        public int? Yaw_PID
        {
            get { return _Yaw_PID; }
            set
            {
                _Yaw_PID = value;
                NotifyPropertyChanged(() => Yaw_PID);
                if (!_IsCalculatingPID && value != null)
                    Yaw_P = value;
            }
        }

        /// <summary>
        /// The bounds of Roll_PID, Pitch_PID and Yaw_PID are the P limits of GlobalSettings; tilt
        /// is the pitch axis and pan the yaw axis.
        /// </summary>
        public void CalculateExtremaValue_PID()
        {
            // Called from the constructor. Calling it again picks up new GlobalSettings limits,
            // but the *_PID values keep their old clamps until Calculate_PID runs.
            Min_RollPID = GlobalSettings.RollPmin;
            Max_RollPID = GlobalSettings.RollPmax;
            Min_TiltPID = GlobalSettings.TiltPmin;
            Max_TiltPID = GlobalSettings.TiltPmax;
            Min_PanPID = GlobalSettings.PanPmin;
            Max_PanPID = GlobalSettings.PanPmax;
        }

        /// <summary>
        /// Fills Roll_PID, Pitch_PID and Yaw_PID from the P gains, each limited to its bounds; a
        /// null P gain gives null. The P gains themselves are left as they are.
        /// </summary>
        public void Calculate_PID()
        {
            // Raising the flag first stops each *_PID setter from copying its clamped value into
            // the matching P gain.
            _IsCalculatingPID = true;
            // The value is clamped as Min(Max(P, min), max). For example, with bounds 10 to 80, a
            // P of 5 gives 10, a P of 50 gives 50, and a P of 95 gives 80.
            Roll_PID = Roll_P == null ? (int?)null : Math.Min(Math.Max(Roll_P.Value, Min_RollPID), Max_RollPID);
            Pitch_PID = Pitch_P == null ? (int?)null : Math.Min(Math.Max(Pitch_P.Value, Min_TiltPID), Max_TiltPID);
            Yaw_PID = Yaw_P == null ? (int?)null : Math.Min(Math.Max(Yaw_P.Value, Min_PanPID), Max_PanPID);
            // After this reset, the *_PID setters copy values into the P gains again.
            _IsCalculatingPID = false;
        }

        #endregion PID

        #region axes and IMU

        public bool SKIP_GYRO_CALIB
        {
            get { return _SKIP_GYRO_CALIB; }
            set { _SKIP_GYRO_CALIB = value; NotifyPropertyChanged(() => SKIP_GYRO_CALIB); }
        }
        /// <summary>
        /// Each axis setter stores and notifies on every call. The constructor sets all six to
        /// Axis.X.
        /// </summary>
        public Axis AXIS_TOP
        {
            get { return _AXIS_TOP; }
            set { _AXIS_TOP = value; NotifyPropertyChanged(() => AXIS_TOP); }
        }
        public Axis AXIS_RIGHT
        {
            get { return _AXIS_RIGHT; }
            set { _AXIS_RIGHT = value; NotifyPropertyChanged(() => AXIS_RIGHT); }
        }
        public Axis FRAME_AXIS_TOP
        {
            get { return _FRAME_AXIS_TOP; }
            set { _FRAME_AXIS_TOP = value; NotifyPropertyChanged(() => FRAME_AXIS_TOP); }
        }
        public Axis FRAME_AXIS_RIGHT
        {
            get { return _FRAME_AXIS_RIGHT; }
            set { _FRAME_AXIS_RIGHT = value; NotifyPropertyChanged(() => FRAME_AXIS_RIGHT); }
        }
        public Axis GUI_AXIS_TOP
        {
            get { return _GUI_AXIS_TOP; }
            set { _GUI_AXIS_TOP = value; NotifyPropertyChanged(() => GUI_AXIS_TOP); }
        }
        public Axis GUI_AXIS_RIGHT
        {
            get { return _GUI_AXIS_RIGHT; }
            set { _GUI_AXIS_RIGHT = value; NotifyPropertyChanged(() => GUI_AXIS_RIGHT); }
        }
        public int CUR_IMU
        {
            get { return _CUR_IMU; }
            set { _CUR_IMU = value; NotifyPropertyChanged(() => CUR_IMU); }
        }
        public bool IsEnableFrameImu
        {
            get { return _IsEnableFrameImu; }
            set { _IsEnableFrameImu = value; NotifyPropertyChanged(() => IsEnableFrameImu); }
        }

        #endregion axes and IMU

        #region joystick (RC)

        /// <summary>
        /// Only Inverse, Angle_mode and Speed of each RC axis appear in the XML. Each setter
        /// notifies on every call.
        /// </summary>
        public bool? RC_Roll_Inverse
        {
            get { return _RC_Roll_Inverse; }
            set { _RC_Roll_Inverse = value; NotifyPropertyChanged(() => RC_Roll_Inverse); }
        }
        public bool? RC_Roll_Angle_mode
        {
            get { return _RC_Roll_Angle_mode; }
            set { _RC_Roll_Angle_mode = value; NotifyPropertyChanged(() => RC_Roll_Angle_mode); }
        }
        public bool? RC_Roll_Speed_Mode
        {
            get { return _RC_Roll_Speed_Mode; }
            set { _RC_Roll_Speed_Mode = value; NotifyPropertyChanged(() => RC_Roll_Speed_Mode); }
        }
        /// <summary>
        /// ReadXml discards Joystick Angle Min and Max, and WriteXml writes none, so these angles
        /// stay out of the file.
        /// </summary>
        public int? RC_Roll_Min_Angle
        {
            get { return _RC_Roll_Min_Angle; }
            set { _RC_Roll_Min_Angle = value; NotifyPropertyChanged(() => RC_Roll_Min_Angle); }
        }
        public int? RC_Roll_Max_Angle
        {
            get { return _RC_Roll_Max_Angle; }
            set { _RC_Roll_Max_Angle = value; NotifyPropertyChanged(() => RC_Roll_Max_Angle); }
        }
        public int? RC_Roll_Speed
        {
            get { return _RC_Roll_Speed; }
            set { _RC_Roll_Speed = value; NotifyPropertyChanged(() => RC_Roll_Speed); }
        }
        /// <summary>
        /// There is no Delay/Roll element, so RC_Roll_Lpf, unlike RC_Pitch_Lpf and RC_Yaw_Lpf, does
        /// not travel through the XML.
        /// </summary>
        public int RC_Roll_Lpf
        {
            get { return _RC_Roll_Lpf; }
            set { _RC_Roll_Lpf = value; NotifyPropertyChanged(() => RC_Roll_Lpf); }
        }
        /// <summary>
        /// The initial angles are decimals that are stored and announced only. None of the three
        /// appears in the XML.
        /// </summary>
        public decimal RC_Roll_Init_Angle
        {
            get { return _RC_Roll_Init_Angle; }
            set { _RC_Roll_Init_Angle = value; NotifyPropertyChanged(() => RC_Roll_Init_Angle); }
        }
        public bool? RC_Pitch_Inverse
        {
            get { return _RC_Pitch_Inverse; }
            set { _RC_Pitch_Inverse = value; NotifyPropertyChanged(() => RC_Pitch_Inverse); }
        }
        public bool? RC_Pitch_Angle_mode
        {
            get { return _RC_Pitch_Angle_mode; }
            set { _RC_Pitch_Angle_mode = value; NotifyPropertyChanged(() => RC_Pitch_Angle_mode); }
        }
        public bool? RC_Pitch_Speed_Mode
        {
            get { return _RC_Pitch_Speed_Mode; }
            set { _RC_Pitch_Speed_Mode = value; NotifyPropertyChanged(() => RC_Pitch_Speed_Mode); }
        }
        /// <summary>
        /// Plain int, unlike RC_Roll_Min_Angle. This affects bindings that pass null, because a
        /// null cannot be stored here.
        /// </summary>
        public int RC_Pitch_Min_Angle
        {
            get { return _RC_Pitch_Min_Angle; }
            set { _RC_Pitch_Min_Angle = value; NotifyPropertyChanged(() => RC_Pitch_Min_Angle); }
        }
        public int RC_Pitch_Max_Angle
        {
            get { return _RC_Pitch_Max_Angle; }
            set { _RC_Pitch_Max_Angle = value; NotifyPropertyChanged(() => RC_Pitch_Max_Angle); }
        }
        public int? RC_Pitch_Speed
        {
            get { return _RC_Pitch_Speed; }
            set { _RC_Pitch_Speed = value; NotifyPropertyChanged(() => RC_Pitch_Speed); }
        }
        /// <summary>
        /// Delay/Tilt in the XML.
        /// </summary>
        public int? RC_Pitch_Lpf
        {
            get { return _RC_Pitch_Lpf; }
            set { _RC_Pitch_Lpf = value; NotifyPropertyChanged(() => RC_Pitch_Lpf); }
        }
        public decimal RC_Pitch_Init_Angle
        {
            get { return _RC_Pitch_Init_Angle; }
            set { _RC_Pitch_Init_Angle = value; NotifyPropertyChanged(() => RC_Pitch_Init_Angle); }
        }
        public bool? RC_Yaw_Inverse
        {
            get { return _RC_Yaw_Inverse; }
            set { _RC_Yaw_Inverse = value; NotifyPropertyChanged(() => RC_Yaw_Inverse); }
        }
        public bool? RC_Yaw_Angle_mode
        {
            get { return _RC_Yaw_Angle_mode; }
            set { _RC_Yaw_Angle_mode = value; NotifyPropertyChanged(() => RC_Yaw_Angle_mode); }
        }
        public bool? RC_Yaw_Speed_Mode
        {
            get { return _RC_Yaw_Speed_Mode; }
            set { _RC_Yaw_Speed_Mode = value; NotifyPropertyChanged(() => RC_Yaw_Speed_Mode); }
        }
        public int RC_Yaw_Min_Angle
        {
            get { return _RC_Yaw_Min_Angle; }
            set { _RC_Yaw_Min_Angle = value; NotifyPropertyChanged(() => RC_Yaw_Min_Angle); }
        }
        public int RC_Yaw_Max_Angle
        {
            get { return _RC_Yaw_Max_Angle; }
            set { _RC_Yaw_Max_Angle = value; NotifyPropertyChanged(() => RC_Yaw_Max_Angle); }
        }
        public int? RC_Yaw_Speed
        {
            get { return _RC_Yaw_Speed; }
            set { _RC_Yaw_Speed = value; NotifyPropertyChanged(() => RC_Yaw_Speed); }
        }
        /// <summary>
        /// Delay/Pan in the XML.
        /// </summary>
        public int? RC_Yaw_Lpf
        {
            get { return _RC_Yaw_Lpf; }
            set { _RC_Yaw_Lpf = value; NotifyPropertyChanged(() => RC_Yaw_Lpf); }
        }
        public decimal RC_Yaw_Init_Angle
        {
            get { return _RC_Yaw_Init_Angle; }
            set { _RC_Yaw_Init_Angle = value; NotifyPropertyChanged(() => RC_Yaw_Init_Angle); }
        }
        /// <summary>
        /// The trims are stored and announced only. Unlike the two sub-trim values below, they are
        /// not written to the XML.
        /// </summary>
        public int? RC_Roll_Trim
        {
            get { return _RC_Roll_Trim; }
            set { _RC_Roll_Trim = value; NotifyPropertyChanged(() => RC_Roll_Trim); }
        }
        public int? RC_Pitch_Trim
        {
            get { return _RC_Pitch_Trim; }
            set { _RC_Pitch_Trim = value; NotifyPropertyChanged(() => RC_Pitch_Trim); }
        }
        public int? RC_Yaw_Trim
        {
            get { return _RC_Yaw_Trim; }
            set { _RC_Yaw_Trim = value; NotifyPropertyChanged(() => RC_Yaw_Trim); }
        }
        /// <summary>
        /// Joystick/Deadbands in the XML, parsed as int.
        /// </summary>
        public int? RC_Deadband_Sub_Trim
        {
            get { return _RC_Deadband_Sub_Trim; }
            set { _RC_Deadband_Sub_Trim = value; NotifyPropertyChanged(() => RC_Deadband_Sub_Trim); }
        }
        /// <summary>
        /// Joystick/Ramp in the XML.
        /// </summary>
        public int? RC_Expo_Curve_Sub_Trim
        {
            get { return _RC_Expo_Curve_Sub_Trim; }
            set { _RC_Expo_Curve_Sub_Trim = value; NotifyPropertyChanged(() => RC_Expo_Curve_Sub_Trim); }
        }
        public int Acc_Limiter
        {
            get { return _Acc_Limiter; }
            set { _Acc_Limiter = value; NotifyPropertyChanged(() => Acc_Limiter); }
        }

        #endregion joystick (RC)

        #region encoders

        /// <summary>
        /// The encoder types, one per axis, are stored and announced only.
        /// </summary>
        public ENCODER_TYPE ENCODER_TYPE_ROLL
        {
            get { return _ENCODER_TYPE_ROLL; }
            set { _ENCODER_TYPE_ROLL = value; NotifyPropertyChanged(() => ENCODER_TYPE_ROLL); }
        }
        public ENCODER_TYPE ENCODER_TYPE_PITCH
        {
            get { return _ENCODER_TYPE_PITCH; }
            set { _ENCODER_TYPE_PITCH = value; NotifyPropertyChanged(() => ENCODER_TYPE_PITCH); }
        }
        public ENCODER_TYPE ENCODER_TYPE_YAW
        {
            get { return _ENCODER_TYPE_YAW; }
            set { _ENCODER_TYPE_YAW = value; NotifyPropertyChanged(() => ENCODER_TYPE_YAW); }
        }

        /// <summary>
        /// The encoder limits as the board stores them, in steps of 3 (see ENCODE_LIMIT_*_CALC).
        /// Setting one also announces its *_CALC value.
        /// </summary>
        public int ENCODE_LIMIT_MIN_ROLL
        {
            get { return _ENCODE_LIMIT_MIN_ROLL; }
            set
            {
                // Both names are announced, so a view bound to the *_CALC value updates even when
                // it was changed through the stored value.
                _ENCODE_LIMIT_MIN_ROLL = value;
                NotifyPropertyChanged(() => ENCODE_LIMIT_MIN_ROLL);
                NotifyPropertyChanged(() => ENCODE_LIMIT_MIN_ROLL_CALC);
            }
        }
        /// <summary>
        /// Nullable, so a null here makes ENCODE_LIMIT_MIN_PITCH_CALC read null while the legacy
        /// path is active.
        /// </summary>
        public int? ENCODE_LIMIT_MIN_PITCH
        {
            get { return _ENCODE_LIMIT_MIN_PITCH; }
            set
            {
                _ENCODE_LIMIT_MIN_PITCH = value;
                NotifyPropertyChanged(() => ENCODE_LIMIT_MIN_PITCH);
                NotifyPropertyChanged(() => ENCODE_LIMIT_MIN_PITCH_CALC);
            }
        }
        public int? ENCODE_LIMIT_MIN_YAW
        {
            get { return _ENCODE_LIMIT_MIN_YAW; }
            set
            {
                _ENCODE_LIMIT_MIN_YAW = value;
                NotifyPropertyChanged(() => ENCODE_LIMIT_MIN_YAW);
                NotifyPropertyChanged(() => ENCODE_LIMIT_MIN_YAW_CALC);
            }
        }
        public int ENCODE_LIMIT_MAX_ROLL
        {
            get { return _ENCODE_LIMIT_MAX_ROLL; }
            set
            {
                _ENCODE_LIMIT_MAX_ROLL = value;
                NotifyPropertyChanged(() => ENCODE_LIMIT_MAX_ROLL);
                NotifyPropertyChanged(() => ENCODE_LIMIT_MAX_ROLL_CALC);
            }
        }
        public int? ENCODE_LIMIT_MAX_PITCH
        {
            get { return _ENCODE_LIMIT_MAX_PITCH; }
            set
            {
                _ENCODE_LIMIT_MAX_PITCH = value;
                NotifyPropertyChanged(() => ENCODE_LIMIT_MAX_PITCH);
                NotifyPropertyChanged(() => ENCODE_LIMIT_MAX_PITCH_CALC);
            }
        }
        public int? ENCODE_LIMIT_MAX_YAW
        {
            get { return _ENCODE_LIMIT_MAX_YAW; }
            set
            {
                _ENCODE_LIMIT_MAX_YAW = value;
                NotifyPropertyChanged(() => ENCODE_LIMIT_MAX_YAW);
                NotifyPropertyChanged(() => ENCODE_LIMIT_MAX_YAW_CALC);
            }
        }

        /// <summary>
        /// The endstop limits that the view, the device file and IsDeviceDifferent use. With a core
        /// firmware that knows frame-to-camera angles (IsFrameCamAngleCoreVersion) each is its
        /// FRAME_CAM_ANGLE_* value as it stands. Before that it is the stored ENCODE_LIMIT_* times 3,
        /// so the stored -127 to 127 give the -381 to 381 of GlobalSettings' encoder limits, and a
        /// value set is divided by 3 (toward zero). The setters of the values behind them announce
        /// the change.
        /// </summary>
        public int ENCODE_LIMIT_MIN_ROLL_CALC
        {
            // For example, a stored -127 reads as -381 on the legacy path. On the core path the
            // frame-cam angle is returned unscaled.
            get { return IsFrameCamAngleCoreVersion ? FRAME_CAM_ANGLE_MIN_ROLL : ENCODE_LIMIT_MIN_ROLL * 3; }
            set
            {
                // On the legacy path C# integer division truncates toward zero, so setting 100
                // stores 33 and reads back 99, and setting -100 stores -33 and reads back -99.
                if (IsFrameCamAngleCoreVersion) FRAME_CAM_ANGLE_MIN_ROLL = value;
                else ENCODE_LIMIT_MIN_ROLL = value / 3;
            }
        }
        public int? ENCODE_LIMIT_MIN_PITCH_CALC
        {
            // On int? operands, * and / are lifted operators: null times 3 gives null, and setting
            // null stores null.
            get { return IsFrameCamAngleCoreVersion ? FRAME_CAM_ANGLE_MIN_PITCH : ENCODE_LIMIT_MIN_PITCH * 3; }
            set
            {
                if (IsFrameCamAngleCoreVersion) FRAME_CAM_ANGLE_MIN_PITCH = value;
                else ENCODE_LIMIT_MIN_PITCH = value / 3;
            }
        }
        public int? ENCODE_LIMIT_MIN_YAW_CALC
        {
            get { return IsFrameCamAngleCoreVersion ? FRAME_CAM_ANGLE_MIN_YAW : ENCODE_LIMIT_MIN_YAW * 3; }
            set
            {
                if (IsFrameCamAngleCoreVersion) FRAME_CAM_ANGLE_MIN_YAW = value;
                else ENCODE_LIMIT_MIN_YAW = value / 3;
            }
        }
        public int ENCODE_LIMIT_MAX_ROLL_CALC
        {
            get { return IsFrameCamAngleCoreVersion ? FRAME_CAM_ANGLE_MAX_ROLL : ENCODE_LIMIT_MAX_ROLL * 3; }
            set
            {
                if (IsFrameCamAngleCoreVersion) FRAME_CAM_ANGLE_MAX_ROLL = value;
                else ENCODE_LIMIT_MAX_ROLL = value / 3;
            }
        }
        public int? ENCODE_LIMIT_MAX_PITCH_CALC
        {
            get { return IsFrameCamAngleCoreVersion ? FRAME_CAM_ANGLE_MAX_PITCH : ENCODE_LIMIT_MAX_PITCH * 3; }
            set
            {
                if (IsFrameCamAngleCoreVersion) FRAME_CAM_ANGLE_MAX_PITCH = value;
                else ENCODE_LIMIT_MAX_PITCH = value / 3;
            }
        }
        public int? ENCODE_LIMIT_MAX_YAW_CALC
        {
            get { return IsFrameCamAngleCoreVersion ? FRAME_CAM_ANGLE_MAX_YAW : ENCODE_LIMIT_MAX_YAW * 3; }
            set
            {
                if (IsFrameCamAngleCoreVersion) FRAME_CAM_ANGLE_MAX_YAW = value;
                else ENCODE_LIMIT_MAX_YAW = value / 3;
            }
        }
        /// <summary>
        /// The encoder offsets and FLD offsets are plain ints, stored and announced on every set.
        /// </summary>
        public int ENCODER_OFFSET_ROLL
        {
            get { return _ENCODER_OFFSET_ROLL; }
            set { _ENCODER_OFFSET_ROLL = value; NotifyPropertyChanged(() => ENCODER_OFFSET_ROLL); }
        }
        public int ENCODER_OFFSET_PITCH
        {
            get { return _ENCODER_OFFSET_PITCH; }
            set { _ENCODER_OFFSET_PITCH = value; NotifyPropertyChanged(() => ENCODER_OFFSET_PITCH); }
        }
        public int ENCODER_OFFSET_YAW
        {
            get { return _ENCODER_OFFSET_YAW; }
            set { _ENCODER_OFFSET_YAW = value; NotifyPropertyChanged(() => ENCODER_OFFSET_YAW); }
        }
        public int ENCODER_FLD_OFFSET_ROLL
        {
            get { return _ENCODER_FLD_OFFSET_ROLL; }
            set { _ENCODER_FLD_OFFSET_ROLL = value; NotifyPropertyChanged(() => ENCODER_FLD_OFFSET_ROLL); }
        }
        public int ENCODER_FLD_OFFSET_PITCH
        {
            get { return _ENCODER_FLD_OFFSET_PITCH; }
            set { _ENCODER_FLD_OFFSET_PITCH = value; NotifyPropertyChanged(() => ENCODER_FLD_OFFSET_PITCH); }
        }
        public int ENCODER_FLD_OFFSET_YAW
        {
            get { return _ENCODER_FLD_OFFSET_YAW; }
            set { _ENCODER_FLD_OFFSET_YAW = value; NotifyPropertyChanged(() => ENCODER_FLD_OFFSET_YAW); }
        }

        /// <summary>
        /// Chooses what the ENCODE_LIMIT_*_CALC values read and write, so they are announced with it.
        /// </summary>
        public bool IsFrameCamAngleCoreVersion
        {
            get { return _IsFrameCamAngleCoreVersion; }
            set
            {
                // The setter announces every time, even when the value does not change. The six
                // *_CALC names are announced with it because the flag changes which value each of
                // them returns.
                _IsFrameCamAngleCoreVersion = value;
                NotifyPropertyChanged(() => IsFrameCamAngleCoreVersion);
                NotifyPropertyChanged(() => ENCODE_LIMIT_MIN_ROLL_CALC);
                NotifyPropertyChanged(() => ENCODE_LIMIT_MIN_PITCH_CALC);
                NotifyPropertyChanged(() => ENCODE_LIMIT_MIN_YAW_CALC);
                NotifyPropertyChanged(() => ENCODE_LIMIT_MAX_ROLL_CALC);
                NotifyPropertyChanged(() => ENCODE_LIMIT_MAX_PITCH_CALC);
                NotifyPropertyChanged(() => ENCODE_LIMIT_MAX_YAW_CALC);
            }
        }

        #endregion encoders

        #region follow

        /// <summary>
        /// The follow flags and the roll/pitch flight values are stored only. Follow_Disable alone
        /// among the flags is nullable.
        /// </summary>
        public bool? Follow_Disable
        {
            get { return _Follow_Disable; }
            set { _Follow_Disable = value; NotifyPropertyChanged(() => Follow_Disable); }
        }
        public bool Follow_Estimate
        {
            get { return _Follow_Estimate; }
            set { _Follow_Estimate = value; NotifyPropertyChanged(() => Follow_Estimate); }
        }
        public bool Follow_Flight
        {
            get { return _Follow_Flight; }
            set { _Follow_Flight = value; NotifyPropertyChanged(() => Follow_Flight); }
        }
        public int Follow_Roll_Flight
        {
            get { return _Follow_Roll_Flight; }
            set { _Follow_Roll_Flight = value; NotifyPropertyChanged(() => Follow_Roll_Flight); }
        }
        public int Follow_Pitch_Flight
        {
            get { return _Follow_Pitch_Flight; }
            set { _Follow_Pitch_Flight = value; NotifyPropertyChanged(() => Follow_Pitch_Flight); }
        }
        /// <summary>
        /// Follow/Tilt/Follow in the XML, with "On" or "Off" mapping to true or false.
        /// </summary>
        public bool? Follow_Roll_Pitch
        {
            get { return _Follow_Roll_Pitch; }
            set { _Follow_Roll_Pitch = value; NotifyPropertyChanged(() => Follow_Roll_Pitch); }
        }
        /// <summary>
        /// The roll mix start and range are nested as Follow/Roll/Tilt/Start and Transition.
        /// </summary>
        public int? FOLLOW_ROLL_MIX_START
        {
            get { return _FOLLOW_ROLL_MIX_START; }
            set { _FOLLOW_ROLL_MIX_START = value; NotifyPropertyChanged(() => FOLLOW_ROLL_MIX_START); }
        }
        public int? FOLLOW_ROLL_MIX_RANGE
        {
            get { return _FOLLOW_ROLL_MIX_RANGE; }
            set { _FOLLOW_ROLL_MIX_RANGE = value; NotifyPropertyChanged(() => FOLLOW_ROLL_MIX_RANGE); }
        }
        public bool? Follow_Yaw
        {
            get { return _Follow_Yaw; }
            set { _Follow_Yaw = value; NotifyPropertyChanged(() => Follow_Yaw); }
        }
        /// <summary>
        /// The offsets and LPF values for each axis, and the roll speed, are stored only. The pitch
        /// and yaw speeds are nullable and go to the XML as Follow/Tilt/Speed and Follow/Pan/Speed.
        /// </summary>
        public int Follow_Roll_Offset
        {
            get { return _Follow_Roll_Offset; }
            set { _Follow_Roll_Offset = value; NotifyPropertyChanged(() => Follow_Roll_Offset); }
        }
        public int Follow_Roll_Speed
        {
            get { return _Follow_Roll_Speed; }
            set { _Follow_Roll_Speed = value; NotifyPropertyChanged(() => Follow_Roll_Speed); }
        }
        public int Follow_Roll_LPF
        {
            get { return _Follow_Roll_LPF; }
            set { _Follow_Roll_LPF = value; NotifyPropertyChanged(() => Follow_Roll_LPF); }
        }
        public int Follow_Pitch_Offset
        {
            get { return _Follow_Pitch_Offset; }
            set { _Follow_Pitch_Offset = value; NotifyPropertyChanged(() => Follow_Pitch_Offset); }
        }
        public int? Follow_Pitch_Speed
        {
            get { return _Follow_Pitch_Speed; }
            set { _Follow_Pitch_Speed = value; NotifyPropertyChanged(() => Follow_Pitch_Speed); }
        }
        public int Follow_Pitch_LPF
        {
            get { return _Follow_Pitch_LPF; }
            set { _Follow_Pitch_LPF = value; NotifyPropertyChanged(() => Follow_Pitch_LPF); }
        }
        public int Follow_Yaw_Offset
        {
            get { return _Follow_Yaw_Offset; }
            set { _Follow_Yaw_Offset = value; NotifyPropertyChanged(() => Follow_Yaw_Offset); }
        }
        public int? Follow_Yaw_Speed
        {
            get { return _Follow_Yaw_Speed; }
            set { _Follow_Yaw_Speed = value; NotifyPropertyChanged(() => Follow_Yaw_Speed); }
        }
        public int Follow_Yaw_LPF
        {
            get { return _Follow_Yaw_LPF; }
            set { _Follow_Yaw_LPF = value; NotifyPropertyChanged(() => Follow_Yaw_LPF); }
        }
        /// <summary>
        /// A nullable decimal, written with ToString, so a null becomes an empty Deadbands element.
        /// </summary>
        public decimal? Follow_Deadband
        {
            get { return _Follow_Deadband; }
            set { _Follow_Deadband = value; NotifyPropertyChanged(() => Follow_Deadband); }
        }
        public int? Follow_Expo_Curve
        {
            get { return _Follow_Expo_Curve; }
            set { _Follow_Expo_Curve = value; NotifyPropertyChanged(() => Follow_Expo_Curve); }
        }

        #endregion follow

        #region filters

        /// <summary>
        /// The first slot of each axis's filters is nullable, and the second and third slots are
        /// plain. None of them goes into the XML.
        /// </summary>
        public int? Filter_Roll_Freq1
        {
            get { return _Filter_Roll_Freq1; }
            set { _Filter_Roll_Freq1 = value; NotifyPropertyChanged(() => Filter_Roll_Freq1); }
        }
        public int? Filter_Roll_Width1
        {
            get { return _Filter_Roll_Width1; }
            set { _Filter_Roll_Width1 = value; NotifyPropertyChanged(() => Filter_Roll_Width1); }
        }
        public bool? Filter_Roll_Enabled1
        {
            get { return _Filter_Roll_Enabled1; }
            set { _Filter_Roll_Enabled1 = value; NotifyPropertyChanged(() => Filter_Roll_Enabled1); }
        }
        public int Filter_Roll_Freq2
        {
            get { return _Filter_Roll_Freq2; }
            set { _Filter_Roll_Freq2 = value; NotifyPropertyChanged(() => Filter_Roll_Freq2); }
        }
        public int Filter_Roll_Width2
        {
            get { return _Filter_Roll_Width2; }
            set { _Filter_Roll_Width2 = value; NotifyPropertyChanged(() => Filter_Roll_Width2); }
        }
        public bool Filter_Roll_Enabled2
        {
            get { return _Filter_Roll_Enabled2; }
            set { _Filter_Roll_Enabled2 = value; NotifyPropertyChanged(() => Filter_Roll_Enabled2); }
        }
        public int Filter_Roll_Freq3
        {
            get { return _Filter_Roll_Freq3; }
            set { _Filter_Roll_Freq3 = value; NotifyPropertyChanged(() => Filter_Roll_Freq3); }
        }
        public int Filter_Roll_Width3
        {
            get { return _Filter_Roll_Width3; }
            set { _Filter_Roll_Width3 = value; NotifyPropertyChanged(() => Filter_Roll_Width3); }
        }
        public bool Filter_Roll_Enabled3
        {
            get { return _Filter_Roll_Enabled3; }
            set { _Filter_Roll_Enabled3 = value; NotifyPropertyChanged(() => Filter_Roll_Enabled3); }
        }
        public int? Filter_Pitch_Freq1
        {
            get { return _Filter_Pitch_Freq1; }
            set { _Filter_Pitch_Freq1 = value; NotifyPropertyChanged(() => Filter_Pitch_Freq1); }
        }
        public int? Filter_Pitch_Width1
        {
            get { return _Filter_Pitch_Width1; }
            set { _Filter_Pitch_Width1 = value; NotifyPropertyChanged(() => Filter_Pitch_Width1); }
        }
        public bool? Filter_Pitch_Enabled1
        {
            get { return _Filter_Pitch_Enabled1; }
            set { _Filter_Pitch_Enabled1 = value; NotifyPropertyChanged(() => Filter_Pitch_Enabled1); }
        }
        public int Filter_Pitch_Freq2
        {
            get { return _Filter_Pitch_Freq2; }
            set { _Filter_Pitch_Freq2 = value; NotifyPropertyChanged(() => Filter_Pitch_Freq2); }
        }
        public int Filter_Pitch_Width2
        {
            get { return _Filter_Pitch_Width2; }
            set { _Filter_Pitch_Width2 = value; NotifyPropertyChanged(() => Filter_Pitch_Width2); }
        }
        public bool Filter_Pitch_Enabled2
        {
            get { return _Filter_Pitch_Enabled2; }
            set { _Filter_Pitch_Enabled2 = value; NotifyPropertyChanged(() => Filter_Pitch_Enabled2); }
        }
        public int Filter_Pitch_Freq3
        {
            get { return _Filter_Pitch_Freq3; }
            set { _Filter_Pitch_Freq3 = value; NotifyPropertyChanged(() => Filter_Pitch_Freq3); }
        }
        public int Filter_Pitch_Width3
        {
            get { return _Filter_Pitch_Width3; }
            set { _Filter_Pitch_Width3 = value; NotifyPropertyChanged(() => Filter_Pitch_Width3); }
        }
        public bool Filter_Pitch_Enabled3
        {
            get { return _Filter_Pitch_Enabled3; }
            set { _Filter_Pitch_Enabled3 = value; NotifyPropertyChanged(() => Filter_Pitch_Enabled3); }
        }
        public int? Filter_Yaw_Freq1
        {
            get { return _Filter_Yaw_Freq1; }
            set { _Filter_Yaw_Freq1 = value; NotifyPropertyChanged(() => Filter_Yaw_Freq1); }
        }
        public int? Filter_Yaw_Width1
        {
            get { return _Filter_Yaw_Width1; }
            set { _Filter_Yaw_Width1 = value; NotifyPropertyChanged(() => Filter_Yaw_Width1); }
        }
        public bool? Filter_Yaw_Enabled1
        {
            get { return _Filter_Yaw_Enabled1; }
            set { _Filter_Yaw_Enabled1 = value; NotifyPropertyChanged(() => Filter_Yaw_Enabled1); }
        }
        public int Filter_Yaw_Freq2
        {
            get { return _Filter_Yaw_Freq2; }
            set { _Filter_Yaw_Freq2 = value; NotifyPropertyChanged(() => Filter_Yaw_Freq2); }
        }
        public int Filter_Yaw_Width2
        {
            get { return _Filter_Yaw_Width2; }
            set { _Filter_Yaw_Width2 = value; NotifyPropertyChanged(() => Filter_Yaw_Width2); }
        }
        public bool Filter_Yaw_Enabled2
        {
            get { return _Filter_Yaw_Enabled2; }
            set { _Filter_Yaw_Enabled2 = value; NotifyPropertyChanged(() => Filter_Yaw_Enabled2); }
        }
        public int Filter_Yaw_Freq3
        {
            get { return _Filter_Yaw_Freq3; }
            set { _Filter_Yaw_Freq3 = value; NotifyPropertyChanged(() => Filter_Yaw_Freq3); }
        }
        public int Filter_Yaw_Width3
        {
            get { return _Filter_Yaw_Width3; }
            set { _Filter_Yaw_Width3 = value; NotifyPropertyChanged(() => Filter_Yaw_Width3); }
        }
        public bool Filter_Yaw_Enabled3
        {
            get { return _Filter_Yaw_Enabled3; }
            set { _Filter_Yaw_Enabled3 = value; NotifyPropertyChanged(() => Filter_Yaw_Enabled3); }
        }
        /// <summary>
        /// The low-pass frequency and enable flag for each axis are both nullable and stored only.
        /// </summary>
        public int? Filter_Low_pass_Roll_Freq
        {
            get { return _Filter_Low_pass_Roll_Freq; }
            set { _Filter_Low_pass_Roll_Freq = value; NotifyPropertyChanged(() => Filter_Low_pass_Roll_Freq); }
        }
        public bool? Filter_Low_pass_Roll_Enabled
        {
            get { return _Filter_Low_pass_Roll_Enabled; }
            set { _Filter_Low_pass_Roll_Enabled = value; NotifyPropertyChanged(() => Filter_Low_pass_Roll_Enabled); }
        }
        public int? Filter_Low_pass_Pitch_Freq
        {
            get { return _Filter_Low_pass_Pitch_Freq; }
            set { _Filter_Low_pass_Pitch_Freq = value; NotifyPropertyChanged(() => Filter_Low_pass_Pitch_Freq); }
        }
        public bool? Filter_Low_pass_Pitch_Enabled
        {
            get { return _Filter_Low_pass_Pitch_Enabled; }
            set { _Filter_Low_pass_Pitch_Enabled = value; NotifyPropertyChanged(() => Filter_Low_pass_Pitch_Enabled); }
        }
        public int? Filter_Low_pass_Yaw_Freq
        {
            get { return _Filter_Low_pass_Yaw_Freq; }
            set { _Filter_Low_pass_Yaw_Freq = value; NotifyPropertyChanged(() => Filter_Low_pass_Yaw_Freq); }
        }
        public bool? Filter_Low_pass_Yaw_Enabled
        {
            get { return _Filter_Low_pass_Yaw_Enabled; }
            set { _Filter_Low_pass_Yaw_Enabled = value; NotifyPropertyChanged(() => Filter_Low_pass_Yaw_Enabled); }
        }

        #endregion filters

        #region board settings

        /// <summary>
        /// Board settings that the profile carries from and to the board, copied by Clone and
        /// CopyFrom. OUTPUT_ROLL, OUTPUT_PITCH and OUTPUT_YAW also follow the Motors* switches.
        /// </summary>
        public int Gyro_Trust
        {
            get { return _Gyro_Trust; }
            set { _Gyro_Trust = value; NotifyPropertyChanged(() => Gyro_Trust); }
        }
        public int Use_Model
        {
            get { return _Use_Model; }
            set { _Use_Model = value; NotifyPropertyChanged(() => Use_Model); }
        }
        public int Pwm_Freq
        {
            get { return _Pwm_Freq; }
            set { _Pwm_Freq = value; NotifyPropertyChanged(() => Pwm_Freq); }
        }
        public int Serial_Speed
        {
            get { return _Serial_Speed; }
            set { _Serial_Speed = value; NotifyPropertyChanged(() => Serial_Speed); }
        }
        public int FARME_IMU
        {
            get { return _FARME_IMU; }
            set { _FARME_IMU = value; NotifyPropertyChanged(() => FARME_IMU); }
        }
        public int GYRO_LPF
        {
            get { return _GYRO_LPF; }
            set { _GYRO_LPF = value; NotifyPropertyChanged(() => GYRO_LPF); }
        }
        public int GYRO_SENS
        {
            get { return _GYRO_SENS; }
            set { _GYRO_SENS = value; NotifyPropertyChanged(() => GYRO_SENS); }
        }
        public int I2C_INTERNAL_PULLUPS
        {
            get { return _I2C_INTERNAL_PULLUPS; }
            set { _I2C_INTERNAL_PULLUPS = value; NotifyPropertyChanged(() => I2C_INTERNAL_PULLUPS); }
        }
        public int RC_CMD_LOW
        {
            get { return _RC_CMD_LOW; }
            set { _RC_CMD_LOW = value; NotifyPropertyChanged(() => RC_CMD_LOW); }
        }
        public int RC_CMD_MID
        {
            get { return _RC_CMD_MID; }
            set { _RC_CMD_MID = value; NotifyPropertyChanged(() => RC_CMD_MID); }
        }
        public int RC_CMD_HIGH
        {
            get { return _RC_CMD_HIGH; }
            set { _RC_CMD_HIGH = value; NotifyPropertyChanged(() => RC_CMD_HIGH); }
        }
        public int MENU_CMD_1
        {
            get { return _MENU_CMD_1; }
            set { _MENU_CMD_1 = value; NotifyPropertyChanged(() => MENU_CMD_1); }
        }
        public int MENU_CMD_2
        {
            get { return _MENU_CMD_2; }
            set { _MENU_CMD_2 = value; NotifyPropertyChanged(() => MENU_CMD_2); }
        }
        public int MENU_CMD_3
        {
            get { return _MENU_CMD_3; }
            set { _MENU_CMD_3 = value; NotifyPropertyChanged(() => MENU_CMD_3); }
        }
        public int MENU_CMD_4
        {
            get { return _MENU_CMD_4; }
            set { _MENU_CMD_4 = value; NotifyPropertyChanged(() => MENU_CMD_4); }
        }
        public int MENU_CMD_5
        {
            get { return _MENU_CMD_5; }
            set { _MENU_CMD_5 = value; NotifyPropertyChanged(() => MENU_CMD_5); }
        }
        public int MENU_CMD_LONG
        {
            get { return _MENU_CMD_LONG; }
            set { _MENU_CMD_LONG = value; NotifyPropertyChanged(() => MENU_CMD_LONG); }
        }
        /// <summary>
        /// Usually written by the Motors* setters. A direct set stores and announces the value
        /// without touching the motor switch.
        /// </summary>
        public int OUTPUT_ROLL
        {
            get { return _OUTPUT_ROLL; }
            set { _OUTPUT_ROLL = value; NotifyPropertyChanged(() => OUTPUT_ROLL); }
        }
        public int OUTPUT_PITCH
        {
            get { return _OUTPUT_PITCH; }
            set { _OUTPUT_PITCH = value; NotifyPropertyChanged(() => OUTPUT_PITCH); }
        }
        public int OUTPUT_YAW
        {
            get { return _OUTPUT_YAW; }
            set { _OUTPUT_YAW = value; NotifyPropertyChanged(() => OUTPUT_YAW); }
        }
        public int BAT_THRESHOLD_ALARM
        {
            get { return _BAT_THRESHOLD_ALARM; }
            set { _BAT_THRESHOLD_ALARM = value; NotifyPropertyChanged(() => BAT_THRESHOLD_ALARM); }
        }
        public int BAT_THRESHOLD_MOTORS
        {
            get { return _BAT_THRESHOLD_MOTORS; }
            set { _BAT_THRESHOLD_MOTORS = value; NotifyPropertyChanged(() => BAT_THRESHOLD_MOTORS); }
        }
        public int BAT_COMP_REF
        {
            get { return _BAT_COMP_REF; }
            set { _BAT_COMP_REF = value; NotifyPropertyChanged(() => BAT_COMP_REF); }
        }
        public int BEEPER_MODES
        {
            get { return _BEEPER_MODES; }
            set { _BEEPER_MODES = value; NotifyPropertyChanged(() => BEEPER_MODES); }
        }
        public int FRAME_ANGLE_FROM_MOTORS
        {
            get { return _FRAME_ANGLE_FROM_MOTORS; }
            set { _FRAME_ANGLE_FROM_MOTORS = value; NotifyPropertyChanged(() => FRAME_ANGLE_FROM_MOTORS); }
        }
        public int CUR_PROFILE_ID
        {
            get { return _CUR_PROFILE_ID; }
            set { _CUR_PROFILE_ID = value; NotifyPropertyChanged(() => CUR_PROFILE_ID); }
        }
        public int UNKNOW_4
        {
            get { return _UNKNOW_4; }
            set { _UNKNOW_4 = value; NotifyPropertyChanged(() => UNKNOW_4); }
        }
        public int UNKNOW_5
        {
            get { return _UNKNOW_5; }
            set { _UNKNOW_5 = value; NotifyPropertyChanged(() => UNKNOW_5); }
        }
        public int UNKNOW_6
        {
            get { return _UNKNOW_6; }
            set { _UNKNOW_6 = value; NotifyPropertyChanged(() => UNKNOW_6); }
        }
        public int UNKNOW_7
        {
            get { return _UNKNOW_7; }
            set { _UNKNOW_7 = value; NotifyPropertyChanged(() => UNKNOW_7); }
        }
        public int UNKNOW_8
        {
            get { return _UNKNOW_8; }
            set { _UNKNOW_8 = value; NotifyPropertyChanged(() => UNKNOW_8); }
        }
        public int UNKNOW_9
        {
            get { return _UNKNOW_9; }
            set { _UNKNOW_9 = value; NotifyPropertyChanged(() => UNKNOW_9); }
        }
        public int UNKNOW_10
        {
            get { return _UNKNOW_10; }
            set { _UNKNOW_10 = value; NotifyPropertyChanged(() => UNKNOW_10); }
        }
        public int UNKNOW_11
        {
            get { return _UNKNOW_11; }
            set { _UNKNOW_11 = value; NotifyPropertyChanged(() => UNKNOW_11); }
        }
        public int UNKNOW_12
        {
            get { return _UNKNOW_12; }
            set { _UNKNOW_12 = value; NotifyPropertyChanged(() => UNKNOW_12); }
        }
        public int EXT_FC_GAIN_ROLL
        {
            get { return _EXT_FC_GAIN_ROLL; }
            set { _EXT_FC_GAIN_ROLL = value; NotifyPropertyChanged(() => EXT_FC_GAIN_ROLL); }
        }
        public int EXT_FC_GAIN_PITCH
        {
            get { return _EXT_FC_GAIN_PITCH; }
            set { _EXT_FC_GAIN_PITCH = value; NotifyPropertyChanged(() => EXT_FC_GAIN_PITCH); }
        }
        public int RC_VIRT_MODE
        {
            get { return _RC_VIRT_MODE; }
            set { _RC_VIRT_MODE = value; NotifyPropertyChanged(() => RC_VIRT_MODE); }
        }
        public int RC_MAP_ROLL
        {
            get { return _RC_MAP_ROLL; }
            set { _RC_MAP_ROLL = value; NotifyPropertyChanged(() => RC_MAP_ROLL); }
        }
        public int RC_MAP_PITCH
        {
            get { return _RC_MAP_PITCH; }
            set { _RC_MAP_PITCH = value; NotifyPropertyChanged(() => RC_MAP_PITCH); }
        }
        public int RC_MAP_YAW
        {
            get { return _RC_MAP_YAW; }
            set { _RC_MAP_YAW = value; NotifyPropertyChanged(() => RC_MAP_YAW); }
        }
        public int RC_MAP_CMD
        {
            get { return _RC_MAP_CMD; }
            set { _RC_MAP_CMD = value; NotifyPropertyChanged(() => RC_MAP_CMD); }
        }
        public int RC_MAP_FC_ROLL
        {
            get { return _RC_MAP_FC_ROLL; }
            set { _RC_MAP_FC_ROLL = value; NotifyPropertyChanged(() => RC_MAP_FC_ROLL); }
        }
        public int RC_MAP_FC_PITCH
        {
            get { return _RC_MAP_FC_PITCH; }
            set { _RC_MAP_FC_PITCH = value; NotifyPropertyChanged(() => RC_MAP_FC_PITCH); }
        }
        public int RC_MIX_FC_ROLL
        {
            get { return _RC_MIX_FC_ROLL; }
            set { _RC_MIX_FC_ROLL = value; NotifyPropertyChanged(() => RC_MIX_FC_ROLL); }
        }
        public int RC_MIX_FC_PITCH
        {
            get { return _RC_MIX_FC_PITCH; }
            set { _RC_MIX_FC_PITCH = value; NotifyPropertyChanged(() => RC_MIX_FC_PITCH); }
        }
        public int SERVO1_OUT
        {
            get { return _SERVO1_OUT; }
            set { _SERVO1_OUT = value; NotifyPropertyChanged(() => SERVO1_OUT); }
        }
        public int SERVO2_OUT
        {
            get { return _SERVO2_OUT; }
            set { _SERVO2_OUT = value; NotifyPropertyChanged(() => SERVO2_OUT); }
        }
        public int SERVO3_OUT
        {
            get { return _SERVO3_OUT; }
            set { _SERVO3_OUT = value; NotifyPropertyChanged(() => SERVO3_OUT); }
        }
        public int SERVO4_OUT
        {
            get { return _SERVO4_OUT; }
            set { _SERVO4_OUT = value; NotifyPropertyChanged(() => SERVO4_OUT); }
        }
        public int SERVO_RATE
        {
            get { return _SERVO_RATE; }
            set { _SERVO_RATE = value; NotifyPropertyChanged(() => SERVO_RATE); }
        }
        public int ADAPTIVE_PID_ENABLED
        {
            get { return _ADAPTIVE_PID_ENABLED; }
            set { _ADAPTIVE_PID_ENABLED = value; NotifyPropertyChanged(() => ADAPTIVE_PID_ENABLED); }
        }
        public int ADAPTIVE_PID_THRESHOLD
        {
            get { return _ADAPTIVE_PID_THRESHOLD; }
            set { _ADAPTIVE_PID_THRESHOLD = value; NotifyPropertyChanged(() => ADAPTIVE_PID_THRESHOLD); }
        }
        public int ADAPTIVE_PID_RATE
        {
            get { return _ADAPTIVE_PID_RATE; }
            set { _ADAPTIVE_PID_RATE = value; NotifyPropertyChanged(() => ADAPTIVE_PID_RATE); }
        }
        public int ADAPTIVE_PID_RECOVERY_FACTOR
        {
            get { return _ADAPTIVE_PID_RECOVERY_FACTOR; }
            set { _ADAPTIVE_PID_RECOVERY_FACTOR = value; NotifyPropertyChanged(() => ADAPTIVE_PID_RECOVERY_FACTOR); }
        }
        /// <summary>
        /// Per-mode beeper flags, stored as separate bools next to the integer BEEPER_MODES. No
        /// code here keeps the flags and the integer in step.
        /// </summary>
        public bool BEEPER_MODE_CALIBRATE
        {
            get { return _BEEPER_MODE_CALIBRATE; }
            set { _BEEPER_MODE_CALIBRATE = value; NotifyPropertyChanged(() => BEEPER_MODE_CALIBRATE); }
        }
        public bool BEEPER_MODE_CONFIRM
        {
            get { return _BEEPER_MODE_CONFIRM; }
            set { _BEEPER_MODE_CONFIRM = value; NotifyPropertyChanged(() => BEEPER_MODE_CONFIRM); }
        }
        public bool BEEPER_MODE_ERROR
        {
            get { return _BEEPER_MODE_ERROR; }
            set { _BEEPER_MODE_ERROR = value; NotifyPropertyChanged(() => BEEPER_MODE_ERROR); }
        }
        public bool BEEPER_MODE4
        {
            get { return _BEEPER_MODE4; }
            set { _BEEPER_MODE4 = value; NotifyPropertyChanged(() => BEEPER_MODE4); }
        }
        public bool BEEPER_MODE5
        {
            get { return _BEEPER_MODE5; }
            set { _BEEPER_MODE5 = value; NotifyPropertyChanged(() => BEEPER_MODE5); }
        }
        public bool BEEPER_MODE6
        {
            get { return _BEEPER_MODE6; }
            set { _BEEPER_MODE6 = value; NotifyPropertyChanged(() => BEEPER_MODE6); }
        }
        public int BEEP_BY_MOTORS
        {
            get { return _BEEP_BY_MOTORS; }
            set { _BEEP_BY_MOTORS = value; NotifyPropertyChanged(() => BEEP_BY_MOTORS); }
        }
        public int UNKNOW_25
        {
            get { return _UNKNOW_25; }
            set { _UNKNOW_25 = value; NotifyPropertyChanged(() => UNKNOW_25); }
        }
        public int UNKNOW_26
        {
            get { return _UNKNOW_26; }
            set { _UNKNOW_26 = value; NotifyPropertyChanged(() => UNKNOW_26); }
        }
        public int UNKNOW_27
        {
            get { return _UNKNOW_27; }
            set { _UNKNOW_27 = value; NotifyPropertyChanged(() => UNKNOW_27); }
        }
        public int UNKNOW_28
        {
            get { return _UNKNOW_28; }
            set { _UNKNOW_28 = value; NotifyPropertyChanged(() => UNKNOW_28); }
        }
        public int UNKNOW_29
        {
            get { return _UNKNOW_29; }
            set { _UNKNOW_29 = value; NotifyPropertyChanged(() => UNKNOW_29); }
        }
        public int UNKNOW_30
        {
            get { return _UNKNOW_30; }
            set { _UNKNOW_30 = value; NotifyPropertyChanged(() => UNKNOW_30); }
        }
        public int UNKNOW_31
        {
            get { return _UNKNOW_31; }
            set { _UNKNOW_31 = value; NotifyPropertyChanged(() => UNKNOW_31); }
        }
        public int UNKNOW_32
        {
            get { return _UNKNOW_32; }
            set { _UNKNOW_32 = value; NotifyPropertyChanged(() => UNKNOW_32); }
        }
        public int UNKNOW_33
        {
            get { return _UNKNOW_33; }
            set { _UNKNOW_33 = value; NotifyPropertyChanged(() => UNKNOW_33); }
        }
        public int UNKNOW_34
        {
            get { return _UNKNOW_34; }
            set { _UNKNOW_34 = value; NotifyPropertyChanged(() => UNKNOW_34); }
        }
        public int UNKNOW_35
        {
            get { return _UNKNOW_35; }
            set { _UNKNOW_35 = value; NotifyPropertyChanged(() => UNKNOW_35); }
        }
        public int UNKNOW_36
        {
            get { return _UNKNOW_36; }
            set { _UNKNOW_36 = value; NotifyPropertyChanged(() => UNKNOW_36); }
        }
        public int UNKNOW_43
        {
            get { return _UNKNOW_43; }
            set { _UNKNOW_43 = value; NotifyPropertyChanged(() => UNKNOW_43); }
        }
        public int UNKNOW_44
        {
            get { return _UNKNOW_44; }
            set { _UNKNOW_44 = value; NotifyPropertyChanged(() => UNKNOW_44); }
        }
        public int UNKNOW_45
        {
            get { return _UNKNOW_45; }
            set { _UNKNOW_45 = value; NotifyPropertyChanged(() => UNKNOW_45); }
        }
        public int UNKNOW_46
        {
            get { return _UNKNOW_46; }
            set { _UNKNOW_46 = value; NotifyPropertyChanged(() => UNKNOW_46); }
        }
        public int UNKNOW_47
        {
            get { return _UNKNOW_47; }
            set { _UNKNOW_47 = value; NotifyPropertyChanged(() => UNKNOW_47); }
        }
        public int UNKNOW_48
        {
            get { return _UNKNOW_48; }
            set { _UNKNOW_48 = value; NotifyPropertyChanged(() => UNKNOW_48); }
        }
        public int UNKNOW_49
        {
            get { return _UNKNOW_49; }
            set { _UNKNOW_49 = value; NotifyPropertyChanged(() => UNKNOW_49); }
        }
        public int UNKNOW_50
        {
            get { return _UNKNOW_50; }
            set { _UNKNOW_50 = value; NotifyPropertyChanged(() => UNKNOW_50); }
        }
        public int UNKNOW_51
        {
            get { return _UNKNOW_51; }
            set { _UNKNOW_51 = value; NotifyPropertyChanged(() => UNKNOW_51); }
        }
        public int UNKNOW_52
        {
            get { return _UNKNOW_52; }
            set { _UNKNOW_52 = value; NotifyPropertyChanged(() => UNKNOW_52); }
        }
        public int UNKNOW_53
        {
            get { return _UNKNOW_53; }
            set { _UNKNOW_53 = value; NotifyPropertyChanged(() => UNKNOW_53); }
        }
        public int UNKNOW_54
        {
            get { return _UNKNOW_54; }
            set { _UNKNOW_54 = value; NotifyPropertyChanged(() => UNKNOW_54); }
        }
        public int UNKNOW_55
        {
            get { return _UNKNOW_55; }
            set { _UNKNOW_55 = value; NotifyPropertyChanged(() => UNKNOW_55); }
        }
        public int UNKNOW_56
        {
            get { return _UNKNOW_56; }
            set { _UNKNOW_56 = value; NotifyPropertyChanged(() => UNKNOW_56); }
        }
        public int UNKNOW_57
        {
            get { return _UNKNOW_57; }
            set { _UNKNOW_57 = value; NotifyPropertyChanged(() => UNKNOW_57); }
        }
        public int UNKNOW_58
        {
            get { return _UNKNOW_58; }
            set { _UNKNOW_58 = value; NotifyPropertyChanged(() => UNKNOW_58); }
        }
        public int UNKNOW_62
        {
            get { return _UNKNOW_62; }
            set { _UNKNOW_62 = value; NotifyPropertyChanged(() => UNKNOW_62); }
        }
        public int UNKNOW_63
        {
            get { return _UNKNOW_63; }
            set { _UNKNOW_63 = value; NotifyPropertyChanged(() => UNKNOW_63); }
        }
        public int UNKNOW_64
        {
            get { return _UNKNOW_64; }
            set { _UNKNOW_64 = value; NotifyPropertyChanged(() => UNKNOW_64); }
        }
        public int UNKNOW_65
        {
            get { return _UNKNOW_65; }
            set { _UNKNOW_65 = value; NotifyPropertyChanged(() => UNKNOW_65); }
        }
        public int UNKNOW_66
        {
            get { return _UNKNOW_66; }
            set { _UNKNOW_66 = value; NotifyPropertyChanged(() => UNKNOW_66); }
        }
        public int UNKNOW_67
        {
            get { return _UNKNOW_67; }
            set { _UNKNOW_67 = value; NotifyPropertyChanged(() => UNKNOW_67); }
        }
        public int UNKNOW_68
        {
            get { return _UNKNOW_68; }
            set { _UNKNOW_68 = value; NotifyPropertyChanged(() => UNKNOW_68); }
        }
        public int UNKNOW_69
        {
            get { return _UNKNOW_69; }
            set { _UNKNOW_69 = value; NotifyPropertyChanged(() => UNKNOW_69); }
        }
        public int UNKNOW_70
        {
            get { return _UNKNOW_70; }
            set { _UNKNOW_70 = value; NotifyPropertyChanged(() => UNKNOW_70); }
        }
        public int UNKNOW_71
        {
            get { return _UNKNOW_71; }
            set { _UNKNOW_71 = value; NotifyPropertyChanged(() => UNKNOW_71); }
        }
        public int UNKNOW_72
        {
            get { return _UNKNOW_72; }
            set { _UNKNOW_72 = value; NotifyPropertyChanged(() => UNKNOW_72); }
        }
        public int UNKNOW_73
        {
            get { return _UNKNOW_73; }
            set { _UNKNOW_73 = value; NotifyPropertyChanged(() => UNKNOW_73); }
        }
        public int UNKNOW_74
        {
            get { return _UNKNOW_74; }
            set { _UNKNOW_74 = value; NotifyPropertyChanged(() => UNKNOW_74); }
        }
        public int UNKNOW_75
        {
            get { return _UNKNOW_75; }
            set { _UNKNOW_75 = value; NotifyPropertyChanged(() => UNKNOW_75); }
        }
        public int UNKNOW_76
        {
            get { return _UNKNOW_76; }
            set { _UNKNOW_76 = value; NotifyPropertyChanged(() => UNKNOW_76); }
        }
        public int UNKNOW_77
        {
            get { return _UNKNOW_77; }
            set { _UNKNOW_77 = value; NotifyPropertyChanged(() => UNKNOW_77); }
        }
        public int UNKNOW_78
        {
            get { return _UNKNOW_78; }
            set { _UNKNOW_78 = value; NotifyPropertyChanged(() => UNKNOW_78); }
        }
        public int UNKNOW_79
        {
            get { return _UNKNOW_79; }
            set { _UNKNOW_79 = value; NotifyPropertyChanged(() => UNKNOW_79); }
        }
        /// <summary>
        /// The two MAV groups have the same shape: source, system id, component id, config flags
        /// and a reserved value.
        /// </summary>
        public int MAV_SRC_1
        {
            get { return _MAV_SRC_1; }
            set { _MAV_SRC_1 = value; NotifyPropertyChanged(() => MAV_SRC_1); }
        }
        public int MAV_SYS_ID_1
        {
            get { return _MAV_SYS_ID_1; }
            set { _MAV_SYS_ID_1 = value; NotifyPropertyChanged(() => MAV_SYS_ID_1); }
        }
        public int MAV_COMP_ID_1
        {
            get { return _MAV_COMP_ID_1; }
            set { _MAV_COMP_ID_1 = value; NotifyPropertyChanged(() => MAV_COMP_ID_1); }
        }
        public int MAV_CFG_FLAGS_1
        {
            get { return _MAV_CFG_FLAGS_1; }
            set { _MAV_CFG_FLAGS_1 = value; NotifyPropertyChanged(() => MAV_CFG_FLAGS_1); }
        }
        public int MAV_RESERVED_1
        {
            get { return _MAV_RESERVED_1; }
            set { _MAV_RESERVED_1 = value; NotifyPropertyChanged(() => MAV_RESERVED_1); }
        }
        public int MAV_SRC_2
        {
            get { return _MAV_SRC_2; }
            set { _MAV_SRC_2 = value; NotifyPropertyChanged(() => MAV_SRC_2); }
        }
        public int MAV_SYS_ID_2
        {
            get { return _MAV_SYS_ID_2; }
            set { _MAV_SYS_ID_2 = value; NotifyPropertyChanged(() => MAV_SYS_ID_2); }
        }
        public int MAV_COMP_ID_2
        {
            get { return _MAV_COMP_ID_2; }
            set { _MAV_COMP_ID_2 = value; NotifyPropertyChanged(() => MAV_COMP_ID_2); }
        }
        public int MAV_CFG_FLAGS_2
        {
            get { return _MAV_CFG_FLAGS_2; }
            set { _MAV_CFG_FLAGS_2 = value; NotifyPropertyChanged(() => MAV_CFG_FLAGS_2); }
        }
        public int MAV_RESERVED_2
        {
            get { return _MAV_RESERVED_2; }
            set { _MAV_RESERVED_2 = value; NotifyPropertyChanged(() => MAV_RESERVED_2); }
        }
        /// <summary>
        /// Per-axis fine values, stored and announced like the rest of the board settings.
        /// </summary>
        public int MOTOR_MAG_LINK_FINE_ROLL
        {
            get { return _MOTOR_MAG_LINK_FINE_ROLL; }
            set { _MOTOR_MAG_LINK_FINE_ROLL = value; NotifyPropertyChanged(() => MOTOR_MAG_LINK_FINE_ROLL); }
        }
        public int MOTOR_MAG_LINK_FINE_PITCH
        {
            get { return _MOTOR_MAG_LINK_FINE_PITCH; }
            set { _MOTOR_MAG_LINK_FINE_PITCH = value; NotifyPropertyChanged(() => MOTOR_MAG_LINK_FINE_PITCH); }
        }
        public int MOTOR_MAG_LINK_FINE_YAW
        {
            get { return _MOTOR_MAG_LINK_FINE_YAW; }
            set { _MOTOR_MAG_LINK_FINE_YAW = value; NotifyPropertyChanged(() => MOTOR_MAG_LINK_FINE_YAW); }
        }
        public int ACC_LIMITER3_ROLL
        {
            get { return _ACC_LIMITER3_ROLL; }
            set { _ACC_LIMITER3_ROLL = value; NotifyPropertyChanged(() => ACC_LIMITER3_ROLL); }
        }
        public int ACC_LIMITER3_PITCH
        {
            get { return _ACC_LIMITER3_PITCH; }
            set { _ACC_LIMITER3_PITCH = value; NotifyPropertyChanged(() => ACC_LIMITER3_PITCH); }
        }
        public int ACC_LIMITER3_YAW
        {
            get { return _ACC_LIMITER3_YAW; }
            set { _ACC_LIMITER3_YAW = value; NotifyPropertyChanged(() => ACC_LIMITER3_YAW); }
        }
        public int PID_GAIN_ROLL
        {
            get { return _PID_GAIN_ROLL; }
            set { _PID_GAIN_ROLL = value; NotifyPropertyChanged(() => PID_GAIN_ROLL); }
        }
        public int PID_GAIN_PITCH
        {
            get { return _PID_GAIN_PITCH; }
            set { _PID_GAIN_PITCH = value; NotifyPropertyChanged(() => PID_GAIN_PITCH); }
        }
        public int PID_GAIN_YAW
        {
            get { return _PID_GAIN_YAW; }
            set { _PID_GAIN_YAW = value; NotifyPropertyChanged(() => PID_GAIN_YAW); }
        }
        public int FRAME_IMU_LPF_FREQ
        {
            get { return _FRAME_IMU_LPF_FREQ; }
            set { _FRAME_IMU_LPF_FREQ = value; NotifyPropertyChanged(() => FRAME_IMU_LPF_FREQ); }
        }
        public int AUTO_PID_CFG
        {
            get { return _AUTO_PID_CFG; }
            set { _AUTO_PID_CFG = value; NotifyPropertyChanged(() => AUTO_PID_CFG); }
        }
        public int AUTO_PID_GAIN
        {
            get { return _AUTO_PID_GAIN; }
            set { _AUTO_PID_GAIN = value; NotifyPropertyChanged(() => AUTO_PID_GAIN); }
        }
        /// <summary>
        /// Declared apart from the other BEEPER_MODE_* flags, with its field placed next to
        /// _IsEnableFrameImu. It behaves the same way: it stores and notifies on every set.
        /// </summary>
        public bool BEEPER_MODE_ALARM
        {
            get { return _BEEPER_MODE_ALARM; }
            set { _BEEPER_MODE_ALARM = value; NotifyPropertyChanged(() => BEEPER_MODE_ALARM); }
        }

        #endregion board settings

        #endregion properties profile

        #endregion property binding
    }
}
