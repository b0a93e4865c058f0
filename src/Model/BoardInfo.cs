/*
 * Holds the identity and version data reported by a connected board and turns it into decisions.
 * Most string properties raise change notifications and ignore null. FRW_EXTRA_ID is reformatted
 * into a "V 0x.yy" string. The Check methods compare the numeric versions against the
 * GlobalSettings limits to choose a CHECK_VERSION outcome, and ControlVersion picks which
 * production-data reply id applies. FIRMWARE_VER_NUMBER and FRW_EXTRA_ID_NUMBER are set apart from
 * their strings and raise no notification.
 */
using System.Windows;
using ControlCameraStabilization.Model;
using ControlCameraStabilization.Model.COMConnection;
using System.Text.RegularExpressions;
using System.Globalization;

namespace ControlCameraStabilization.Model
{
    public class BoardInfo : BaseClass
    {
        #region --Private Properties
        private string _BOARD_VER;
        private string _FIRMWARE_VER;
        private int _MCU_ID;
        private string _HARDWARE_VER;
        private string _SERIAL_NUMBER;
        private string _PRODUTION_DATE;
        private string _FRW_EXTRA_ID;
        private string _HardwareType= null;
        private COMConnection.DEVICE_TYPE _DeviceType;
        
        #endregion
        #region -- Constructor
        public BoardInfo()
        {
            OLD_FIRMWARE = false;
        }
        #endregion
        #region --Public properties
        /// <summary>
        /// Set to true only by ConvertToVersion when the extra id is "0"; any other extra id resets
        /// it to false.
        /// </summary>
        public bool OLD_FIRMWARE { get; set; }

        public string BOARD_VER
        {
            get { return _BOARD_VER; }
            set
            {
                // A null assignment is ignored, so the field keeps its last non-null value; the
                // other string setters follow the same rule.
                if (value != null)
                {
                    _BOARD_VER = value;
                    NotifyPropertyChanged(() => BOARD_VER);
                }
            }
        }

        public string FIRMWARE_VER
        {
            get { return _FIRMWARE_VER; }
            set
            {
                if (value != null)
                {
                    _FIRMWARE_VER = value;
                    NotifyPropertyChanged(() => FIRMWARE_VER);
                }
            }
        }

        public decimal FIRMWARE_VER_NUMBER { get; set; }

        public ushort USB_STATUS { get; set; }

        public int MCU_ID
        {
            get { return _MCU_ID; }
            set
            {
                _MCU_ID = value;
                NotifyPropertyChanged(() => MCU_ID);
            }
        }   

        public string HARDWARE_VER
        {
            get { return _HARDWARE_VER; }
            set
            {
                if (value != null)
                {
                    _HARDWARE_VER = value;
                    NotifyPropertyChanged(() => HARDWARE_VER);
                }
            }
        }   

        public string SERIAL_NUMBER
        {
            get { return _SERIAL_NUMBER; }
            set
            {
                if (value != null)
                {
                    _SERIAL_NUMBER = value;
                    NotifyPropertyChanged(() => SERIAL_NUMBER);
                }
            }
        }   

        public string PRODUTION_DATE
        {
            get { return _PRODUTION_DATE; }
            set
            {
                if (value != null)
                {
                    _PRODUTION_DATE = value;
                    NotifyPropertyChanged(() => PRODUTION_DATE);
                }
            }
        }   

        public string FRW_EXTRA_ID
        {
            get { return _FRW_EXTRA_ID; }
            set
            {
                if (value != null)
                {
                    // Stores the formatted form, not the raw value, and as a side effect updates
                    // OLD_FIRMWARE.
                    _FRW_EXTRA_ID = ConvertToVersion(value);
                    NotifyPropertyChanged(() => FRW_EXTRA_ID);
                }
            }
        }

        public decimal FRW_EXTRA_ID_NUMBER { get; set; }

        public string HardwareType
        {
            get { return _HardwareType; }
            set
            {
                if (value != null)
                {
                    _HardwareType = value;
                    NotifyPropertyChanged(() => HardwareType);
                }
            }
        }

        public DEVICE_TYPE DeviceType
        {
            get { return _DeviceType; }
            set
            {
                _DeviceType = value;
                NotifyPropertyChanged(() => DeviceType);
            }
        }
        

