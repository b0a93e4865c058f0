/*
 * Holds the frame-to-camera angle limits as properties that raise change notifications, a few
 * plain settings, and Clone, which builds a new profile from this one. Each angle setter stores
 * its backing field and then raises two notifications: one for the angle itself and one for the
 * matching ENCODE_LIMIT_*_CALC property. Clone creates a blank instance of the same runtime type
 * and sets four identity values from its arguments. It gives the clone a fixed image path and
 * copies every other listed setting from the source through its property. The RESERVED array is
 * the one exception: it is copied element by element into the clone's own array. A new setting
 * added to the class has to be added to Clone as well, or clones keep whatever the constructor
 * gave it.
 */
using GalaSoft.MvvmLight;
using System;
using System.Linq.Expressions;
using System.Xml.Serialization;

namespace ControlCameraStabilization.Model
{
    public partial class ProfileData : BaseClass, IXmlSerializable
    {
        /// <summary>
        /// A plain int like the roll maximum. Setting it also announces ENCODE_LIMIT_MIN_ROLL_CALC.
        /// </summary>
        public int FRAME_CAM_ANGLE_MIN_ROLL
        {
            get { return _FRAME_CAM_ANGLE_MIN_ROLL; }
            set
            {
                _FRAME_CAM_ANGLE_MIN_ROLL = value;
                // The properties are passed as lambdas, not strings, so renaming a property also
                // renames what is announced. The value is stored before either notification is
                // raised, so anything that reads the property in response sees the new value.
                NotifyPropertyChanged(() => FRAME_CAM_ANGLE_MIN_ROLL);
                NotifyPropertyChanged(() => ENCODE_LIMIT_MIN_ROLL_CALC);
            }
        }
        /// <summary>
        /// This limit is nullable, unlike the roll limits, so null means "no value" and is distinct
        /// from 0. The setter does no range or null check and raises its notifications even when
        /// the value has not changed.
        /// </summary>
        public Int32? FRAME_CAM_ANGLE_MIN_PITCH
        {
            get { return _FRAME_CAM_ANGLE_MIN_PITCH; }
            set
            {
                _FRAME_CAM_ANGLE_MIN_PITCH = value;
                NotifyPropertyChanged(() => FRAME_CAM_ANGLE_MIN_PITCH);
                NotifyPropertyChanged(() => ENCODE_LIMIT_MIN_PITCH_CALC);
            }
        }
        /// <summary>
        /// Follows the same pattern as the pitch minimum: a nullable value, stored first, then
        /// announced together with ENCODE_LIMIT_MIN_YAW_CALC.
        /// </summary>
        public Int32? FRAME_CAM_ANGLE_MIN_YAW
        {
            get { return _FRAME_CAM_ANGLE_MIN_YAW; }
            set
            {
                _FRAME_CAM_ANGLE_MIN_YAW = value;
                NotifyPropertyChanged(() => FRAME_CAM_ANGLE_MIN_YAW);
                NotifyPropertyChanged(() => ENCODE_LIMIT_MIN_YAW_CALC);

            }
        }
        /// <summary>
        /// Like the roll minimum and unlike the other angle limits this one is a plain int, so it
        /// can never be null and defaults to 0. Setting it also announces ENCODE_LIMIT_MAX_ROLL_CALC.
        /// </summary>
        public int FRAME_CAM_ANGLE_MAX_ROLL
        {
            get { return _FRAME_CAM_ANGLE_MAX_ROLL; }
            set
            {
                _FRAME_CAM_ANGLE_MAX_ROLL = value;
                NotifyPropertyChanged(() => FRAME_CAM_ANGLE_MAX_ROLL);
                NotifyPropertyChanged(() => ENCODE_LIMIT_MAX_ROLL_CALC);
            }
        }
        /// <summary>
        /// This is a nullable limit like the pitch minimum. A null here is carried into clones
        /// unchanged because Clone assigns it directly.
        /// </summary>
        public Int32? FRAME_CAM_ANGLE_MAX_PITCH
        {
            get { return _FRAME_CAM_ANGLE_MAX_PITCH; }
            set
            {
                _FRAME_CAM_ANGLE_MAX_PITCH = value;
                NotifyPropertyChanged(() => FRAME_CAM_ANGLE_MAX_PITCH);
                NotifyPropertyChanged(() => ENCODE_LIMIT_MAX_PITCH_CALC);
            }
        }
        /// <summary>
        /// The last of the six angle limits. A setter written from this pattern must announce both
        /// its own property and its _CALC partner, or views showing the computed limit go stale.
        /// </summary>
        public Int32? FRAME_CAM_ANGLE_MAX_YAW
        {
            get { return _FRAME_CAM_ANGLE_MAX_YAW; }
            set
            {
                _FRAME_CAM_ANGLE_MAX_YAW = value;
                NotifyPropertyChanged(() => FRAME_CAM_ANGLE_MAX_YAW);
                NotifyPropertyChanged(() => ENCODE_LIMIT_MAX_YAW_CALC);
            }
        }

