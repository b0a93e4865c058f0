/*
 * Copies stored settings into this instance field by field and, in the Apply*File methods, reports
 * whether anything actually changed. ApplyProfileFile reads a loaded profile, skips fields the
 * profile left null, applies the power values only in Config mode, and recomputes the PID-derived
 * values when something changed. ApplyDeviceFile and ApplySensorsFile copy their own groups
 * (trims, encoder limits, roll angles and filters; encoder offsets) without the null skip and
 * without any recalculation. ApplyEncoderSettings copies the encoder offsets from another
 * instance, while ApplyEncoderEFO and ApplyEncoderZero take them as plain integers; all three
 * overwrite without reporting. This instance holds all the state that changes, and any ProfileData
 * argument is only read.
 */
using System.Linq;
using System.Text;
using System.IO;
using System.Windows;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ControlCameraStabilization.Model
{
    public partial class ProfileData : BaseClass, IXmlSerializable
    {
        #region Apply File / Settings
        /// <summary>
        /// Set values from an csf_file to elements in GUI
        /// </summary>
        /// <param name="ProfileFile"></param>
        public bool ApplyProfileFile(ProfileData ProfileFile)
        {
            // Starts false and is only ever set to true below, so one differing field is enough to
            // make the method return true and run the recalculation at the end; e.g. if only Yaw_D
            // goes from 4 to 5, the result is still true.
            bool ProfileElementHasChanged = false;
            // Motors enabled
            // A null field in the profile means the value was not stored, so the current value is
            // kept and does not count as a change. Every field below follows this rule.
            if (ProfileFile.MotorsRoll != null)
            {
                if (MotorsRoll != ProfileFile.MotorsRoll)
                {
                    // No range or limit check is made in this method; the profile's value is
                    // assigned exactly as read.
                    MotorsRoll = ProfileFile.MotorsRoll;
                    ProfileElementHasChanged = true;

                }
            }
            // Pitch and yaw motor flags follow the same skip-null-then-compare steps as roll, each
            // on its own, so a profile that carries only MotorsRoll leaves pitch and yaw at their
            // current values.
            if (ProfileFile.MotorsPitch != null)
            {
                if (MotorsPitch != ProfileFile.MotorsPitch)
                {
                    MotorsPitch = ProfileFile.MotorsPitch;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.MotorsYaw != null)
            {
                if (MotorsYaw != ProfileFile.MotorsYaw)
                {
                    MotorsYaw = ProfileFile.MotorsYaw;
                    ProfileElementHasChanged = true;
                }
            }
            // PID
            // A value only counts as changed when it differs from the current one, so applying the
            // same profile twice reports false the second time.
            if (ProfileFile.Roll_P != null)
            {
                // Worked case: a current Roll_P of 10 and a profile value of 12 gives Roll_P = 12
                // and sets the flag; a profile value of null leaves 10 and the flag untouched.
                if (Roll_P != ProfileFile.Roll_P)
                {
                    Roll_P = ProfileFile.Roll_P;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.Roll_I != null)
            {
                if (Roll_I != ProfileFile.Roll_I)
                {
                    Roll_I = ProfileFile.Roll_I;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.Roll_D != null)
            {
                if (Roll_D != ProfileFile.Roll_D)
                {
                    Roll_D = ProfileFile.Roll_D;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.Pitch_P != null)
            {
                if (Pitch_P != ProfileFile.Pitch_P)
                {
                    Pitch_P = ProfileFile.Pitch_P;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.Pitch_I != null)
            {
                if (Pitch_I != ProfileFile.Pitch_I)
                {
                    Pitch_I = ProfileFile.Pitch_I;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.Pitch_D != null)
            {
                if (Pitch_D != ProfileFile.Pitch_D)
                {
                    Pitch_D = ProfileFile.Pitch_D;
                    ProfileElementHasChanged = true;
                }
            }
            // Within this method the order of these blocks does not affect the result, because
            // each block reads only its own field from the profile and the recalculation runs
            // once, after all of them.
            if (ProfileFile.Yaw_P != null)
            {
                if (Yaw_P != ProfileFile.Yaw_P)
                {
                    Yaw_P = ProfileFile.Yaw_P;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.Yaw_I != null)
            {
                if (Yaw_I != ProfileFile.Yaw_I)
                {
                    Yaw_I = ProfileFile.Yaw_I;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.Yaw_D != null)
            {
                if (Yaw_D != ProfileFile.Yaw_D)
                {
                    Yaw_D = ProfileFile.Yaw_D;
                    ProfileElementHasChanged = true;
                }
            }

            // ======================================== CONFIGUATION TAB ========================================
            if (GlobalSettings.CurrentZenviTiaMode == GlobalSettings.ZenviTiaMode.Config)
            {
                // Power values are applied only when GlobalSettings.CurrentZenviTiaMode is Config.
                // In any other mode the profile's Roll_Power, Pitch_Power and Yaw_Power do not
                // change this instance and cannot set the flag; e.g. outside Config, a current
                // Roll_Power of 40 and a profile value of 50 leaves 40, and if nothing else
                // differs the method returns false.
                if (ProfileFile.Roll_Power != null)
                {
                    if (Roll_Power != ProfileFile.Roll_Power)
                    {
                        Roll_Power = ProfileFile.Roll_Power;
                        ProfileElementHasChanged = true;
                    }
                }
                if (ProfileFile.Pitch_Power != null)
                {
                    if (Pitch_Power != ProfileFile.Pitch_Power)
                    {
                        Pitch_Power = ProfileFile.Pitch_Power;
                        ProfileElementHasChanged = true;
                    }
                }
                if (ProfileFile.Yaw_Power != null)
                {
                    if (Yaw_Power != ProfileFile.Yaw_Power)
                    {
                        Yaw_Power = ProfileFile.Yaw_Power;
                        ProfileElementHasChanged = true;
                    }
                }
            }
            // ======================================== CONFIGUATION TAB ========================================

            if (ProfileFile.RC_Roll_Inverse != null)
            {
                // The RC inversion, angle-mode and speed settings below are applied in every mode,
                // unlike the power values just above.
                if (RC_Roll_Inverse != ProfileFile.RC_Roll_Inverse)
                {
                    RC_Roll_Inverse = ProfileFile.RC_Roll_Inverse;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.RC_Pitch_Inverse != null)
            {
                if (RC_Pitch_Inverse != ProfileFile.RC_Pitch_Inverse)
                {
                    RC_Pitch_Inverse = ProfileFile.RC_Pitch_Inverse;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.RC_Yaw_Inverse != null)
            {
                if (RC_Yaw_Inverse != ProfileFile.RC_Yaw_Inverse)
                {
                    RC_Yaw_Inverse = ProfileFile.RC_Yaw_Inverse;
                    ProfileElementHasChanged = true;
                }
            }

            // Angle-mode values are handled per axis, so a profile can change the mode of one axis
            // and leave the other two at their current values.
            if (ProfileFile.RC_Roll_Angle_mode != null)
            {
                if (RC_Roll_Angle_mode != ProfileFile.RC_Roll_Angle_mode)
                {
                    RC_Roll_Angle_mode = ProfileFile.RC_Roll_Angle_mode;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.RC_Pitch_Angle_mode != null)
            {
                if (RC_Pitch_Angle_mode != ProfileFile.RC_Pitch_Angle_mode)
                {
                    RC_Pitch_Angle_mode = ProfileFile.RC_Pitch_Angle_mode;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.RC_Yaw_Angle_mode != null)
            {
                if (RC_Yaw_Angle_mode != ProfileFile.RC_Yaw_Angle_mode)
                {
                    RC_Yaw_Angle_mode = ProfileFile.RC_Yaw_Angle_mode;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.RC_Roll_Speed != null)
            {
                if (RC_Roll_Speed != ProfileFile.RC_Roll_Speed)
                {
                    RC_Roll_Speed = ProfileFile.RC_Roll_Speed;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.RC_Pitch_Speed != null)
            {
                if (RC_Pitch_Speed != ProfileFile.RC_Pitch_Speed)
                {
                    RC_Pitch_Speed = ProfileFile.RC_Pitch_Speed;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.RC_Yaw_Speed != null)
            {
                if (RC_Yaw_Speed != ProfileFile.RC_Yaw_Speed)
                {
                    RC_Yaw_Speed = ProfileFile.RC_Yaw_Speed;
                    ProfileElementHasChanged = true;
                }
            }
            // RC_Deadband_Sub_Trim and RC_Expo_Curve_Sub_Trim are single members rather than
            // per-axis triples, so each profile field updates exactly one member.
            if (ProfileFile.RC_Deadband_Sub_Trim != null)
            {
                if (RC_Deadband_Sub_Trim != ProfileFile.RC_Deadband_Sub_Trim)
                {
                    RC_Deadband_Sub_Trim = ProfileFile.RC_Deadband_Sub_Trim;
                    ProfileElementHasChanged = true;
                }
            }

            // The expo curve is checked independently of the deadband above, so either one can
            // change alone.
            if (ProfileFile.RC_Expo_Curve_Sub_Trim != null)
            {
                if (RC_Expo_Curve_Sub_Trim != ProfileFile.RC_Expo_Curve_Sub_Trim)
                {
                    RC_Expo_Curve_Sub_Trim = ProfileFile.RC_Expo_Curve_Sub_Trim;
                    ProfileElementHasChanged = true;
                }
            }

            // The follow group has no per-axis triples: Follow_Roll_Pitch and Follow_Yaw are
            // separate members, speeds exist only for pitch and yaw, and deadband and expo curve
            // are single values. Adding a value here means adding its own block.
            if (ProfileFile.Follow_Roll_Pitch != null)
            {
                if (Follow_Roll_Pitch != ProfileFile.Follow_Roll_Pitch)
                {
                    Follow_Roll_Pitch = ProfileFile.Follow_Roll_Pitch;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.Follow_Yaw != null)
            {
                if (Follow_Yaw != ProfileFile.Follow_Yaw)
                {
                    Follow_Yaw = ProfileFile.Follow_Yaw;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.Follow_Pitch_Speed != null)
            {
                if (Follow_Pitch_Speed != ProfileFile.Follow_Pitch_Speed)
                {
                    Follow_Pitch_Speed = ProfileFile.Follow_Pitch_Speed;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.Follow_Yaw_Speed != null)
            {
                if (Follow_Yaw_Speed != ProfileFile.Follow_Yaw_Speed)
                {
                    Follow_Yaw_Speed = ProfileFile.Follow_Yaw_Speed;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.Follow_Deadband != null)
            {
                if (Follow_Deadband != ProfileFile.Follow_Deadband)
                {
                    Follow_Deadband = ProfileFile.Follow_Deadband;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.Follow_Expo_Curve != null)
            {
                if (Follow_Expo_Curve != ProfileFile.Follow_Expo_Curve)
                {
                    Follow_Expo_Curve = ProfileFile.Follow_Expo_Curve;
                    ProfileElementHasChanged = true;
                }
            }

            // MIX FOLLOW SETTINGS
            if (ProfileFile.FOLLOW_ROLL_MIX_START != null)
            {
                // Mix start and range are copied independently, so a profile that stores only one
                // of them changes only that one.
                if (FOLLOW_ROLL_MIX_START != ProfileFile.FOLLOW_ROLL_MIX_START)
                {
                    FOLLOW_ROLL_MIX_START = ProfileFile.FOLLOW_ROLL_MIX_START;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.FOLLOW_ROLL_MIX_RANGE != null)
            {
                if (FOLLOW_ROLL_MIX_RANGE != ProfileFile.FOLLOW_ROLL_MIX_RANGE)
                {
                    FOLLOW_ROLL_MIX_RANGE = ProfileFile.FOLLOW_ROLL_MIX_RANGE;
                    ProfileElementHasChanged = true;
                }
            }
            // RC LOW-PASS
            if (ProfileFile.RC_Pitch_Lpf != null)
            {
                // Low-pass values are compared and copied like the rest, so a change here alone is
                // enough to set the flag and run the recalculation.
                if (RC_Pitch_Lpf != ProfileFile.RC_Pitch_Lpf)
                {
                    RC_Pitch_Lpf = ProfileFile.RC_Pitch_Lpf;
                    ProfileElementHasChanged = true;
                }
            }
            if (ProfileFile.RC_Yaw_Lpf != null)
            {
                if (RC_Yaw_Lpf != ProfileFile.RC_Yaw_Lpf)
                {
                    RC_Yaw_Lpf = ProfileFile.RC_Yaw_Lpf;
                    ProfileElementHasChanged = true;
                }
            }

            // The recalculation runs only after at least one field changed. Reapplying an
            // identical profile therefore leaves the derived values as they were, with no
            // recalculation.
            if (ProfileElementHasChanged)
            {
                // The two recalculations run in a fixed order, extrema first and then PID, both on
                // the values just assigned above.
                CalculateExtremaValue_PID();
                Calculate_PID();
            }
            // Callers get true exactly when at least one non-null profile field differed from the
            // current value, with the power fields counting only in Config mode. This is the same
            // condition that triggered the recalculation.
            return ProfileElementHasChanged;
        }
        /// <summary>
        /// Edit internal GUI values from device file.
        /// No changes to be given to the controller.
        /// </summary>
        /// <param name="DeviceFile"></param>
        public bool ApplyDeviceFile(ProfileData DeviceFile)
        {
            // Unlike ApplyProfileFile, this method has no null checks: each member below is taken
            // from the device file whenever it differs, and no PID recalculation follows.
            bool ProfileElementHasChanged = false;

            // TRIM
            if (RC_Roll_Trim != DeviceFile.RC_Roll_Trim)
            {
                // Example: a current RC_Roll_Trim of 0 and a device value of 3 gives 3 and a true
                // result; equal values leave both the member and the flag untouched.
                RC_Roll_Trim = DeviceFile.RC_Roll_Trim;
                ProfileElementHasChanged = true;
            }
            if (RC_Pitch_Trim != DeviceFile.RC_Pitch_Trim)
            {
                RC_Pitch_Trim = DeviceFile.RC_Pitch_Trim;
                ProfileElementHasChanged = true;
            }
            if (RC_Yaw_Trim != DeviceFile.RC_Yaw_Trim)
            {
                RC_Yaw_Trim = DeviceFile.RC_Yaw_Trim;
                ProfileElementHasChanged = true;
            }
            // Encoder limit set at zero position
            if (ENCODE_LIMIT_MAX_ROLL_CALC != DeviceFile.ENCODE_LIMIT_MAX_ROLL_CALC)
            {
                // No ordering between the min and max limits is enforced in this method; each
                // limit is compared and copied on its own, exactly as read.
                ENCODE_LIMIT_MAX_ROLL_CALC = DeviceFile.ENCODE_LIMIT_MAX_ROLL_CALC;
                ProfileElementHasChanged = true;
            }
            if (ENCODE_LIMIT_MIN_ROLL_CALC != DeviceFile.ENCODE_LIMIT_MIN_ROLL_CALC)
            {
                ENCODE_LIMIT_MIN_ROLL_CALC = DeviceFile.ENCODE_LIMIT_MIN_ROLL_CALC;
                ProfileElementHasChanged = true;
            }
            if (ENCODE_LIMIT_MIN_PITCH_CALC != DeviceFile.ENCODE_LIMIT_MIN_PITCH_CALC)
            {
                ENCODE_LIMIT_MIN_PITCH_CALC = DeviceFile.ENCODE_LIMIT_MIN_PITCH_CALC;
                ProfileElementHasChanged = true;
            }
            if (ENCODE_LIMIT_MAX_PITCH_CALC != DeviceFile.ENCODE_LIMIT_MAX_PITCH_CALC)
            {
                ENCODE_LIMIT_MAX_PITCH_CALC = DeviceFile.ENCODE_LIMIT_MAX_PITCH_CALC;
                ProfileElementHasChanged = true;
            }
            if (ENCODE_LIMIT_MIN_YAW_CALC != DeviceFile.ENCODE_LIMIT_MIN_YAW_CALC)
            {
                ENCODE_LIMIT_MIN_YAW_CALC = DeviceFile.ENCODE_LIMIT_MIN_YAW_CALC;
                ProfileElementHasChanged = true;
            }
            if (ENCODE_LIMIT_MAX_YAW_CALC != DeviceFile.ENCODE_LIMIT_MAX_YAW_CALC)
            {
                ENCODE_LIMIT_MAX_YAW_CALC = DeviceFile.ENCODE_LIMIT_MAX_YAW_CALC;
                ProfileElementHasChanged = true;
            }
            if (RC_Roll_Min_Angle != DeviceFile.RC_Roll_Min_Angle)
            {
                // Only the roll axis has min and max angles read here, and they go into the same
                // change flag as the trims and encoder limits.
                RC_Roll_Min_Angle = DeviceFile.RC_Roll_Min_Angle;
                ProfileElementHasChanged = true;
            }
            if (RC_Roll_Max_Angle != DeviceFile.RC_Roll_Max_Angle)
            {
                RC_Roll_Max_Angle = DeviceFile.RC_Roll_Max_Angle;
                ProfileElementHasChanged = true;
            }

            // FILTER ENABLED
            if (Filter_Roll_Enabled1 != DeviceFile.Filter_Roll_Enabled1)
            {
                // Filter enable flags are compared separately from the frequencies and widths
                // below, so enabling a filter and changing its frequency each set the flag on
                // their own.
                Filter_Roll_Enabled1 = DeviceFile.Filter_Roll_Enabled1;
                ProfileElementHasChanged = true;
            }
            if (Filter_Pitch_Enabled1 != DeviceFile.Filter_Pitch_Enabled1)
            {
                Filter_Pitch_Enabled1 = DeviceFile.Filter_Pitch_Enabled1;
                ProfileElementHasChanged = true;
            }
            if (Filter_Yaw_Enabled1 != DeviceFile.Filter_Yaw_Enabled1)
            {
                Filter_Yaw_Enabled1 = DeviceFile.Filter_Yaw_Enabled1;
                ProfileElementHasChanged = true;
            }

            // FILTER FREQUENCY Center 
            if (Filter_Roll_Freq1 != DeviceFile.Filter_Roll_Freq1)
            {
                // The center frequency, width and enable flag of each axis are independent
                // members; this method never derives one from another.
                Filter_Roll_Freq1 = DeviceFile.Filter_Roll_Freq1;
                ProfileElementHasChanged = true;
            }
            if (Filter_Pitch_Freq1 != DeviceFile.Filter_Pitch_Freq1)
            {
                Filter_Pitch_Freq1 = DeviceFile.Filter_Pitch_Freq1;
                ProfileElementHasChanged = true;
            }
            if (Filter_Yaw_Freq1 != DeviceFile.Filter_Yaw_Freq1)
            {
                Filter_Yaw_Freq1 = DeviceFile.Filter_Yaw_Freq1;
                ProfileElementHasChanged = true;
            }

            // FILTER FREQUENCY Width
            if (Filter_Roll_Width1 != DeviceFile.Filter_Roll_Width1)
            {
                Filter_Roll_Width1 = DeviceFile.Filter_Roll_Width1;
                ProfileElementHasChanged = true;
            }
            if (Filter_Pitch_Width1 != DeviceFile.Filter_Pitch_Width1)
            {
                Filter_Pitch_Width1 = DeviceFile.Filter_Pitch_Width1;
                ProfileElementHasChanged = true;
            }
            if (Filter_Yaw_Width1 != DeviceFile.Filter_Yaw_Width1)
            {
                Filter_Yaw_Width1 = DeviceFile.Filter_Yaw_Width1;
                ProfileElementHasChanged = true;
            }

            // Filter Low-Pass
            if (Filter_Low_pass_Roll_Enabled != DeviceFile.Filter_Low_pass_Roll_Enabled)
            {
                // The low-pass enable flags and frequencies are a second set of filter members,
                // separate from the Filter_*1 members above, and are copied in the same way.
                Filter_Low_pass_Roll_Enabled = DeviceFile.Filter_Low_pass_Roll_Enabled;
                ProfileElementHasChanged = true;
            }
            if (Filter_Low_pass_Pitch_Enabled != DeviceFile.Filter_Low_pass_Pitch_Enabled)
            {
                Filter_Low_pass_Pitch_Enabled = DeviceFile.Filter_Low_pass_Pitch_Enabled;
                ProfileElementHasChanged = true;
            }
            if (Filter_Low_pass_Yaw_Enabled != DeviceFile.Filter_Low_pass_Yaw_Enabled)
            {
                Filter_Low_pass_Yaw_Enabled = DeviceFile.Filter_Low_pass_Yaw_Enabled;
                ProfileElementHasChanged = true;
            }
            if (Filter_Low_pass_Roll_Freq != DeviceFile.Filter_Low_pass_Roll_Freq)
            {
                Filter_Low_pass_Roll_Freq = DeviceFile.Filter_Low_pass_Roll_Freq;
                ProfileElementHasChanged = true;
            }
            if (Filter_Low_pass_Pitch_Freq != DeviceFile.Filter_Low_pass_Pitch_Freq)
            {
                Filter_Low_pass_Pitch_Freq = DeviceFile.Filter_Low_pass_Pitch_Freq;
                ProfileElementHasChanged = true;
            }
            if (Filter_Low_pass_Yaw_Freq != DeviceFile.Filter_Low_pass_Yaw_Freq)
            {
                Filter_Low_pass_Yaw_Freq = DeviceFile.Filter_Low_pass_Yaw_Freq;
                ProfileElementHasChanged = true;
            }
            // True when any trim, limit, angle or filter member differed. Unlike ApplyProfileFile,
            // a true result starts no recalculation here.
            return ProfileElementHasChanged;
        }

        /// <summary>
        /// Edit internal GUI values from sensors file.
        /// No changes to be given to the controller.
        /// </summary>
        /// <param name="SensorsFile"></param>
        public bool ApplySensorsFile(ProfileData SensorsFile)
        {
            // Uses the same change tracking as ApplyDeviceFile, limited to the factory-default and
            // current encoder offsets of the three axes, and again without null checks.
            bool ProfileElementHasChanged = false;
            //Encoder Factory Default
            if (ENCODER_FLD_OFFSET_ROLL != SensorsFile.ENCODER_FLD_OFFSET_ROLL)
            {
                // Factory-default offsets (the FLD members) and current offsets are separate
                // values, and each is replaced only by its own counterpart; e.g. a file with FLD
                // roll 120 and offset roll 95 sets those two members respectively.
                ENCODER_FLD_OFFSET_ROLL = SensorsFile.ENCODER_FLD_OFFSET_ROLL;
                ProfileElementHasChanged = true;
            }
            if (ENCODER_FLD_OFFSET_PITCH != SensorsFile.ENCODER_FLD_OFFSET_PITCH)
            {
                ENCODER_FLD_OFFSET_PITCH = SensorsFile.ENCODER_FLD_OFFSET_PITCH;
                ProfileElementHasChanged = true;
            }
            if (ENCODER_FLD_OFFSET_YAW != SensorsFile.ENCODER_FLD_OFFSET_YAW)
            {
                ENCODER_FLD_OFFSET_YAW = SensorsFile.ENCODER_FLD_OFFSET_YAW;
                ProfileElementHasChanged = true;
            }
            //Encoder offset
            if (ENCODER_OFFSET_ROLL != SensorsFile.ENCODER_OFFSET_ROLL)
            {
                ENCODER_OFFSET_ROLL = SensorsFile.ENCODER_OFFSET_ROLL;
                ProfileElementHasChanged = true;
            }
            if (ENCODER_OFFSET_PITCH != SensorsFile.ENCODER_OFFSET_PITCH)
            {
                ENCODER_OFFSET_PITCH = SensorsFile.ENCODER_OFFSET_PITCH;
                ProfileElementHasChanged = true;
            }
            if (ENCODER_OFFSET_YAW != SensorsFile.ENCODER_OFFSET_YAW)
            {
                ENCODER_OFFSET_YAW = SensorsFile.ENCODER_OFFSET_YAW;
                ProfileElementHasChanged = true;
            }

            return ProfileElementHasChanged;
        }
        /// <summary>
        /// set encoder values
        /// </summary>
        /// <param name="ProfileFile"></param>
        public void ApplyEncoderSettings(ProfileData ProfileFile)
        {
            // Copies the same six encoder members as ApplySensorsFile, but always and without
            // reporting a change. Use ApplySensorsFile when the caller needs to know whether
            // anything differed.
            ENCODER_OFFSET_ROLL = ProfileFile.ENCODER_OFFSET_ROLL;
            ENCODER_OFFSET_PITCH = ProfileFile.ENCODER_OFFSET_PITCH;
            ENCODER_OFFSET_YAW = ProfileFile.ENCODER_OFFSET_YAW;

            // Current offsets are written before the factory-default ones. No value here depends
            // on another, so this order has no effect within the method.
            ENCODER_FLD_OFFSET_ROLL = ProfileFile.ENCODER_FLD_OFFSET_ROLL;
            ENCODER_FLD_OFFSET_PITCH = ProfileFile.ENCODER_FLD_OFFSET_PITCH;
            ENCODER_FLD_OFFSET_YAW = ProfileFile.ENCODER_FLD_OFFSET_YAW;
        }
        /// <summary>
        /// Set encoder factory default values 
        /// </summary>
        /// <param name="roll"></param>
        /// <param name="tilt"></param>
        /// <param name="pan"></param>
        public void ApplyEncoderEFO(int roll, int tilt, int pan)
        {
            // Parameters map by position, with tilt going to the pitch member and pan to the yaw
            // member; e.g. ApplyEncoderEFO(100, 200, 300) sets roll 100, pitch 200 and yaw 300.
            ENCODER_FLD_OFFSET_ROLL = roll;
            ENCODER_FLD_OFFSET_PITCH = tilt;
            ENCODER_FLD_OFFSET_YAW = pan;
        }
        /// <summary>
        /// Sets the current encoder offsets rather than the factory-default ones, using the same
        /// positional order of roll, tilt (pitch) and pan (yaw); nothing is compared or reported.
        /// </summary>
        public void ApplyEncoderZero(int roll, int tilt, int pan)
        {
            // Example: ApplyEncoderZero(10, -5, 0) stores 10, -5 and 0 as the roll, pitch and yaw
            // offsets, and leaves the factory-default members set by ApplyEncoderEFO unchanged.
            ENCODER_OFFSET_ROLL = roll;
            ENCODER_OFFSET_PITCH = tilt;
            ENCODER_OFFSET_YAW = pan;
        }
        #endregion

    }
}
