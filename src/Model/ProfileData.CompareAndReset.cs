/*
 * Decides whether two ProfileData objects differ, in three separate groups, and resets encoder
 * offsets to zero. The profile group covers tuning, remote-control and follow settings. The device
 * group covers trims, encoder limits, angle limits and filters. The sensor group covers the
 * encoder offsets. Each comparison walks its fields in a fixed order and returns true at the first
 * mismatch. Some fields are compared only when global settings, read at call time, allow it, so
 * the same two objects can give different answers in different modes.
 */
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows;
using System.Xml.Serialization;
namespace ControlCameraStabilization.Model
{
    public partial class ProfileData : BaseClass, IXmlSerializable
    {
        //Compares the file with another ProfileData file to determine if they are different
        // Returns true if the files are different
        public bool IsProfileDifferent(ProfileData ProfileFileToCompare)
        {
            // The compared profile's value is checked for null first, so any field it leaves null
            // is skipped. A profile that sets only some fields is therefore judged on those fields
            // alone. For example, if the other profile has Roll_P null, a Roll_P of 5 here raises
            // no difference. The skip is one-sided: only the argument's nulls are ignored, not
            // this instance's.
            if (ProfileFileToCompare.MotorsRoll != null && MotorsRoll != ProfileFileToCompare.MotorsRoll) { return true; }
            if (ProfileFileToCompare.MotorsPitch != null && MotorsPitch != ProfileFileToCompare.MotorsPitch) { return true; }
            if (ProfileFileToCompare.MotorsYaw != null && MotorsYaw != ProfileFileToCompare.MotorsYaw) { return true; }
            if (ProfileFileToCompare.Roll_P != null && Roll_P != ProfileFileToCompare.Roll_P) { return true; }
            if (ProfileFileToCompare.Roll_I != null && Roll_I != ProfileFileToCompare.Roll_I) { return true; }    
            if (ProfileFileToCompare.Roll_D != null && Roll_D != ProfileFileToCompare.Roll_D) { return true; }
            if (ProfileFileToCompare.Pitch_P != null && Pitch_P != ProfileFileToCompare.Pitch_P) { return true; }
            if (ProfileFileToCompare.Pitch_I != null && Pitch_I != ProfileFileToCompare.Pitch_I) { return true; }
            if (ProfileFileToCompare.Pitch_D != null && Pitch_D != ProfileFileToCompare.Pitch_D) { return true; }
            if (ProfileFileToCompare.Yaw_P != null && Yaw_P != ProfileFileToCompare.Yaw_P) { return true; }
            if (ProfileFileToCompare.Yaw_I != null && Yaw_I != ProfileFileToCompare.Yaw_I) { return true; }
            if (ProfileFileToCompare.Yaw_D != null && Yaw_D != ProfileFileToCompare.Yaw_D) { return true; }

            // The three power fields take part only in Config mode. In any other mode, two
            // profiles that differ only in Roll_Power, Pitch_Power or Yaw_Power compare as equal.
            if (GlobalSettings.CurrentZenviTiaMode == GlobalSettings.ZenviTiaMode.Config)
            {
                if (ProfileFileToCompare.Roll_Power != null && Roll_Power != ProfileFileToCompare.Roll_Power) { return true; }
                if (ProfileFileToCompare.Pitch_Power != null && Pitch_Power != ProfileFileToCompare.Pitch_Power) { return true; }
                if (ProfileFileToCompare.Yaw_Power != null && Yaw_Power != ProfileFileToCompare.Yaw_Power) { return true; }
            }
            // The checks below are independent, so reordering them does not change the result.
            // Order only decides which mismatch ends the scan first.
            if (ProfileFileToCompare.RC_Roll_Inverse != null && RC_Roll_Inverse != ProfileFileToCompare.RC_Roll_Inverse) { return true; }
            if (ProfileFileToCompare.RC_Pitch_Inverse != null && RC_Pitch_Inverse != ProfileFileToCompare.RC_Pitch_Inverse) { return true; }
            if (ProfileFileToCompare.RC_Yaw_Inverse != null && RC_Yaw_Inverse != ProfileFileToCompare.RC_Yaw_Inverse) { return true; }
            if (ProfileFileToCompare.RC_Roll_Angle_mode != null && RC_Roll_Angle_mode != ProfileFileToCompare.RC_Roll_Angle_mode) { return true; }
            if (ProfileFileToCompare.RC_Pitch_Angle_mode != null && RC_Pitch_Angle_mode != ProfileFileToCompare.RC_Pitch_Angle_mode) { return true; }
            if (ProfileFileToCompare.RC_Yaw_Angle_mode != null && RC_Yaw_Angle_mode != ProfileFileToCompare.RC_Yaw_Angle_mode) { return true; }
            if (ProfileFileToCompare.RC_Roll_Speed != null && RC_Roll_Speed != ProfileFileToCompare.RC_Roll_Speed) { return true; }
            if (ProfileFileToCompare.RC_Pitch_Speed != null && RC_Pitch_Speed != ProfileFileToCompare.RC_Pitch_Speed) { return true; }
            if (ProfileFileToCompare.RC_Yaw_Speed != null && RC_Yaw_Speed != ProfileFileToCompare.RC_Yaw_Speed) { return true; }
            if (ProfileFileToCompare.RC_Deadband_Sub_Trim != null && RC_Deadband_Sub_Trim != ProfileFileToCompare.RC_Deadband_Sub_Trim) { return true; }
            if (ProfileFileToCompare.RC_Expo_Curve_Sub_Trim != null && RC_Expo_Curve_Sub_Trim != ProfileFileToCompare.RC_Expo_Curve_Sub_Trim) { return true; }
            if (ProfileFileToCompare.Follow_Roll_Pitch != null && Follow_Roll_Pitch != ProfileFileToCompare.Follow_Roll_Pitch) { return true; }
            if (ProfileFileToCompare.Follow_Yaw != null && Follow_Yaw != ProfileFileToCompare.Follow_Yaw) { return true; }
            if (ProfileFileToCompare.Follow_Pitch_Speed != null && Follow_Pitch_Speed != ProfileFileToCompare.Follow_Pitch_Speed) { return true; }
            if (ProfileFileToCompare.Follow_Yaw_Speed != null && Follow_Yaw_Speed != ProfileFileToCompare.Follow_Yaw_Speed) { return true; }
            if (ProfileFileToCompare.Follow_Deadband != null && Follow_Deadband != ProfileFileToCompare.Follow_Deadband) { return true; }
            if (ProfileFileToCompare.Follow_Expo_Curve != null && Follow_Expo_Curve != ProfileFileToCompare.Follow_Expo_Curve) { return true; }
            if (ProfileFileToCompare.RC_Pitch_Lpf != null && RC_Pitch_Lpf != ProfileFileToCompare.RC_Pitch_Lpf) { return true; }
            if (ProfileFileToCompare.RC_Yaw_Lpf != null && RC_Yaw_Lpf != ProfileFileToCompare.RC_Yaw_Lpf) { return true; }

            // The roll mix start and range count only while EnableFollowModeMix is on. With it
            // off, profiles differing only in these two values return false.
            if (GlobalSettings.EnableFollowModeMix)
            {
                if (ProfileFileToCompare.FOLLOW_ROLL_MIX_START != null && FOLLOW_ROLL_MIX_START != ProfileFileToCompare.FOLLOW_ROLL_MIX_START) { return true; }
                if (ProfileFileToCompare.FOLLOW_ROLL_MIX_RANGE != null && FOLLOW_ROLL_MIX_RANGE != ProfileFileToCompare.FOLLOW_ROLL_MIX_RANGE) { return true; }
            }
            // Reached only when every field was equal or skipped. That includes the mode-gated
            // power fields and the flag-gated mix fields when their conditions were false.
            return false;
        }

