using System;
using System.ComponentModel;

namespace ControlCameraStabilization.Model.COMConnection
{
    /// <summary>
    /// Values run from 0 to 13 without gaps, and 0 turns encoders off. The Description text is the
    /// label for each type.
    /// </summary>
    public enum ENCODER_TYPE : int
    {
        [Description("disabled")]DISABLED = 0,			// encoders disabled
        [Description("AS5048A (SPI)")]ENC_TYPE_AS5048A = 1,			// magnetic AS5048 SPI encoder chip (with duplicator SDIN+SDOUT)
        [Description("AS5048B (I2C)")]ENC_TYPE_AS5048B = 2,            // magnetic AS5048 I2C encoder chip (angle regs read via I2C_IN)
        [Description("AS5048A,B (PWM)")]ENC_TYPE_AS5048_PWM = 3,            // magnetic AS5048 encoder chip with PWM PPM converter chip
        [Description("AMT203 (SPI)")]ENC_TYPE_AMT203 = 4,			// AMT-203 encoder chip
        [Description("MA3 (10bit PWM)")]ENC_TYPE_MA3_10BIT = 5,            // MikroMagnet MA3-E10 magnetic encoder
        [Description("MA3 (12bit PWM)")]ENC_TYPE_MA3_12BIT = 6,            // MikroMagnet MA3-E12 magnetic encoder
        [Description("Analog")]ENC_TYPE_ANALOG = 7,			// milti-turn encoder with builtin 64x timers (usco, nidec, etc.) + analog adapter
        [Description("SBGC32_I2C_drv#1")]ENC_TYPE_I2C_DRV1 = 8,	   	// magnetic encoders with raw angle output (register mode 1)
        [Description("SBGC32_I2C_drv#2")]ENC_TYPE_I2C_DRV2 = 9,	   	// magnetic encoders with 14-bit angle registers (quasi-I2C mode) (LSB first)
        [Description("SBGC32_I2C_drv#3")]ENC_TYPE_I2C_DRV3 = 10,        // magnetic encoders with high/low bytes angle registers (quasi-I2C mode) (MSB first)
        [Description("SBGC32_I2C_drv#4")]ENC_TYPE_I2C_DRV4 = 11,	   	// magnetic encoders with high/low bytes angle registers (register mode 2) (faster)
        [Description("AS5600 (PWM)")]ENC_TYPE_AS5600_PWM = 12,	   	// magnetic encoder AS5600 (angle output via PWM, 1.953125usec (0.703Deg) ticks, split phase encoding)
        [Description("AS5600 (I2C)")]ENC_TYPE_AS5600_I2C = 13,	   	// magnetic encoder AS5600 (angle output via I2C, using FPGA hardware)
    }

    public enum EULER_ORDER : int
    {
        [Description("PITCH-ROLL-YAW")]PITCH_ROLL_YAW		= 0,
        [Description("ROLL-PITCH-YAW")]ROLL_PITCH_YAW		= 1,
        [Description("PITCH(L)-ROLL-YAW(L)")]LOCAL_ROLL		= 2,
        [Description("ROLL-PITCH(L)-YAW(L)")]ROLL_LOCAL		= 3,
        [Description("YAW-ROLL-PITCH")]YAW_ROLL_PITCH = 4,
        [Description("YAW-PITCH-ROLL")]YAW_PITCH_ROLL = 5
    }

    /// <summary>
    /// Bit flags 0 to 8, combined with |; REMEMBER_LAST_USED_PROFILE | BLINK_PROFILE is 9.
    /// </summary>
    [Flags]
    public enum GENERAL_FLAGS1 : int
    {
        REMEMBER_LAST_USED_PROFILE = 1,		// reload the last used profile at startup
        UPSIDE_DOWN_AUTO           = (1<<1),	// invert the gimbal yaw axis when it is upside down (only affects RC position control)
        SWAP_FRAME_MAIN_IMU        = (1<<2),	// swap main and frame IMUs (factory use only)
        BLINK_PROFILE              = (1<<3),	// blink LED that displays current profile number
        EMERGENCY_STOP             = (1<<4),	// emergency shutdown of motors
        MAGNETOMETER_POS_FRAME     = (1<<5),	// reverse positive direction of Yaw gyro
        FRAME_IMU_FF            = (1<<6),	// use frame IMU's sensors for main IMU's feed forward
        OVERHEAT_STOP_MOTORS	   = (1<<7),	// stop motors on over heat condition (risky, as burned motor may not stop when reset or powered down)
        CENTER_YAW_AT_STARTUP	   = (1<<8),	// center yaw axis at startup
    }