        /// <summary>
        /// These are plain auto-properties, so unlike the angle limits above they raise no change
        /// notification. Code that sets them after a view is bound will not refresh that view. Each
        /// one starts at 0.
        /// </summary>
        public Int32 GENERAL_FLAGS2 { get; set; }
        public Int32 AUTO_SPEED { get; set; }
        public Int32 AUTO_ACC_LIMITER { get; set; }

        /// <summary>
        /// These three per-axis values are also auto-properties with no notification and no range
        /// check, so any Int32 is accepted.
        /// </summary>
        public Int32 IMU_ORIENTATION_CORR_ROLL { get; set; }
        public Int32 IMU_ORIENTATION_CORR_PITCH { get; set; }
        public Int32 IMU_ORIENTATION_CORR_YAW { get; set; }
        public Int32 TIMELAPSE_TIME_MS { get; set; }

        /// <summary>
        /// Returns a new profile that has the given id, name, file name and description, with every
        /// listed setting copied from this instance. The source is only read and is never modified.
        /// The string arguments are stored as given, with no check for null or empty values.
        /// </summary>
        public ProfileData Clone(int id, String name, String filename, String dectription)
        {
           // The instance is built from GetType() rather than with new ProfileData(), so cloning a
           // derived profile yields the derived type and the cast always succeeds.
           // Activator.CreateInstance needs a public parameterless constructor and throws
           // MissingMethodException without one. The constructor's defaults, including the
           // RESERVED array it is expected to allocate, are what the copy below writes into.
           ProfileData clone = (ProfileData)Activator.CreateInstance(this.GetType());

           // The identity comes from the arguments and not from this profile, so the clone can be
           // saved beside its source. CUR_PROFILE_ID further down is copied from the source
           // unchanged, so that value and ProfileId can differ on the clone.
           clone.ProfileId = id;
           clone.ProfileName = name;
           clone.ProfileFileName = filename;
           clone.ProfileDesctription = dectription;

           // The image path is fixed instead of copied, so every clone shows this image whatever
           // image its source had.
           clone.UriImage = "/ZenviTia Control;component/Image/Plus.png";

            // From here on, each setting is copied through its property setter, axis group by axis
            // group. Any side effects a setter has therefore run on the clone as well. A property
            // left out of this list is not copied, and the clone keeps its constructor value for
            // it.
            clone.Min_RollPID = this.Min_RollPID;
            clone.Max_RollPID = this.Max_RollPID;
            clone.Roll_PID = this.Roll_PID;
            clone.Roll_P = this.Roll_P;
            clone.Roll_I = this.Roll_I;
            clone.Roll_D = this.Roll_D;
            clone.Roll_Power = this.Roll_Power;
            clone.Roll_Plus = this.Roll_Plus;
            clone.Roll_Invert = this.Roll_Invert;
            clone.Roll_NumPoles = this.Roll_NumPoles;
            clone.Min_TiltPID = this.Min_TiltPID;
            clone.Max_TiltPID = this.Max_TiltPID;
            clone.Pitch_PID = this.Pitch_PID;
            clone.Pitch_P = this.Pitch_P;
            clone.Pitch_I = this.Pitch_I;
            clone.Pitch_D = this.Pitch_D;
            clone.Pitch_Power = this.Pitch_Power;
            clone.Pitch_Plus = this.Pitch_Plus;
            clone.Pitch_Invert = this.Pitch_Invert;
            clone.Pitch_NumPoles = this.Pitch_NumPoles;
            clone.Min_PanPID = this.Min_PanPID;
            clone.Max_PanPID = this.Max_PanPID;
            clone.Yaw_PID = this.Yaw_PID;
            clone.Yaw_P = this.Yaw_P;
            clone.Yaw_I = this.Yaw_I;
            clone.Yaw_D = this.Yaw_D;
            clone.Yaw_Power = this.Yaw_Power;
            clone.Yaw_Plus = this.Yaw_Plus;
            clone.Yaw_Invert = this.Yaw_Invert;
            clone.Yaw_NumPoles = this.Yaw_NumPoles;
            // These are the remote-control settings for each axis: inversion, angle or speed mode,
            // angle range, speed, filtering and initial angle. Roll, pitch and yaw are copied in
            // the same order.
            clone.RC_Roll_Inverse = this.RC_Roll_Inverse;
            clone.RC_Roll_Angle_mode = this.RC_Roll_Angle_mode;
            clone.RC_Roll_Speed_Mode = this.RC_Roll_Speed_Mode;
            clone.RC_Roll_Min_Angle = this.RC_Roll_Min_Angle;
            clone.RC_Roll_Max_Angle = this.RC_Roll_Max_Angle;
            clone.RC_Roll_Speed = this.RC_Roll_Speed;
            clone.RC_Roll_Lpf = this.RC_Roll_Lpf;
            clone.RC_Roll_Init_Angle = this.RC_Roll_Init_Angle;
            clone.RC_Pitch_Inverse = this.RC_Pitch_Inverse;
            clone.RC_Pitch_Angle_mode = this.RC_Pitch_Angle_mode;
            clone.RC_Pitch_Speed_Mode = this.RC_Pitch_Speed_Mode;
            clone.RC_Pitch_Min_Angle = this.RC_Pitch_Min_Angle;
            clone.RC_Pitch_Max_Angle = this.RC_Pitch_Max_Angle;
            clone.RC_Pitch_Speed = this.RC_Pitch_Speed;
            clone.RC_Pitch_Lpf = this.RC_Pitch_Lpf;
            clone.RC_Pitch_Init_Angle = this.RC_Pitch_Init_Angle;
            clone.RC_Yaw_Inverse = this.RC_Yaw_Inverse;
            clone.RC_Yaw_Angle_mode = this.RC_Yaw_Angle_mode;
            clone.RC_Yaw_Speed_Mode = this.RC_Yaw_Speed_Mode;
            clone.RC_Yaw_Min_Angle = this.RC_Yaw_Min_Angle;
            clone.RC_Yaw_Max_Angle = this.RC_Yaw_Max_Angle;
            clone.RC_Yaw_Speed = this.RC_Yaw_Speed;
            clone.RC_Yaw_Lpf = this.RC_Yaw_Lpf;
            clone.RC_Yaw_Init_Angle = this.RC_Yaw_Init_Angle;
            // The follow-mode flags, offsets, speeds, deadband and expo curve are copied as plain
            // values.
            clone.Follow_Disable = this.Follow_Disable;
            clone.Follow_Estimate = this.Follow_Estimate;
            clone.Follow_Flight = this.Follow_Flight;
            clone.Follow_Roll_Flight = this.Follow_Roll_Flight;
            clone.Follow_Pitch_Flight = this.Follow_Pitch_Flight;
            clone.Follow_Roll_Pitch = this.Follow_Roll_Pitch;
            clone.Follow_Yaw = this.Follow_Yaw;
            clone.Follow_Roll_Offset = this.Follow_Roll_Offset;
            clone.Follow_Roll_Speed = this.Follow_Roll_Speed;
            clone.Follow_Pitch_Offset = this.Follow_Pitch_Offset;
            clone.Follow_Pitch_Speed = this.Follow_Pitch_Speed;
            clone.Follow_Yaw_Offset = this.Follow_Yaw_Offset;
            clone.Follow_Yaw_Speed = this.Follow_Yaw_Speed;
            clone.Follow_Deadband = this.Follow_Deadband;
            clone.Follow_Expo_Curve = this.Follow_Expo_Curve;
            // Each axis has three numbered filters, each made of a frequency, a width and an
            // enabled flag, followed by one low-pass pair per axis. All nine triples and three
            // pairs are copied, so the clone's filtering matches the source's exactly.
            clone.Filter_Roll_Freq1 = this.Filter_Roll_Freq1;
            clone.Filter_Roll_Width1 = this.Filter_Roll_Width1;
            clone.Filter_Roll_Enabled1 = this.Filter_Roll_Enabled1;
            clone.Filter_Roll_Freq2 = this.Filter_Roll_Freq2;
            clone.Filter_Roll_Width2 = this.Filter_Roll_Width2;
            clone.Filter_Roll_Enabled2 = this.Filter_Roll_Enabled2;
            clone.Filter_Roll_Freq3 = this.Filter_Roll_Freq3;
            clone.Filter_Roll_Width3 = this.Filter_Roll_Width3;
            clone.Filter_Roll_Enabled3 = this.Filter_Roll_Enabled3;
            clone.Filter_Pitch_Freq1 = this.Filter_Pitch_Freq1;
            clone.Filter_Pitch_Width1 = this.Filter_Pitch_Width1;
            clone.Filter_Pitch_Enabled1 = this.Filter_Pitch_Enabled1;
            clone.Filter_Pitch_Freq2 = this.Filter_Pitch_Freq2;
            clone.Filter_Pitch_Width2 = this.Filter_Pitch_Width2;
            clone.Filter_Pitch_Enabled2 = this.Filter_Pitch_Enabled2;
            clone.Filter_Pitch_Freq3 = this.Filter_Pitch_Freq3;
            clone.Filter_Pitch_Width3 = this.Filter_Pitch_Width3;
            clone.Filter_Pitch_Enabled3 = this.Filter_Pitch_Enabled3;
            clone.Filter_Yaw_Freq1 = this.Filter_Yaw_Freq1;
            clone.Filter_Yaw_Width1 = this.Filter_Yaw_Width1;
            clone.Filter_Yaw_Enabled1 = this.Filter_Yaw_Enabled1;
            clone.Filter_Yaw_Freq2 = this.Filter_Yaw_Freq2;
            clone.Filter_Yaw_Width2 = this.Filter_Yaw_Width2;
            clone.Filter_Yaw_Enabled2 = this.Filter_Yaw_Enabled2;
            clone.Filter_Yaw_Freq3 = this.Filter_Yaw_Freq3;
            clone.Filter_Yaw_Width3 = this.Filter_Yaw_Width3;
            clone.Filter_Yaw_Enabled3 = this.Filter_Yaw_Enabled3;
            clone.Filter_Low_pass_Roll_Freq = this.Filter_Low_pass_Roll_Freq;
            clone.Filter_Low_pass_Roll_Enabled = this.Filter_Low_pass_Roll_Enabled;
            clone.Filter_Low_pass_Pitch_Freq = this.Filter_Low_pass_Pitch_Freq;
            clone.Filter_Low_pass_Pitch_Enabled = this.Filter_Low_pass_Pitch_Enabled;
            clone.Filter_Low_pass_Yaw_Freq = this.Filter_Low_pass_Yaw_Freq;
            clone.Filter_Low_pass_Yaw_Enabled = this.Filter_Low_pass_Yaw_Enabled;
            clone.RC_Roll_Trim = this.RC_Roll_Trim;
            clone.RC_Pitch_Trim = this.RC_Pitch_Trim;
            clone.RC_Yaw_Trim = this.RC_Yaw_Trim;
            clone.RC_Deadband_Sub_Trim = this.RC_Deadband_Sub_Trim;
            clone.RC_Expo_Curve_Sub_Trim = this.RC_Expo_Curve_Sub_Trim;
            // The hardware and sensor setup (PWM frequency, serial speed, axis orientation, gyro
            // settings) is cloned too. A cloned profile therefore carries the source's hardware
            // assumptions, not defaults.
            clone.Gyro_Trust = this.Gyro_Trust;
            clone.Use_Model = this.Use_Model;
            clone.Pwm_Freq = this.Pwm_Freq;
            clone.Serial_Speed = this.Serial_Speed;
            clone.AXIS_TOP = this.AXIS_TOP;
            clone.AXIS_RIGHT = this.AXIS_RIGHT;
            clone.FRAME_AXIS_TOP = this.FRAME_AXIS_TOP;
            clone.FRAME_AXIS_RIGHT = this.FRAME_AXIS_RIGHT;
            clone.FARME_IMU = this.FARME_IMU;
            clone.GYRO_LPF = this.GYRO_LPF;
            clone.GYRO_SENS = this.GYRO_SENS;
            clone.I2C_INTERNAL_PULLUPS = this.I2C_INTERNAL_PULLUPS;
            clone.SKIP_GYRO_CALIB = this.SKIP_GYRO_CALIB;
            clone.RC_CMD_LOW = this.RC_CMD_LOW;
            clone.RC_CMD_MID = this.RC_CMD_MID;
            clone.RC_CMD_HIGH = this.RC_CMD_HIGH;
            clone.MENU_CMD_1 = this.MENU_CMD_1;
            clone.MENU_CMD_2 = this.MENU_CMD_2;
            clone.MENU_CMD_3 = this.MENU_CMD_3;
            clone.MENU_CMD_4 = this.MENU_CMD_4;
            clone.MENU_CMD_5 = this.MENU_CMD_5;
            clone.MENU_CMD_LONG = this.MENU_CMD_LONG;
            clone.OUTPUT_ROLL = this.OUTPUT_ROLL;
            clone.OUTPUT_PITCH = this.OUTPUT_PITCH;
            clone.OUTPUT_YAW = this.OUTPUT_YAW;
            clone.BAT_THRESHOLD_ALARM = this.BAT_THRESHOLD_ALARM;
            clone.BAT_THRESHOLD_MOTORS = this.BAT_THRESHOLD_MOTORS;
            clone.BAT_COMP_REF = this.BAT_COMP_REF;
            clone.BEEPER_MODES = this.BEEPER_MODES;
            clone.FOLLOW_ROLL_MIX_START = this.FOLLOW_ROLL_MIX_START;
            clone.FOLLOW_ROLL_MIX_RANGE = this.FOLLOW_ROLL_MIX_RANGE;
            clone.FRAME_ANGLE_FROM_MOTORS = this.FRAME_ANGLE_FROM_MOTORS;
            clone.CUR_PROFILE_ID = this.CUR_PROFILE_ID;
            // The UNKNOW_ values are copied verbatim with no interpretation, which keeps their
            // positions intact when the profile is later serialized.
            clone.UNKNOW_4 = this.UNKNOW_4;
            clone.UNKNOW_5 = this.UNKNOW_5;
            clone.UNKNOW_6 = this.UNKNOW_6;
            clone.UNKNOW_7 = this.UNKNOW_7;
            clone.UNKNOW_8 = this.UNKNOW_8;
            clone.UNKNOW_9 = this.UNKNOW_9;
            clone.UNKNOW_10 = this.UNKNOW_10;
            clone.UNKNOW_11 = this.UNKNOW_11;
            clone.UNKNOW_12 = this.UNKNOW_12;
            clone.Acc_Limiter = this.Acc_Limiter;
            clone.EXT_FC_GAIN_ROLL = this.EXT_FC_GAIN_ROLL;
            clone.EXT_FC_GAIN_PITCH = this.EXT_FC_GAIN_PITCH;
            clone.RC_VIRT_MODE = this.RC_VIRT_MODE;
            clone.RC_MAP_ROLL = this.RC_MAP_ROLL;
            clone.RC_MAP_PITCH = this.RC_MAP_PITCH;
            clone.RC_MAP_YAW = this.RC_MAP_YAW;
            clone.RC_MAP_CMD = this.RC_MAP_CMD;
            clone.RC_MAP_FC_ROLL = this.RC_MAP_FC_ROLL;
            clone.RC_MAP_FC_PITCH = this.RC_MAP_FC_PITCH;
            clone.RC_MIX_FC_ROLL = this.RC_MIX_FC_ROLL;
            clone.RC_MIX_FC_PITCH = this.RC_MIX_FC_PITCH;
            clone.Follow_Roll_LPF = this.Follow_Roll_LPF;
            clone.Follow_Pitch_LPF = this.Follow_Pitch_LPF;
            clone.Follow_Yaw_LPF = this.Follow_Yaw_LPF;
            clone.SERVO1_OUT = this.SERVO1_OUT;
            clone.SERVO2_OUT = this.SERVO2_OUT;
            clone.SERVO3_OUT = this.SERVO3_OUT;
            clone.SERVO4_OUT = this.SERVO4_OUT;
            clone.SERVO_RATE = this.SERVO_RATE;
            clone.ADAPTIVE_PID_ENABLED = this.ADAPTIVE_PID_ENABLED;
            clone.ADAPTIVE_PID_THRESHOLD = this.ADAPTIVE_PID_THRESHOLD;
            clone.ADAPTIVE_PID_RATE = this.ADAPTIVE_PID_RATE;
            clone.ADAPTIVE_PID_RECOVERY_FACTOR = this.ADAPTIVE_PID_RECOVERY_FACTOR;
            clone.BEEPER_MODE_CALIBRATE = this.BEEPER_MODE_CALIBRATE;
            clone.BEEPER_MODE_CONFIRM = this.BEEPER_MODE_CONFIRM;
            clone.BEEPER_MODE_ERROR = this.BEEPER_MODE_ERROR;
            clone.BEEPER_MODE_ALARM = this.BEEPER_MODE_ALARM;
            clone.BEEPER_MODE4 = this.BEEPER_MODE4;
            clone.BEEPER_MODE5 = this.BEEPER_MODE5;
            clone.BEEPER_MODE6 = this.BEEPER_MODE6;
            clone.BEEP_BY_MOTORS = this.BEEP_BY_MOTORS;
            clone.MotorsRoll = this.MotorsRoll;
            clone.MotorsPitch = this.MotorsPitch;
            clone.MotorsYaw = this.MotorsYaw;
            // WriteToDevice is copied along with the settings, so whatever state it holds on the
            // source also holds on the new profile.
            clone.WriteToDevice = this.WriteToDevice;
            clone.ENCODER_OFFSET_ROLL = this.ENCODER_OFFSET_ROLL;
            clone.ENCODER_OFFSET_PITCH = this.ENCODER_OFFSET_PITCH;
            clone.ENCODER_OFFSET_YAW = this.ENCODER_OFFSET_YAW;
            clone.ENCODER_FLD_OFFSET_ROLL = this.ENCODER_FLD_OFFSET_ROLL;
            clone.ENCODER_FLD_OFFSET_PITCH = this.ENCODER_FLD_OFFSET_PITCH;
            clone.ENCODER_FLD_OFFSET_YAW = this.ENCODER_FLD_OFFSET_YAW;
            clone.UNKNOW_25 = this.UNKNOW_25;
            clone.UNKNOW_26 = this.UNKNOW_26;
            clone.UNKNOW_27 = this.UNKNOW_27;
            clone.UNKNOW_28 = this.UNKNOW_28;
            clone.UNKNOW_29 = this.UNKNOW_29;
            clone.UNKNOW_30 = this.UNKNOW_30;
            clone.UNKNOW_31 = this.UNKNOW_31;
            clone.UNKNOW_32 = this.UNKNOW_32;
            clone.UNKNOW_33 = this.UNKNOW_33;
            clone.UNKNOW_34 = this.UNKNOW_34;
            clone.UNKNOW_35 = this.UNKNOW_35;
            clone.UNKNOW_36 = this.UNKNOW_36;
            // The encoder limits are copied here, before the frame camera angles further down,
            // whose setters raise notifications for the ENCODE_LIMIT_*_CALC properties.
            clone.ENCODE_LIMIT_MIN_ROLL = this.ENCODE_LIMIT_MIN_ROLL;
            clone.ENCODE_LIMIT_MIN_PITCH = this.ENCODE_LIMIT_MIN_PITCH;
            clone.ENCODE_LIMIT_MIN_YAW = this.ENCODE_LIMIT_MIN_YAW;
            clone.ENCODE_LIMIT_MAX_ROLL = this.ENCODE_LIMIT_MAX_ROLL;
            clone.ENCODE_LIMIT_MAX_PITCH = this.ENCODE_LIMIT_MAX_PITCH;
            clone.ENCODE_LIMIT_MAX_YAW = this.ENCODE_LIMIT_MAX_YAW;
            clone.UNKNOW_43 = this.UNKNOW_43;
            clone.UNKNOW_44 = this.UNKNOW_44;
            clone.UNKNOW_45 = this.UNKNOW_45;
            clone.UNKNOW_46 = this.UNKNOW_46;
            clone.UNKNOW_47 = this.UNKNOW_47;
            clone.UNKNOW_48 = this.UNKNOW_48;
            clone.UNKNOW_49 = this.UNKNOW_49;
            clone.UNKNOW_50 = this.UNKNOW_50;
            clone.UNKNOW_51 = this.UNKNOW_51;
            clone.UNKNOW_52 = this.UNKNOW_52;
            clone.UNKNOW_53 = this.UNKNOW_53;
            clone.UNKNOW_54 = this.UNKNOW_54;
            clone.UNKNOW_55 = this.UNKNOW_55;
            clone.UNKNOW_56 = this.UNKNOW_56;
            clone.UNKNOW_57 = this.UNKNOW_57;
            clone.UNKNOW_58 = this.UNKNOW_58;
            clone.ENCODER_TYPE_ROLL = this.ENCODER_TYPE_ROLL;
            clone.ENCODER_TYPE_PITCH = this.ENCODER_TYPE_PITCH;
            clone.ENCODER_TYPE_YAW = this.ENCODER_TYPE_YAW;
            clone.UNKNOW_62 = this.UNKNOW_62;
            clone.UNKNOW_63 = this.UNKNOW_63;
            clone.UNKNOW_64 = this.UNKNOW_64;
            clone.UNKNOW_65 = this.UNKNOW_65;
            clone.UNKNOW_66 = this.UNKNOW_66;
            clone.UNKNOW_67 = this.UNKNOW_67;
            clone.UNKNOW_68 = this.UNKNOW_68;
            clone.UNKNOW_69 = this.UNKNOW_69;
            clone.UNKNOW_70 = this.UNKNOW_70;
            clone.UNKNOW_71 = this.UNKNOW_71;
            clone.UNKNOW_72 = this.UNKNOW_72;
            clone.UNKNOW_73 = this.UNKNOW_73;
            clone.UNKNOW_74 = this.UNKNOW_74;
            clone.UNKNOW_75 = this.UNKNOW_75;
            clone.UNKNOW_76 = this.UNKNOW_76;
            clone.UNKNOW_77 = this.UNKNOW_77;
            clone.UNKNOW_78 = this.UNKNOW_78;
            clone.UNKNOW_79 = this.UNKNOW_79;
            // There are two parallel MAV blocks, suffixed 1 and 2, each with a source, system id,
            // component id, flags and a reserved value. Both are copied field for field.
            clone.MAV_SRC_1 = this.MAV_SRC_1;
            clone.MAV_SYS_ID_1 = this.MAV_SYS_ID_1;
            clone.MAV_COMP_ID_1 = this.MAV_COMP_ID_1;
            clone.MAV_CFG_FLAGS_1 = this.MAV_CFG_FLAGS_1;
            clone.MAV_RESERVED_1 = this.MAV_RESERVED_1;
            clone.MAV_SRC_2 = this.MAV_SRC_2;
            clone.MAV_SYS_ID_2 = this.MAV_SYS_ID_2;
            clone.MAV_COMP_ID_2 = this.MAV_COMP_ID_2;
            clone.MAV_CFG_FLAGS_2 = this.MAV_CFG_FLAGS_2;
            clone.MAV_RESERVED_2 = this.MAV_RESERVED_2;
            clone.MOTOR_MAG_LINK_FINE_ROLL = this.MOTOR_MAG_LINK_FINE_ROLL;
            clone.MOTOR_MAG_LINK_FINE_PITCH = this.MOTOR_MAG_LINK_FINE_PITCH;
            clone.MOTOR_MAG_LINK_FINE_YAW = this.MOTOR_MAG_LINK_FINE_YAW;
            clone.ACC_LIMITER3_ROLL = this.ACC_LIMITER3_ROLL;
            clone.ACC_LIMITER3_PITCH = this.ACC_LIMITER3_PITCH;
            clone.ACC_LIMITER3_YAW = this.ACC_LIMITER3_YAW;
            clone.PID_GAIN_ROLL = this.PID_GAIN_ROLL;
            clone.PID_GAIN_PITCH = this.PID_GAIN_PITCH;
            clone.PID_GAIN_YAW = this.PID_GAIN_YAW;
            clone.FRAME_IMU_LPF_FREQ = this.FRAME_IMU_LPF_FREQ;
            clone.AUTO_PID_CFG = this.AUTO_PID_CFG;
            clone.AUTO_PID_GAIN = this.AUTO_PID_GAIN;
            // These assignments go through the setters defined above, so each one raises two
            // notifications on the clone while it is still being built. The nullable pitch and yaw
            // limits are copied including a null.
            clone.FRAME_CAM_ANGLE_MIN_ROLL = this.FRAME_CAM_ANGLE_MIN_ROLL;
            clone.FRAME_CAM_ANGLE_MIN_PITCH = this.FRAME_CAM_ANGLE_MIN_PITCH;
            clone.FRAME_CAM_ANGLE_MIN_YAW = this.FRAME_CAM_ANGLE_MIN_YAW;
            clone.FRAME_CAM_ANGLE_MAX_ROLL = this.FRAME_CAM_ANGLE_MAX_ROLL;
            clone.FRAME_CAM_ANGLE_MAX_PITCH = this.FRAME_CAM_ANGLE_MAX_PITCH;
            clone.FRAME_CAM_ANGLE_MAX_YAW = this.FRAME_CAM_ANGLE_MAX_YAW;
            // The auto-properties are copied last among the named settings. Because they raise no
            // notifications, the clone's views see these values only when they first read them.
            clone.GENERAL_FLAGS2 = this.GENERAL_FLAGS2;
            clone.AUTO_SPEED = this.AUTO_SPEED;
            clone.AUTO_ACC_LIMITER = this.AUTO_ACC_LIMITER;
            clone.IMU_ORIENTATION_CORR_ROLL = this.IMU_ORIENTATION_CORR_ROLL;
            clone.IMU_ORIENTATION_CORR_PITCH = this.IMU_ORIENTATION_CORR_PITCH;
            clone.IMU_ORIENTATION_CORR_YAW = this.IMU_ORIENTATION_CORR_YAW;
            clone.TIMELAPSE_TIME_MS = this.TIMELAPSE_TIME_MS;
            
            // Copies all 95 ints of RESERVED (Buffer.BlockCopy counts bytes) into the clone's
            // existing array rather than assigning the reference, so the two profiles never share
            // one buffer. Both arrays must already exist and hold at least 95 ints; a null array
            // throws ArgumentNullException and a shorter one throws ArgumentException, leaving the
            // clone half built.
            Buffer.BlockCopy(this.RESERVED, 0, clone.RESERVED, 0, 95 * sizeof(int));            
            // This flag is copied after the reserved buffer. If the block copy throws, the flag
            // and the return are never reached, and the caller gets the exception instead of a
            // partially built clone.
            clone.IsFrameCamAngleCoreVersion = this.IsFrameCamAngleCoreVersion;
           // The returned clone is a separate object from this instance, with its own RESERVED
           // contents, and is not added to any list by this method.
           return clone;
        }



    }
}