        //the device file contains the roll trim, pitch trim, yaw trim, and min/max encoder off positions.
        // Returns true if those parameters are different
        public bool IsDeviceDifferent(ProfileData DeviceFileToCompare)
        {
            // There is no null skip in this method, unlike IsProfileDifferent. Every listed field
            // on both objects is compared directly, so a value present on one side and absent on
            // the other counts as a difference.
            if (RC_Roll_Trim != DeviceFileToCompare.RC_Roll_Trim) { return true; }
            if (RC_Pitch_Trim != DeviceFileToCompare.RC_Pitch_Trim) { return true; }
            if (RC_Yaw_Trim != DeviceFileToCompare.RC_Yaw_Trim) { return true; }

            // The six encoder limit values are compared as a min/max pair for each axis. A change
            // to either end of any pair is enough to return true.
            if (ENCODE_LIMIT_MIN_ROLL_CALC != DeviceFileToCompare.ENCODE_LIMIT_MIN_ROLL_CALC) { return true; }
            if (ENCODE_LIMIT_MAX_ROLL_CALC != DeviceFileToCompare.ENCODE_LIMIT_MAX_ROLL_CALC) { return true; }
            if (ENCODE_LIMIT_MIN_PITCH_CALC != DeviceFileToCompare.ENCODE_LIMIT_MIN_PITCH_CALC) { return true; }
            if (ENCODE_LIMIT_MAX_PITCH_CALC != DeviceFileToCompare.ENCODE_LIMIT_MAX_PITCH_CALC) { return true; }
            if (ENCODE_LIMIT_MIN_YAW_CALC != DeviceFileToCompare.ENCODE_LIMIT_MIN_YAW_CALC) { return true; }
            if (ENCODE_LIMIT_MAX_YAW_CALC != DeviceFileToCompare.ENCODE_LIMIT_MAX_YAW_CALC) { return true; }

            // Roll angle limits are compared only when both conditions hold: Config mode and
            // the Advanced application mode. Otherwise they never affect the result.
            if (GlobalSettings.CurrentZenviTiaMode == GlobalSettings.ZenviTiaMode.Config && Properties.Settings.Default.SelectedApplicationMode == (int)COMConnection.GlobalEnum.ApplicationMode.Advanced)
            {
                if (RC_Roll_Min_Angle != DeviceFileToCompare.RC_Roll_Min_Angle) { return true; }
                if (RC_Roll_Max_Angle != DeviceFileToCompare.RC_Roll_Max_Angle) { return true; }
            }            
            
            // The filter block compares the numbered notch-style settings (enable flags,
            // frequencies, widths) and then the low-pass enable flags and frequencies. Only the
            // fields listed here affect the result.
            if (Filter_Pitch_Enabled1 != DeviceFileToCompare.Filter_Pitch_Enabled1) { return true; }
            if (Filter_Yaw_Enabled1 != DeviceFileToCompare.Filter_Yaw_Enabled1) { return true; }
            if (Filter_Roll_Freq1 != DeviceFileToCompare.Filter_Roll_Freq1) { return true; }
            if (Filter_Pitch_Freq1 != DeviceFileToCompare.Filter_Pitch_Freq1) { return true; }
            if (Filter_Yaw_Freq1 != DeviceFileToCompare.Filter_Yaw_Freq1) { return true; }
            if (Filter_Roll_Width1 != DeviceFileToCompare.Filter_Roll_Width1) { return true; }
            if (Filter_Pitch_Width1 != DeviceFileToCompare.Filter_Pitch_Width1) { return true; }
            if (Filter_Yaw_Width1 != DeviceFileToCompare.Filter_Yaw_Width1) { return true; }
            if (Filter_Low_pass_Roll_Enabled != DeviceFileToCompare.Filter_Low_pass_Roll_Enabled) { return true; }
            if (Filter_Low_pass_Pitch_Enabled != DeviceFileToCompare.Filter_Low_pass_Pitch_Enabled) { return true; }
            if (Filter_Low_pass_Yaw_Enabled != DeviceFileToCompare.Filter_Low_pass_Yaw_Enabled) { return true; }
            if (Filter_Low_pass_Roll_Freq != DeviceFileToCompare.Filter_Low_pass_Roll_Freq) { return true; }
            if (Filter_Low_pass_Pitch_Freq != DeviceFileToCompare.Filter_Low_pass_Pitch_Freq) { return true; }
            if (Filter_Low_pass_Yaw_Freq != DeviceFileToCompare.Filter_Low_pass_Yaw_Freq) { return true; }            
            
            // Reached only when trims, encoder limits, the gated roll angle limits and every
            // listed filter field all match.
            return false;
        }

