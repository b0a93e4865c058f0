/*
 * Copies one ProfileData's settings into another, one value at a time, so that the target ends up
 * holding the source's configuration. CopyFrom reads each property from the source and writes it
 * to the same property on the current instance. The copy runs through fixed groups of settings:
 * identity, per-axis PID and motor values, RC control, follow settings, filters, trims, hardware
 * and command values, beeper, encoder and MAV_ values, and then the RESERVED block and one last
 * flag. The two objects are the only state involved. The method returns nothing and reports
 * failure only through exceptions raised by the property reads, the setters or the array copy.
 */
using System;
using ControlCameraStabilization.ViewModel;
using GalaSoft.MvvmLight.Messaging;
using System.Xml.Serialization;
using System.Windows;

namespace ControlCameraStabilization.Model
{
    public partial class ProfileData : BaseClass, IXmlSerializable
    {
        /// <summary>
        /// Overwrites every setting on this profile with the values of SourceProfileData, so the
        /// target ends up as a duplicate of the source. Nothing checks for a null source, so
        /// passing null throws a NullReferenceException on the first read, before any field has
        /// been changed. One setting is deliberately not taken from the source (the image path),
        /// and RESERVED is filled by copying bytes into the array
        /// this profile already holds rather than by sharing the source's array.
        /// </summary>
        public void CopyFrom(ProfileData SourceProfileData)
        {
            // ProfileId, ProfileName and ProfileFileName are copied along with the settings, so
            // after the call both objects report the same identity values. A caller that needs a
            // distinct profile must reassign these afterwards, before anything relies on them
            // being unique.
            ProfileId = SourceProfileData.ProfileId;
            ProfileName = SourceProfileData.ProfileName;
            ProfileFileName = SourceProfileData.ProfileFileName;
            ProfileDesctription = SourceProfileData.ProfileDesctription;
            // UriImage gets a fixed string literal instead of the source's value. Whatever path
            // the source held is dropped, and every profile passed through CopyFrom ends with this
            // one path, so editing the literal changes the result of every call.
            UriImage =  "/ZenviTia Control;component/Image/Plus.png";
            // This is the roll block: bounds, PID, P, I, D, power, plus, invert and pole count,
            // ten properties in all. The pitch and yaw blocks below copy the same ten in the same
            // order, so a new per-axis setting needs a matching line in all three blocks.
            Min_RollPID = SourceProfileData.Min_RollPID;
            Max_RollPID = SourceProfileData.Max_RollPID;
            Roll_PID = SourceProfileData.Roll_PID;
            Roll_P = SourceProfileData.Roll_P;
            Roll_I = SourceProfileData.Roll_I;
            Roll_D = SourceProfileData.Roll_D;
            Roll_Power = SourceProfileData.Roll_Power;
            Roll_Plus = SourceProfileData.Roll_Plus;
            Roll_Invert = SourceProfileData.Roll_Invert;
            Roll_NumPoles = SourceProfileData.Roll_NumPoles;
            // The pitch bounds are named Min_TiltPID and Max_TiltPID rather than after pitch, so a
            // search on the Pitch_ prefix alone will not find them.
            Min_TiltPID = SourceProfileData.Min_TiltPID;
            Max_TiltPID = SourceProfileData.Max_TiltPID;
            Pitch_PID = SourceProfileData.Pitch_PID;
            Pitch_P = SourceProfileData.Pitch_P;
            Pitch_I = SourceProfileData.Pitch_I;
            Pitch_D = SourceProfileData.Pitch_D;
            Pitch_Power = SourceProfileData.Pitch_Power;
            Pitch_Plus = SourceProfileData.Pitch_Plus;
            Pitch_Invert = SourceProfileData.Pitch_Invert;
            Pitch_NumPoles = SourceProfileData.Pitch_NumPoles;
            // The yaw bounds are named Min_PanPID and Max_PanPID, following the same pattern as
            // the pitch block.
            Min_PanPID = SourceProfileData.Min_PanPID;
            Max_PanPID = SourceProfileData.Max_PanPID;
            Yaw_PID = SourceProfileData.Yaw_PID;
            Yaw_P = SourceProfileData.Yaw_P;
            Yaw_I = SourceProfileData.Yaw_I;
            Yaw_D = SourceProfileData.Yaw_D;
            Yaw_Power = SourceProfileData.Yaw_Power;
            Yaw_Plus = SourceProfileData.Yaw_Plus;
            Yaw_Invert = SourceProfileData.Yaw_Invert;
            Yaw_NumPoles = SourceProfileData.Yaw_NumPoles;
            // The RC settings have seven properties per axis: Angle_mode, Speed_Mode, Min_Angle,
            // Max_Angle, Speed, Lpf and Init_Angle. The capitalisation differs between Angle_mode
            // and Speed_Mode, so the names must be written exactly as they stand.
            RC_Roll_Angle_mode = SourceProfileData.RC_Roll_Angle_mode;
            RC_Roll_Speed_Mode = SourceProfileData.RC_Roll_Speed_Mode;
            RC_Roll_Min_Angle = SourceProfileData.RC_Roll_Min_Angle;
            RC_Roll_Max_Angle = SourceProfileData.RC_Roll_Max_Angle;
            RC_Roll_Speed = SourceProfileData.RC_Roll_Speed;
            RC_Roll_Lpf = SourceProfileData.RC_Roll_Lpf;
            RC_Roll_Init_Angle = SourceProfileData.RC_Roll_Init_Angle;
            RC_Pitch_Angle_mode = SourceProfileData.RC_Pitch_Angle_mode;
            RC_Pitch_Speed_Mode = SourceProfileData.RC_Pitch_Speed_Mode;
            RC_Pitch_Min_Angle = SourceProfileData.RC_Pitch_Min_Angle;
            RC_Pitch_Max_Angle = SourceProfileData.RC_Pitch_Max_Angle;
            RC_Pitch_Speed = SourceProfileData.RC_Pitch_Speed;
            RC_Pitch_Lpf = SourceProfileData.RC_Pitch_Lpf;
            RC_Pitch_Init_Angle = SourceProfileData.RC_Pitch_Init_Angle;
            RC_Yaw_Angle_mode = SourceProfileData.RC_Yaw_Angle_mode;
            RC_Yaw_Speed_Mode = SourceProfileData.RC_Yaw_Speed_Mode;
            RC_Yaw_Min_Angle = SourceProfileData.RC_Yaw_Min_Angle;
            RC_Yaw_Max_Angle = SourceProfileData.RC_Yaw_Max_Angle;
            RC_Yaw_Speed = SourceProfileData.RC_Yaw_Speed;
            RC_Yaw_Lpf = SourceProfileData.RC_Yaw_Lpf;
            RC_Yaw_Init_Angle = SourceProfileData.RC_Yaw_Init_Angle;
            // The follow settings start here: four flags, then an offset and speed for each axis,
            // then deadband and expo. Follow_Roll_LPF, Follow_Pitch_LPF and Follow_Yaw_LPF are
            // copied much further down, so the follow values are not all in one place.
            Follow_Disable = SourceProfileData.Follow_Disable;
            Follow_Estimate = SourceProfileData.Follow_Estimate;
            Follow_Flight = SourceProfileData.Follow_Flight;
            Follow_Roll_Flight = SourceProfileData.Follow_Roll_Flight;
            Follow_Pitch_Flight = SourceProfileData.Follow_Pitch_Flight;
            Follow_Roll_Pitch = SourceProfileData.Follow_Roll_Pitch;
            Follow_Yaw = SourceProfileData.Follow_Yaw;
            Follow_Roll_Offset = SourceProfileData.Follow_Roll_Offset;
            Follow_Roll_Speed = SourceProfileData.Follow_Roll_Speed;
            Follow_Pitch_Offset = SourceProfileData.Follow_Pitch_Offset;
            Follow_Pitch_Speed = SourceProfileData.Follow_Pitch_Speed;
            Follow_Yaw_Offset = SourceProfileData.Follow_Yaw_Offset;
            Follow_Yaw_Speed = SourceProfileData.Follow_Yaw_Speed;
            Follow_Deadband = SourceProfileData.Follow_Deadband;
            Follow_Expo_Curve = SourceProfileData.Follow_Expo_Curve;
            // The filter settings give each axis three slots, each with Freq, Width and Enabled,
            // for nine lines per axis and twenty-seven in total. The low-pass frequency and
            // enabled flag for each axis follow straight after.
            Filter_Roll_Freq1 = SourceProfileData.Filter_Roll_Freq1;
            Filter_Roll_Width1 = SourceProfileData.Filter_Roll_Width1;
            Filter_Roll_Enabled1 = SourceProfileData.Filter_Roll_Enabled1;
            Filter_Roll_Freq2 = SourceProfileData.Filter_Roll_Freq2;
            Filter_Roll_Width2 = SourceProfileData.Filter_Roll_Width2;
            Filter_Roll_Enabled2 = SourceProfileData.Filter_Roll_Enabled2;
            Filter_Roll_Freq3 = SourceProfileData.Filter_Roll_Freq3;
            Filter_Roll_Width3 = SourceProfileData.Filter_Roll_Width3;
            Filter_Roll_Enabled3 = SourceProfileData.Filter_Roll_Enabled3;
            Filter_Pitch_Freq1 = SourceProfileData.Filter_Pitch_Freq1;
            Filter_Pitch_Width1 = SourceProfileData.Filter_Pitch_Width1;
            Filter_Pitch_Enabled1 = SourceProfileData.Filter_Pitch_Enabled1;
            Filter_Pitch_Freq2 = SourceProfileData.Filter_Pitch_Freq2;
            Filter_Pitch_Width2 = SourceProfileData.Filter_Pitch_Width2;
            Filter_Pitch_Enabled2 = SourceProfileData.Filter_Pitch_Enabled2;
            Filter_Pitch_Freq3 = SourceProfileData.Filter_Pitch_Freq3;
            Filter_Pitch_Width3 = SourceProfileData.Filter_Pitch_Width3;
            Filter_Pitch_Enabled3 = SourceProfileData.Filter_Pitch_Enabled3;
            Filter_Yaw_Freq1 = SourceProfileData.Filter_Yaw_Freq1;
            Filter_Yaw_Width1 = SourceProfileData.Filter_Yaw_Width1;
            Filter_Yaw_Enabled1 = SourceProfileData.Filter_Yaw_Enabled1;
            Filter_Yaw_Freq2 = SourceProfileData.Filter_Yaw_Freq2;
            Filter_Yaw_Width2 = SourceProfileData.Filter_Yaw_Width2;
            Filter_Yaw_Enabled2 = SourceProfileData.Filter_Yaw_Enabled2;
            Filter_Yaw_Freq3 = SourceProfileData.Filter_Yaw_Freq3;
            Filter_Yaw_Width3 = SourceProfileData.Filter_Yaw_Width3;
            Filter_Yaw_Enabled3 = SourceProfileData.Filter_Yaw_Enabled3;
            Filter_Low_pass_Roll_Freq = SourceProfileData.Filter_Low_pass_Roll_Freq;
            Filter_Low_pass_Roll_Enabled = SourceProfileData.Filter_Low_pass_Roll_Enabled;
            Filter_Low_pass_Pitch_Freq = SourceProfileData.Filter_Low_pass_Pitch_Freq;
            Filter_Low_pass_Pitch_Enabled = SourceProfileData.Filter_Low_pass_Pitch_Enabled;
            Filter_Low_pass_Yaw_Freq = SourceProfileData.Filter_Low_pass_Yaw_Freq;
            Filter_Low_pass_Yaw_Enabled = SourceProfileData.Filter_Low_pass_Yaw_Enabled;
            // The per-axis trims come first, then the deadband and expo sub-trim values. These RC
            // values are separate from the RC_ block copied earlier.
            RC_Roll_Trim = SourceProfileData.RC_Roll_Trim;
            RC_Pitch_Trim = SourceProfileData.RC_Pitch_Trim;
            RC_Yaw_Trim = SourceProfileData.RC_Yaw_Trim;
            RC_Deadband_Sub_Trim = SourceProfileData.RC_Deadband_Sub_Trim;
            RC_Expo_Curve_Sub_Trim = SourceProfileData.RC_Expo_Curve_Sub_Trim;
            Gyro_Trust = SourceProfileData.Gyro_Trust;
            Use_Model = SourceProfileData.Use_Model;
            Pwm_Freq = SourceProfileData.Pwm_Freq;
            Serial_Speed = SourceProfileData.Serial_Speed;
            // AXIS_TOP and AXIS_RIGHT come first, then the FRAME_ variants of both. FARME_IMU is
            // spelled as the property is declared. IsEnableFrameImu is copied directly rather than
            // worked out from FARME_IMU, so the two can only disagree on the target if they
            // already disagree on the source.
            AXIS_TOP = SourceProfileData.AXIS_TOP;
            AXIS_RIGHT = SourceProfileData.AXIS_RIGHT;
            FRAME_AXIS_TOP = SourceProfileData.FRAME_AXIS_TOP;
            FRAME_AXIS_RIGHT = SourceProfileData.FRAME_AXIS_RIGHT;
            FARME_IMU = SourceProfileData.FARME_IMU;
            IsEnableFrameImu = SourceProfileData.IsEnableFrameImu;
            GYRO_LPF = SourceProfileData.GYRO_LPF;
            GYRO_SENS = SourceProfileData.GYRO_SENS;
            I2C_INTERNAL_PULLUPS = SourceProfileData.I2C_INTERNAL_PULLUPS;
            SKIP_GYRO_CALIB = SourceProfileData.SKIP_GYRO_CALIB;
            // The command values are three RC_CMD levels, five numbered MENU_CMD slots and
            // MENU_CMD_LONG. Each is copied as a plain value with no remapping.
            RC_CMD_LOW = SourceProfileData.RC_CMD_LOW;
            RC_CMD_MID = SourceProfileData.RC_CMD_MID;
            RC_CMD_HIGH = SourceProfileData.RC_CMD_HIGH;
            MENU_CMD_1 = SourceProfileData.MENU_CMD_1;
            MENU_CMD_2 = SourceProfileData.MENU_CMD_2;
            MENU_CMD_3 = SourceProfileData.MENU_CMD_3;
            MENU_CMD_4 = SourceProfileData.MENU_CMD_4;
            MENU_CMD_5 = SourceProfileData.MENU_CMD_5;
            MENU_CMD_LONG = SourceProfileData.MENU_CMD_LONG;
            OUTPUT_ROLL = SourceProfileData.OUTPUT_ROLL;
            OUTPUT_PITCH = SourceProfileData.OUTPUT_PITCH;
            OUTPUT_YAW = SourceProfileData.OUTPUT_YAW;
            // The battery alarm threshold, motor threshold and compensation reference are copied
            // unchanged. Nothing here checks their relative order, so any ordering the source has,
            // valid or not, carries over.
            BAT_THRESHOLD_ALARM = SourceProfileData.BAT_THRESHOLD_ALARM;
            BAT_THRESHOLD_MOTORS = SourceProfileData.BAT_THRESHOLD_MOTORS;
            BAT_COMP_REF = SourceProfileData.BAT_COMP_REF;
            BEEPER_MODES = SourceProfileData.BEEPER_MODES;
            FOLLOW_ROLL_MIX_START = SourceProfileData.FOLLOW_ROLL_MIX_START;
            FOLLOW_ROLL_MIX_RANGE = SourceProfileData.FOLLOW_ROLL_MIX_RANGE;
            FRAME_ANGLE_FROM_MOTORS = SourceProfileData.FRAME_ANGLE_FROM_MOTORS;
            // CUR_PROFILE_ID is a separate property from the ProfileId copied at the top, and both
            // end up holding the source's values.
            CUR_PROFILE_ID = SourceProfileData.CUR_PROFILE_ID;
            // UNKNOW_4 through UNKNOW_12 are nine properties copied one to one. They have to be
            // listed here individually because they are not part of the RESERVED array copied at
            // the end.
            UNKNOW_4 = SourceProfileData.UNKNOW_4;
            UNKNOW_5 = SourceProfileData.UNKNOW_5;
            UNKNOW_6 = SourceProfileData.UNKNOW_6;
            UNKNOW_7 = SourceProfileData.UNKNOW_7;
            UNKNOW_8 = SourceProfileData.UNKNOW_8;
            UNKNOW_9 = SourceProfileData.UNKNOW_9;
            UNKNOW_10 = SourceProfileData.UNKNOW_10;
            UNKNOW_11 = SourceProfileData.UNKNOW_11;
            UNKNOW_12 = SourceProfileData.UNKNOW_12;
            Acc_Limiter = SourceProfileData.Acc_Limiter;
            EXT_FC_GAIN_ROLL = SourceProfileData.EXT_FC_GAIN_ROLL;
            EXT_FC_GAIN_PITCH = SourceProfileData.EXT_FC_GAIN_PITCH;
            RC_VIRT_MODE = SourceProfileData.RC_VIRT_MODE;
            RC_MAP_ROLL = SourceProfileData.RC_MAP_ROLL;
            RC_MAP_PITCH = SourceProfileData.RC_MAP_PITCH;
            RC_MAP_YAW = SourceProfileData.RC_MAP_YAW;
            RC_MAP_CMD = SourceProfileData.RC_MAP_CMD;
            RC_MAP_FC_ROLL = SourceProfileData.RC_MAP_FC_ROLL;
            RC_MAP_FC_PITCH = SourceProfileData.RC_MAP_FC_PITCH;
            RC_MIX_FC_ROLL = SourceProfileData.RC_MIX_FC_ROLL;
            RC_MIX_FC_PITCH = SourceProfileData.RC_MIX_FC_PITCH;
            // These are the follow filter values kept apart from the follow block above. Any
            // change to the follow settings has to account for both places.
            Follow_Roll_LPF = SourceProfileData.Follow_Roll_LPF;
            Follow_Pitch_LPF = SourceProfileData.Follow_Pitch_LPF;
            Follow_Yaw_LPF = SourceProfileData.Follow_Yaw_LPF;
            SERVO1_OUT = SourceProfileData.SERVO1_OUT;
            SERVO2_OUT = SourceProfileData.SERVO2_OUT;
            SERVO3_OUT = SourceProfileData.SERVO3_OUT;
            SERVO4_OUT = SourceProfileData.SERVO4_OUT;
            SERVO_RATE = SourceProfileData.SERVO_RATE;
            ADAPTIVE_PID_ENABLED = SourceProfileData.ADAPTIVE_PID_ENABLED;
            ADAPTIVE_PID_THRESHOLD = SourceProfileData.ADAPTIVE_PID_THRESHOLD;
            ADAPTIVE_PID_RATE = SourceProfileData.ADAPTIVE_PID_RATE;
            ADAPTIVE_PID_RECOVERY_FACTOR = SourceProfileData.ADAPTIVE_PID_RECOVERY_FACTOR;
            BEEPER_MODE_CALIBRATE = SourceProfileData.BEEPER_MODE_CALIBRATE;
            BEEPER_MODE_CONFIRM = SourceProfileData.BEEPER_MODE_CONFIRM;
            BEEPER_MODE_ERROR = SourceProfileData.BEEPER_MODE_ERROR;
            BEEPER_MODE_ALARM = SourceProfileData.BEEPER_MODE_ALARM;
            BEEPER_MODE4 = SourceProfileData.BEEPER_MODE4;
            BEEPER_MODE5 = SourceProfileData.BEEPER_MODE5;
            BEEPER_MODE6 = SourceProfileData.BEEPER_MODE6;
            BEEP_BY_MOTORS = SourceProfileData.BEEP_BY_MOTORS;
            // Like every assignment in this method, these copy whatever the property holds. If a
            // property is of a reference type, both profiles then refer to the same object, unlike
            // RESERVED, which gets its own copy.
            MotorsRoll = SourceProfileData.MotorsRoll;
            MotorsPitch = SourceProfileData.MotorsPitch;
            MotorsYaw = SourceProfileData.MotorsYaw;
            // The encoder values come in three sets of three per-axis properties: offset, field
            // offset and limit. The limit set is split into minimum and maximum, six properties in
            // all.
            ENCODER_OFFSET_ROLL = SourceProfileData.ENCODER_OFFSET_ROLL;
            ENCODER_OFFSET_PITCH = SourceProfileData.ENCODER_OFFSET_PITCH;
            ENCODER_OFFSET_YAW = SourceProfileData.ENCODER_OFFSET_YAW;
            ENCODER_FLD_OFFSET_ROLL = SourceProfileData.ENCODER_FLD_OFFSET_ROLL;
            ENCODER_FLD_OFFSET_PITCH = SourceProfileData.ENCODER_FLD_OFFSET_PITCH;
            ENCODER_FLD_OFFSET_YAW = SourceProfileData.ENCODER_FLD_OFFSET_YAW;
            ENCODE_LIMIT_MIN_ROLL = SourceProfileData.ENCODE_LIMIT_MIN_ROLL;
            ENCODE_LIMIT_MIN_PITCH = SourceProfileData.ENCODE_LIMIT_MIN_PITCH;
            ENCODE_LIMIT_MIN_YAW = SourceProfileData.ENCODE_LIMIT_MIN_YAW;
            ENCODE_LIMIT_MAX_ROLL = SourceProfileData.ENCODE_LIMIT_MAX_ROLL;
            ENCODE_LIMIT_MAX_PITCH = SourceProfileData.ENCODE_LIMIT_MAX_PITCH;
            ENCODE_LIMIT_MAX_YAW = SourceProfileData.ENCODE_LIMIT_MAX_YAW;
            // WriteToDevice is copied like any other value, so the target takes the source's flag
            // and loses its own.
            WriteToDevice = SourceProfileData.WriteToDevice;
            // There are two identical sets of five MAV_ properties, suffixed _1 and _2: SRC,
            // SYS_ID, COMP_ID, CFG_FLAGS and RESERVED. MAV_RESERVED_1 and MAV_RESERVED_2 are
            // single properties, separate from the RESERVED array block-copied below.
            MAV_SRC_1 = SourceProfileData.MAV_SRC_1;
            MAV_SYS_ID_1 = SourceProfileData.MAV_SYS_ID_1;
            MAV_COMP_ID_1 = SourceProfileData.MAV_COMP_ID_1;
            MAV_CFG_FLAGS_1 = SourceProfileData.MAV_CFG_FLAGS_1;
            MAV_RESERVED_1 = SourceProfileData.MAV_RESERVED_1;
            MAV_SRC_2 = SourceProfileData.MAV_SRC_2;
            MAV_SYS_ID_2 = SourceProfileData.MAV_SYS_ID_2;
            MAV_COMP_ID_2 = SourceProfileData.MAV_COMP_ID_2;
            MAV_CFG_FLAGS_2 = SourceProfileData.MAV_CFG_FLAGS_2;
            MAV_RESERVED_2 = SourceProfileData.MAV_RESERVED_2;
            MOTOR_MAG_LINK_FINE_ROLL = SourceProfileData.MOTOR_MAG_LINK_FINE_ROLL;
            MOTOR_MAG_LINK_FINE_PITCH = SourceProfileData.MOTOR_MAG_LINK_FINE_PITCH;
            MOTOR_MAG_LINK_FINE_YAW = SourceProfileData.MOTOR_MAG_LINK_FINE_YAW;
            // These are per-axis triples for the third acceleration limiter and for PID gain. The
            // single Acc_Limiter copied earlier is a separate property, and both are taken from
            // the source.
            ACC_LIMITER3_ROLL = SourceProfileData.ACC_LIMITER3_ROLL;
            ACC_LIMITER3_PITCH = SourceProfileData.ACC_LIMITER3_PITCH;
            ACC_LIMITER3_YAW = SourceProfileData.ACC_LIMITER3_YAW;
            PID_GAIN_ROLL = SourceProfileData.PID_GAIN_ROLL;
            PID_GAIN_PITCH = SourceProfileData.PID_GAIN_PITCH;
            PID_GAIN_YAW = SourceProfileData.PID_GAIN_YAW;
            FRAME_IMU_LPF_FREQ = SourceProfileData.FRAME_IMU_LPF_FREQ;
            AUTO_PID_CFG = SourceProfileData.AUTO_PID_CFG;
            AUTO_PID_GAIN = SourceProfileData.AUTO_PID_GAIN;
            // The FRAME_CAM_ANGLE minimum and maximum for each axis are copied as six independent
            // values. Nothing checks that each minimum is below its maximum.
            FRAME_CAM_ANGLE_MIN_ROLL = SourceProfileData.FRAME_CAM_ANGLE_MIN_ROLL;
            FRAME_CAM_ANGLE_MIN_PITCH = SourceProfileData.FRAME_CAM_ANGLE_MIN_PITCH;
            FRAME_CAM_ANGLE_MIN_YAW = SourceProfileData.FRAME_CAM_ANGLE_MIN_YAW;
            FRAME_CAM_ANGLE_MAX_ROLL = SourceProfileData.FRAME_CAM_ANGLE_MAX_ROLL;
            FRAME_CAM_ANGLE_MAX_PITCH = SourceProfileData.FRAME_CAM_ANGLE_MAX_PITCH;
            FRAME_CAM_ANGLE_MAX_YAW = SourceProfileData.FRAME_CAM_ANGLE_MAX_YAW;
            GENERAL_FLAGS2 = SourceProfileData.GENERAL_FLAGS2;
            AUTO_SPEED = SourceProfileData.AUTO_SPEED;
            AUTO_ACC_LIMITER = SourceProfileData.AUTO_ACC_LIMITER;
            IMU_ORIENTATION_CORR_ROLL = SourceProfileData.IMU_ORIENTATION_CORR_ROLL;
            IMU_ORIENTATION_CORR_PITCH = SourceProfileData.IMU_ORIENTATION_CORR_PITCH;
            IMU_ORIENTATION_CORR_YAW = SourceProfileData.IMU_ORIENTATION_CORR_YAW;
            // TIMELAPSE_TIME_MS is the last straight property assignment. Up to this point every
            // value is transferred by a single property read followed by a single property write.
            TIMELAPSE_TIME_MS = SourceProfileData.TIMELAPSE_TIME_MS;
            // Copies all 95 ints of the source's RESERVED array into this profile's existing
            // RESERVED array. Buffer.BlockCopy counts bytes, not elements, hence 95 * sizeof(int).
            // Both arrays must be non-null and hold at least 95 ints, or the call throws. An
            // exception here leaves all earlier assignments already applied and skips the last
            // one. The target keeps its own array instance, so later edits to the source's
            // RESERVED do not show up here.
            Buffer.BlockCopy(SourceProfileData.RESERVED, 0, RESERVED, 0, 95 * sizeof(int));

            // This is the final step of the copy. By the time it runs, every value the method
            // copies, apart from UriImage, matches the source.
            IsFrameCamAngleCoreVersion = SourceProfileData.IsFrameCamAngleCoreVersion;
        }
    }
}
