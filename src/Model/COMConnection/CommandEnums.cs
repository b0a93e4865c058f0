using System;
using System.ComponentModel;

namespace ControlCameraStabilization.Model.COMConnection
{
    /// <summary>
    /// Command identifiers are single bytes, per the uint8_t notes, so values must stay within
    /// 0–255.
    /// </summary>
    public enum EnumCommand : int
    {
        CMD_NON             =0, //(const uint8_t) -- empty
        //PC to FM
        CMD_BOARD_INFO = 86, //(const uint8_t)
        CMD_BOARD_INFO_3      =20, // (const uint8_t)

        //Read Profile Names
        CMD_READ_PROFILE_NAMES = 28, //(const uint8_t)

        CMD_READ_PARAMS   =82,    //(const uint8_t), //  (const uint8_t)
        CMD_READ_PARAMS_EXT  =33, //(const uint8_t)
        CMD_WRITE_PARAMS_EXT  =34, //(const uint8_t)

        CMD_READ_PARAMS_3   =21,   //(const uint8_t)

        //to S3d
        MD_CALIB_INFO       = 49,    //(const uint8_t)

        CMD_READ_PARAMS_EXT2  =62,  //(const uint8_t)
        CMD_WRITE_PARAMS_EXT2  =63, //(const uint8_t)

        CMD_ENCODERS_CALIB_OFFSET_4    =26, //(const uint8_t)
        CMD_ENCODERS_CALIB_FLD_OFFSET_4 =27, //(const uint8_t)

        CMD_WRITE_PARAMS    =87, //(const uint8_t)
        /// <summary>
        /// Shares the value 34 with CMD_WRITE_PARAMS_EXT. The two names denote one value, so
        /// converting 34 back to a name cannot tell them apart.
        /// </summary>
        CMD_WRITE_FILTERS   =34, //(const uint8_t)

        CMD_WRITE_PARAMS_3  =22,   //(const uint8_t)

        //FM to PC    
        CMD_CONFIRM         =67,    //(const uint8_t)
        CMD_ERROR           =255, //0xff  //(const uint8_t)

        CMD_RESET           =114, //(const uint8_t)

        CMD_CALIB_ACC       =65, //(const uint8_t)
        CMD_CALIB_GYRO      =103, //(const uint8_t)

        CMD_MOTORS_ON_OFF   =77, //(const uint8_t), 1 on, 0 off

        CMD_REALTIME_DATA_3    =23, //(const uint8_t)

        CMD_SELECT_IMU_3    =24, //(const uint8_t)

        CMD_REALTIME_DATA_4 =25, //(const uint8_t)

        CMD_GET_ANGLES_EXT  =61, //(const uint8_t)

        CMD_DATA_STREAM_INTERVAL =85, //(const uint8_t)

        CMD_REALTIME_DATA_CUSTOM =88, //(const uint8_t)


        CMD_COGGING_CALIB_INFO =92, //(const uint8_t)
        CMD_CALIB_COGGING   =93, //(const uint8_t)

        CMD_DEBUG_VARS_INFO_3  =253, //(const uint8_t)
        CMD_DEBUG_VARS_3       =254, //(const uint8_t)
    }

    public enum STATUS_CODE : int
    {
        [Description("The operation was a success")]
        CMD_STATUS_SUCCESS = 0,

        [Description("Invalid length")]
        CMD_STATUS_INVALID_LENGTH = 1,

        [Description("Invalid parameter")]
        CMD_STATUS_INVALID_PARAMETER = 2,

        [Description("Device is busy")]
        CMD_STATUS_BUSY = 3,

        [Description("BIG Error, please contact to the administrator")]
        CMD_STATUS_GENERAL_ERROR = 127
    }

    /// <summary>
    /// Bit flags, so several errors can be reported together; 0x21 is ERR_NO_SENSOR plus
    /// ERR_SERIAL. Bit 0x10 has no name here.
    /// </summary>
    [Flags]
    public enum ErrorCode : int
    {
        ERR_NO_SENSOR	 = 0x01,
        ERR_CALIB_ACC	= 0x02,
        ERR_SET_POWER	= 0x04,
        ERR_CALIB_POLES	= 0x08,
        ERR_SERIAL	= 0x20
    }