        #endregion
        #region -- Methods
        /// <summary>
        /// Takes the first digit, then a pair from each odd index, and joins them with dots. For
        /// example, "215" gives "V 02." at index 0, then "15." from index 1, and index 2 is
        /// skipped. Trimming the trailing dot leaves "V 02.15".
        /// </summary>
        string ConvertToVersion(string version) 
        {
            OLD_FIRMWARE = false;
            if (version == "0")
            {
                OLD_FIRMWARE = true;
                return "V 02.00";
            }
            string result = "V 0";

            for(int index = 0; index < version.Length; index++)
            {
                if(index == 0)
                {
                    result+= string.Format("{0}.", version.Substring(index,1));
                }
                else if (IsOdd(index))
                {
                    result += string.Format("{0}.", version.Substring(index, 2));
                }
            }
           
             result = result.Substring(0, result.Length - 1);

             return result;
        }

        /// <summary>
        /// A null FIRMWARE_VER means no firmware is known yet, so the older reply id is used. At
        /// 215 and above the _2 variant is used.
        /// </summary>
        public MAXIMA_CMD ControlVersion()
        {
            if ( FIRMWARE_VER == null)
                return MAXIMA_CMD.CMD_ID_ACK_GET_PRODUCTION_DATA;

            if (FIRMWARE_VER_NUMBER >= 215)
                return MAXIMA_CMD.CMD_ID_ACK_GET_PRODUCTION_DATA_2;
            else
                return MAXIMA_CMD.CMD_ID_ACK_GET_PRODUCTION_DATA;

        }

        public CHECK_VERSION CheckCoreVersion()
        {
            // Only the numeric value is compared, and both limits are inclusive. A value equal to
            // the oldest or newest allowed version returns ALL.
            if(FRW_EXTRA_ID_NUMBER < GlobalSettings.OldestAllowedCoreFirmwareVersion)
                return CHECK_VERSION.CLOSE_OLD;

            if (FRW_EXTRA_ID_NUMBER > GlobalSettings.NewestAllowedCoreFirmwareVersion)
                return CHECK_VERSION.CLOSE_NEW;


            return CHECK_VERSION.ALL;
        }

        public CHECK_VERSION CheckHardwareVersion()
        {
            if (HARDWARE_VER == null)
                return CHECK_VERSION.CLOSE_OLD;

            // Strips everything except digits and dots, then swaps the dot for the current
            // culture's separator so double.Parse reads it. For example, "HW 2.1" becomes 2.1. A
            // value with no digits becomes an empty string, which double.Parse rejects with a
            // FormatException.
            double number = double.Parse(Regex.Replace(HARDWARE_VER, @"[^0-9.]", string.Empty).Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));

            // Below 2 gives CLOSE_OLD, from 2 up to but not including 3 gives HIDE, and 3 and
            // above gives ALL.
            if(number <2)
                 return CHECK_VERSION.CLOSE_OLD;
            else if (number >= 2 && number < 3)
                return CHECK_VERSION.HIDE;
            else if (number >= 3)
                return CHECK_VERSION.ALL;
            else
                return CHECK_VERSION.CLOSE_OLD;
        }

        public CHECK_VERSION CheckHardwareTypeVersion()
        {
            // HardwareType is only checked for presence. Once it is set, the result depends solely
            // on DeviceType, and every type other than MAXIMA_MX30 gets HIDE.
            if (HardwareType == null)
                return CHECK_VERSION.CLOSE_OLD;

            if (DeviceType != DEVICE_TYPE.MAXIMA_MX30)
                return CHECK_VERSION.HIDE;

            return CHECK_VERSION.ALL;
        }

        public CHECK_VERSION CheckControlVersion() 
        {
            if (FIRMWARE_VER == null)
                return CHECK_VERSION.CLOSE_OLD;

            // Out-of-range values are handled first. In range, the split is at 211/212: 211 gives
            // HIDE and 212 gives ALL. A fractional value such as 211.5 matches neither branch and
            // falls through to CLOSE_OLD.
            if (FIRMWARE_VER_NUMBER < GlobalSettings.OldestAllowedControlFirmwareVersion)
                return CHECK_VERSION.CLOSE_OLD;
            if (FIRMWARE_VER_NUMBER > GlobalSettings.NewestAllowedControlFirmwareVersion)
                return CHECK_VERSION.CLOSE_NEW;

            if (FIRMWARE_VER_NUMBER >= GlobalSettings.OldestAllowedControlFirmwareVersion && FIRMWARE_VER_NUMBER <= 211)
                return CHECK_VERSION.HIDE;
            else if (FIRMWARE_VER_NUMBER>=212)
                return CHECK_VERSION.ALL;
            else
                return CHECK_VERSION.CLOSE_OLD;

        }

        private bool IsOdd( int value )
        {
            return value % 2 != 0;
        }

 
        #endregion

    }


}