    /// <summary>
    /// Bit 3 (value 8) has no name, so FOLLOW_USE_FRAME_IMU is 16. ADC1 plus ADC3 auto-detection is
    /// 5.
    /// </summary>
    [Flags]
    public enum PROFILE_FLAGS1 : int
    {
        ADC1_AUTO_DETECTION		= 1,			// Frame camera angle axis: enable autodetection by motor position
        ADC2_AUTO_DETECTION		= (1<<1),		// Camera auto level axis: enable autodetection by motor position
        ADC3_AUTO_DETECTION		= (1<<2),		// panTilt axis: enable autodetection by motor position
        FOLLOW_USE_FRAME_IMU		= (1<<4),		// Follow mode uses frame IMU
        BRIEFCASE_AUTO_DETECTION	= (1<<5),		// Briefcase mode: enable auto detection
        UPSIDE_DOWN_AUTO_ROTATE		= (1<<6),		// enable pan rotation when gimbal is upside down
        FOLLOW_LOCK_OFFSET_CORRECTION	= (1<<7),		// Offset pan correction: use it always (not only in the follow mode)
        START_NEUTRAL_POSITION		= (1<<8),		// Raise to neutral position on start
    }

    /// <summary>
    /// Value 2 is unassigned, so these values cannot serve as list indexes.
    /// </summary>
    public enum ORDER_OF_AXES : int
    {
        [Description("PITCH-ROLL-YAW")]PITCH_ROLL_YAW	= 0,
        [Description("YAW-ROLL-PITCH")]YAW_ROLL_PITCH	= 1,
        [Description("ROLL-PITCH-YAW")]ROLL_PITCH_YAW		= 3,  // AXIS_ROLL, AXIS_PITCH, AXIS_YAW
    }

    /// <summary>
    /// The sign gives the direction and the magnitude 1 to 3 gives the axis; -2 is -Y. There is no
    /// 0 member.
    /// </summary>
    [Serializable]
    public enum Axis : int
    {
        [Description("X")]X = 1,
        [Description("Y")]Y = 2,
        [Description("Z")]Z = 3,
        [Description("-X")]_X = -1,
        [Description("-Y")]_Y = -2,
        [Description("-Z")]_Z = -3
    }

    /// <summary>
    /// 0 means auto-detection, 1–4 are DSM2 and 5–8 are DSMX. Each group is ordered 11 ms/10 bit,
    /// 11 ms/11 bit, 22 ms/10 bit, 22 ms/11 bit.
    /// </summary>
    public enum SPEKTRUM_MODE : int
    {
        [Description("AUTO-DETECTION")]AUTO_DETECTION	= 0,
        [Description("DSM2/11ms/10bit")]DSM2_11ms_10bit	= 1,
        [Description("DSM2/11ms/11bit")]DSM2_11ms_11bit	= 2,
        [Description("DSM2/22ms/10bit")]DSM2_22ms_10bit	= 3,
        [Description("DSM2/22ms/11bit")]DSM2_22ms_11bit	= 4,
        [Description("DSMX/11ms/10bit")]DSMX_11ms_10bit	= 5,
        [Description("DSMX/11ms/11bit")]DSMX_11ms_11bit	= 6,
        [Description("DSMX/22ms/10bit")]DSMX_22ms_10bit	= 7,
        [Description("DSMX/22ms/11bit")]DSMX_22ms_11bit	= 8
    }
}