    /// <summary>
    /// No member is 0, so default(USB_MODE) has no name. The same holds for DEVICE_TYPE and
    /// EEPROM_MODE.
    /// </summary>
    public enum USB_MODE : int
    {
        USB_MODE_STM32 = 1,
        USB_MODE_ATMEGA2560 = 2,
    }

    /// <summary>
    /// Severity levels step by 0x10, each with a low nibble of 1, from Debug 0x01 to Fatal 0x41.
    /// </summary>
    public enum MAXIMA_ID_DEBUD : int
    {
        Debug = 0x01,
        Information = 0x11,
        Warning = 0x21,
        Error = 0x31,
        Fatal = 0x41,
    }

    /// <summary>
    /// Each acknowledgement id is its request id plus 0x40; READ_EEPROM 0x23 is answered by 0x63.
    /// Request ids must stay below 0x40 to keep the two ranges apart. CMD_ID_NOT_DEBUG (0x81) has
    /// no matching request.
    /// </summary>
    public enum MAXIMA_CMD : int
    {
        CMD_ID_REQ_GET_DEVICE_INFO = 0x01,
        CMD_ID_REQ_SET_USB_MODE = 0x10,
        CMD_ID_REQ_SET_PRODUCTION_DATA = 0x20,
        CMD_ID_REQ_GET_PRODUCTION_DATA = 0x21,
        CMD_ID_REQ_SET_EEPROM_MODE = 0x22,
        CMD_ID_REQ_READ_EEPROM = 0x23,
        CMD_ID_REQ_WRITE_EEPROM = 0x24,
        CMD_ID_REQ_START_UPDATE = 0x31,
        CMD_ID_REQ_BACKUP_EEPROM = 0x25,
        CMD_ID_REQ_RESTORE_EEPROM = 0x26,
        CMD_ID_REQ_SET_PRODUCTION_DATA_2 = 0x27,
        CMD_ID_REQ_GET_PRODUCTION_DATA_2 = 0x28,

        CMD_ID_ACK_GET_DEVICE_INFO = CMD_ID_REQ_GET_DEVICE_INFO + 0x40,
        CMD_ID_ACK_SET_USB_MODE = CMD_ID_REQ_SET_USB_MODE + 0x40,
        CMD_ID_ACK_SET_PRODUCTION_DATA = CMD_ID_REQ_SET_PRODUCTION_DATA + 0x40,
        CMD_ID_ACK_GET_PRODUCTION_DATA = CMD_ID_REQ_GET_PRODUCTION_DATA + 0x40,
        CMD_ID_ACK_SET_EEPROM_MODE = CMD_ID_REQ_SET_EEPROM_MODE + 0x40,
        CMD_ID_ACK_READ_EEPROM = CMD_ID_REQ_READ_EEPROM + 0x40,
        CMD_ID_ACK_WRITE_EEPROM = CMD_ID_REQ_WRITE_EEPROM + 0x40,
        CMD_ID_ACK_START_UPDATE = CMD_ID_REQ_START_UPDATE + 0x40,
        CMD_ID_NOT_DEBUG = 0x81,
        CMD_ID_ACK_BACKUP_EEPROM = CMD_ID_REQ_BACKUP_EEPROM + 0x40,
        CMD_ID_ACK_RESTORE_EEPROM = CMD_ID_REQ_RESTORE_EEPROM + 0x40,
        CMD_ID_ACK_SET_PRODUCTION_DATA_2 = CMD_ID_REQ_SET_PRODUCTION_DATA_2 + 0x40,
        CMD_ID_ACK_GET_PRODUCTION_DATA_2 = CMD_ID_REQ_GET_PRODUCTION_DATA_2 + 0x40,
    };

    public enum DEVICE_TYPE : int
    {
        MAXIMA_MX30 = 1,
        TRINITY = 2,
        TRINITY_LIVE = 3,
    }

    public enum EEPROM_MODE : int
    {
        EEPROM_MODE_LOCK = 1,
        EEPROM_MODE_UNLOCK = 2,
    }