        /// <summary>
        /// Compares the six encoder offsets: a field offset and a plain offset for each axis.
        /// Unlike the other two comparisons, nothing here depends on mode or global settings, and
        /// no field is skipped for null.
        /// </summary>
        public bool IsSensorsDifferent(ProfileData SensorsFileToCompare)
        {
            if (ENCODER_FLD_OFFSET_ROLL != SensorsFileToCompare.ENCODER_FLD_OFFSET_ROLL) { return true; }
            if (ENCODER_FLD_OFFSET_PITCH != SensorsFileToCompare.ENCODER_FLD_OFFSET_PITCH) { return true; }
            if (ENCODER_FLD_OFFSET_YAW != SensorsFileToCompare.ENCODER_FLD_OFFSET_YAW) { return true; }
            if (ENCODER_OFFSET_ROLL != SensorsFileToCompare.ENCODER_OFFSET_ROLL) { return true; }
            if (ENCODER_OFFSET_PITCH != SensorsFileToCompare.ENCODER_OFFSET_PITCH) { return true; }
            if (ENCODER_OFFSET_YAW != SensorsFileToCompare.ENCODER_OFFSET_YAW) { return true; }
            return false;
        }

        /// <summary>
        /// Zeroes only the three field offsets and leaves the plain ENCODER_OFFSET values
        /// unchanged. Afterwards, IsSensorsDifferent against an object whose field offsets are
        /// still non-zero returns true.
        /// </summary>
        public void ResetEFO()
        {
            ENCODER_FLD_OFFSET_ROLL = 0;
            ENCODER_FLD_OFFSET_PITCH = 0;
            ENCODER_FLD_OFFSET_YAW = 0;
        }

        /// <summary>
        /// Zeroes only the three plain encoder offsets and leaves the field offsets alone. This is
        /// the counterpart of ResetEFO, and the two together clear every value IsSensorsDifferent
        /// looks at.
        /// </summary>
        public void ResetZero()
        {
            ENCODER_OFFSET_ROLL = 0;
            ENCODER_OFFSET_PITCH = 0;
            ENCODER_OFFSET_YAW = 0;
        }

        public enum SerializeModeEnum
        {
            /// <summary>
            /// A profile-style value, one of the two members of this enum.
            /// </summary>
            AsProfile,
            /// <summary>
            /// A device-style value, the other member of this enum.
            /// </summary>
            AsDevice
        }

    }
}