    /// <summary>
    /// The EEPROM file types reuse the EEPROM chip values (0, 4, 5), so casting between EEPROM and
    /// FILE_TYPES keeps the chip. The firmware types sit at 0x81 and 0x82, clear of them.
    /// </summary>
    public enum FILE_TYPES : int
    {
        FILE_TYPE_FIRMWARE_STM32 = 0x81,
        FILE_TYPE_FIRMWARE_ATMEGA = 0x82,

        FILE_TYPE_EEPROM_STM32_U7 = (int)EEPROM.EEPROM_STM32_U7,
        FILE_TYPE_EEPROM_ATMEGA_U10 = (int)EEPROM.EEPROM_ATMEGA_U10,
        FILE_TYPE_EEPROM_ATMEGA_U27 = (int)EEPROM.EEPROM_ATMEGA_U27,
    }

    public enum EEPROM : int
    {
        EEPROM_STM32_U7 = 0,
        EEPROM_ATMEGA_U10 = 4,
        EEPROM_ATMEGA_U27 = 5,
    }

    /// <summary>
    /// Byte counts: 0x8000 is 32768 bytes per chip. All three names share one value, so a value
    /// cannot be mapped back to a chip, and casting from EEPROM does not give the size.
    /// </summary>
    public enum EEPROM_ALL_BYTES : int
    {
        EEPROM_STM32_U7 = 0x8000, // LIVE
        EEPROM_ATMEGA_U10 = 0x8000,
        EEPROM_ATMEGA_U27 = 0x8000,
    }

    /// <summary>
    /// Values equal the Win32 ShowWindow SW_ constants. SW_NORMAL and SW_MAXIMIZE are aliases of
    /// SW_SHOWNORMAL and SW_SHOWMAXIMIZED.
    /// </summary>
    public enum ShowWindowCommands : int
    {
        /// <summary>
        /// Hides the window and activates another window.
        /// </summary>
        SW_HIDE = 0,
        /// <summary>
        /// Activates and displays a window. If the window is minimized or 
        /// maximized, the system restores it to its original size and position.
        /// An application should specify this flag when displaying the window 
        /// for the first time.
        /// </summary>
        SW_SHOWNORMAL = 1,
        /// <summary>
        /// Same as <see cref="SW_SHOWNORMAL"/>.
        /// </summary>
        SW_NORMAL = 1,
        /// <summary>
        /// Activates the window and displays it as a minimized window.
        /// </summary>
        SW_SHOWMINIMIZED = 2,
        /// <summary>
        /// Activates the window and displays it as a maximized window.
        /// </summary>
        SW_SHOWMAXIMIZED = 3,
        /// <summary>
        /// Maximizes the specified window.
        /// </summary>
        SW_MAXIMIZE = 3,
        /// <summary>
        /// Displays a window in its most recent size and position. This value 
        /// is similar to <see cref="SW_SHOWNORMAL"/>, except the window is not
        /// actived.
        /// </summary>
        SW_SHOWNOACTIVATE = 4,
        /// <summary>
        /// Activates the window and displays it in its current size and 
        /// position. 
        /// </summary>
        SW_SHOW = 5,
        /// <summary>
        /// Minimizes the specified window and activates the next top-level 
        /// window in the Z order.
        /// </summary>
        SW_MINIMIZE = 6,
        /// <summary>
        /// Displays the window as a minimized window. This value is similar to
        /// <see cref="SW_SHOWMINIMIZED"/>, except the window is not activated.
        /// </summary>
        SW_SHOWMINNOACTIVE = 7,
        /// <summary>
        /// Displays the window in its current size and position. This value is 
        /// similar to <see cref="SW_SHOW"/>, except the window is not 
        /// activated.
        /// </summary>
        SW_SHOWNA = 8,
        /// <summary>
        /// Activates and displays the window. If the window is minimized or 
        /// maximized, the system restores it to its original size and position.
        /// An application should specify this flag when restoring a minimized window.
        /// </summary>
        SW_RESTORE = 9,
        /// <summary>
        /// Sets the show state based on the SW_* value specified in the 
        /// STARTUPINFO structure passed to the CreateProcess function by the 
        /// program that started the application.
        /// </summary>
        SW_SHOWDEFAULT = 10
    }

    public enum CHECK_VERSION : int
    {
        CLOSE_OLD = 0,
        HIDE = 1,
        ALL = 2,
        CLOSE_NEW = 3
    }
}
