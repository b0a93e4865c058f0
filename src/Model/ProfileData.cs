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
        private int _ProfileId;
        private string _ProfileName;
        private string _ProfileFileName;
        private string _ProfileDesctription;
        private string _UriImage;
        [NonSerialized]
        private FontWeight _FontCameraImu;
        [NonSerialized]
        private FontWeight _FontFrameImu;
        private Visibility _WriteToDevice;

        #region properties profile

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

        private Axis _AXIS_TOP;
        private Axis _AXIS_RIGHT;

        private Axis _FRAME_AXIS_TOP;
        private Axis _FRAME_AXIS_RIGHT;

        private Axis _GUI_AXIS_TOP;
        private Axis _GUI_AXIS_RIGHT;
        
        private int _CUR_IMU;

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
        private int _RC_Pitch_Min_Angle;
        private int _RC_Pitch_Max_Angle;
        private int? _RC_Pitch_Speed;
        private int? _RC_Pitch_Lpf;
        private decimal _RC_Pitch_Init_Angle;

        private bool? _RC_Yaw_Inverse;
        private bool? _RC_Yaw_Angle_mode;
        private bool? _RC_Yaw_Speed_Mode;
        int _RC_Yaw_Min_Angle;
        int _RC_Yaw_Max_Angle;
        private int? _RC_Yaw_Speed;
        private int? _RC_Yaw_Lpf;
        private decimal _RC_Yaw_Init_Angle;

        private int? _RC_Roll_Trim;
        private int? _RC_Pitch_Trim;
        private int? _RC_Yaw_Trim;
        private int? _RC_Deadband_Sub_Trim;
        private int? _RC_Expo_Curve_Sub_Trim;
        private int _Acc_Limiter;

        private SPEKTRUM_MODE _SPEKTRUM_MODE;
        private ORDER_OF_AXES _ORDER_OF_AXES;
        private EULER_ORDER _EULER_ORDER;

        private ENCODER_TYPE _ENCODER_TYPE_ROLL;
        private ENCODER_TYPE _ENCODER_TYPE_PITCH;
        private ENCODER_TYPE _ENCODER_TYPE_YAW;

        private int _ENCODE_LIMIT_MIN_ROLL;
        private int? _ENCODE_LIMIT_MIN_PITCH;
        private int? _ENCODE_LIMIT_MIN_YAW;
        private int _ENCODE_LIMIT_MAX_ROLL;
        private int? _ENCODE_LIMIT_MAX_PITCH;
        private int? _ENCODE_LIMIT_MAX_YAW;

        private int _FRAME_CAM_ANGLE_MIN_ROLL;
        private int? _FRAME_CAM_ANGLE_MIN_PITCH;
        private int? _FRAME_CAM_ANGLE_MIN_YAW;
        private int _FRAME_CAM_ANGLE_MAX_ROLL;
        private int? _FRAME_CAM_ANGLE_MAX_PITCH;
        private int? _FRAME_CAM_ANGLE_MAX_YAW;

        private bool? _Follow_Disable;
        private bool _Follow_Estimate;
        private bool _Follow_Flight;

        private int _Follow_Roll_Flight;
        private int _Follow_Pitch_Flight;
        private bool? _Follow_Roll_Pitch;
        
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

        private decimal? _Follow_Deadband;
        private int? _Follow_Expo_Curve;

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

        private int? _Roll_PID;
        private int? _Pitch_PID;
        private int? _Yaw_PID;

        private int _Min_RollPID;
        private int _Max_RollPID;
        private int _Min_TiltPID;
        private int _Max_TiltPID;
        private int _Min_PanPID;
        private int _Max_PanPID;

        private bool bIsInitialCalculation;

        private bool _IsEnableFrameImu;
        private bool _BEEPER_MODE_ALARM;

        private int _ENCODER_OFFSET_ROLL;
        private int _ENCODER_OFFSET_PITCH;
        private int _ENCODER_OFFSET_YAW;
        private int _ENCODER_FLD_OFFSET_ROLL;
        private int _ENCODER_FLD_OFFSET_PITCH;
        private int _ENCODER_FLD_OFFSET_YAW;
        #endregion properties profile
        public bool WriteChecksum { get; set; }

        #region IXmlSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads a profile written by WriteXml. Element names are compared in lower case, so case
        /// in the file does not matter. Unknown elements end the current group rather than being
        /// skipped, and any settings that follow them in that group are not read.
        /// </summary>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            // Only a root element named "profile" is read. For any other root the method returns
            // without reading anything, and every property keeps its current value.
            if (reader.MoveToContent() == XmlNodeType.Element && reader.LocalName.ToLower() == "profile")
            {
                // Each nested loop reads until it meets a non-element node, such as an end tag, or
                // an element it does not know. The goto then leaves that level and control returns
                // to the parent loop.
                while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                {
                    switch (reader.LocalName.ToLower())
                    {
                        // The header values are read only to move past them. Product name, version
                        // and checksum are not stored or compared, so a profile from any version
                        // loads the same way.
                        case "header":
                            while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                            {
                                switch (reader.LocalName.ToLower())
                                {
                                    case "productname":
                                        reader.ReadString();
                                        break;
                                    case "version":
                                        reader.ReadString();
                                        break;
                                    case "checksum":
                                        reader.ReadString();
                                        break;
                                    default:
                                        goto exitHeader;
                                }
                            }
                        exitHeader:;
                            break;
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
                                                    // Any text other than "on" turns the motor off.
                                                    // Setting MotorsRoll also sets OUTPUT_ROLL, so
                                                    // loading a profile changes that value as well.
                                                    MotorsRoll = reader.ReadString().ToLower() == "on" ? true : false;
                                                    break;
                                                case "p":
                                                    // int.Parse and decimal.Parse throw on empty or
                                                    // non-numeric text, and nothing here catches them. A
                                                    // bad value stops the load part way, and any
                                                    // settings already read stay applied.
                                                    Roll_P = int.Parse(reader.ReadString());
                                                    break;
                                                case "i":
                                                    // decimal.Parse uses the current culture, as does
                                                    // the ToString call in WriteXml. A file saved under
                                                    // a culture that uses a comma as decimal separator
                                                    // may then fail to load, or load the wrong value,
                                                    // under another culture.
                                                    Roll_I = decimal.Parse(reader.ReadString());
                                                    break;
                                                case "d":
                                                    Roll_D = int.Parse(reader.ReadString());
                                                    break;
                                                case "power":
                                                    // Power is taken from the file only in Config mode.
                                                    // In other modes the text is still read so the
                                                    // reader moves past the element, and the current
                                                    // Power value is kept.
                                                    if (GlobalSettings.CurrentZenviTiaMode == GlobalSettings.ZenviTiaMode.Config)
                                                        Roll_Power = int.Parse(reader.ReadString());
                                                    else
                                                        reader.ReadString();
                                                    break;
                                                default:
                                                    goto exitMotorsRoll;
                                            }
                                        }
                                    exitMotorsRoll:; break;
                                    case "tilt":
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            switch (reader.LocalName.ToLower())
                                            {
                                                case "motor":
                                                    MotorsPitch = reader.ReadString().ToLower() == "on" ? true : false;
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
                                    case "pan":
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            switch (reader.LocalName.ToLower())
                                            {
                                                case "motor":
                                                    MotorsYaw = reader.ReadString().ToLower() == "on" ? true : false;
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
                                        goto exitMotors;
                                }
                            }
                        exitMotors:; break;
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
                                                    // Only "reverse" sets the inverse flag. Any other
                                                    // text, including "Standard" written by WriteXml,
                                                    // clears it.
                                                    RC_Roll_Inverse = reader.ReadString().ToLower() == "reverse" ? true : false;
                                                    break;
                                                case "speed":
                                                    RC_Roll_Speed = int.Parse(reader.ReadString());
                                                    break;
                                                case "mode":
                                                    // Only "angle" selects angle mode. Any other text,
                                                    // such as "Speed", sets RC_Roll_Angle_mode to false.
                                                    // RC_Roll_Speed_Mode is not touched here.
                                                    RC_Roll_Angle_mode = reader.ReadString().ToLower() == "angle" ? true : false;
                                                    break;
                                                case "angle":
                                                    // Min and max angles are read and then discarded.
                                                    // RC_*_Min_Angle and RC_*_Max_Angle are never set
                                                    // from the file.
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
                                    case "tilt":
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            switch (reader.LocalName.ToLower())
                                            {
                                                case "direction":
                                                    RC_Pitch_Inverse = reader.ReadString().ToLower() == "reverse" ? true : false;
                                                    break;
                                                case "speed":
                                                    RC_Pitch_Speed = int.Parse(reader.ReadString());
                                                    break;
                                                case "mode":
                                                    RC_Pitch_Angle_mode = reader.ReadString().ToLower() == "angle" ? true : false;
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
                                    case "pan":
                                        while (reader.Read() && reader.MoveToContent() == XmlNodeType.Element)
                                        {
                                            switch (reader.LocalName.ToLower())
                                            {
                                                case "direction":
                                                    RC_Yaw_Inverse = reader.ReadString().ToLower() == "reverse" ? true : false;
                                                    break;
                                                case "speed":
                                                    RC_Yaw_Speed = int.Parse(reader.ReadString());
                                                    break;
                                                case "mode":
                                                    RC_Yaw_Angle_mode = reader.ReadString().ToLower() == "angle" ? true : false;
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
                                    // The Delay group fills the LPF fields for tilt and pan only.
                                    // Roll has no entry here, and WriteXml writes no roll entry
                                    // either.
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
                                        // Deadbands and Ramp are plain values directly under
                                        // Joystick, not groups, so ReadString reads the text in
                                        // place.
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
                                                    // In the Follow group, the "Tilt" section maps to
                                                    // Follow_Roll_Pitch. The element names and the
                                                    // property names do not follow the same axis naming.
                                                    Follow_Roll_Pitch = reader.ReadString().ToLower() == "on" ? true : false;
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
                                                    Follow_Yaw = reader.ReadString().ToLower() == "on" ? true : false;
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
                                        Follow_Deadband = decimal.Parse(reader.ReadString());
                                        break;
                                    case "ramp":
                                        Follow_Expo_Curve = int.Parse(reader.ReadString());
                                        break;
                                    // Follow/Roll/Tilt holds the roll mix start and range, which
                                    // are saved as "Start" and "Transition".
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
        /// Reads one assembly-level attribute from this assembly. If the attribute is missing, att
        /// is null and the value selector gets null, so the selector must handle that case.
        /// </summary>
        protected static string GetExecutingAssemblyAttribute<T>(Func<T, string> value) where T : Attribute
        {
            T att = (T)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(T));
            return value(att);
        }
        /// <summary>
        /// The element order here must match the cases in ReadXml. The reader stops a group at the
        /// first name it does not know. Nullable values with no value are written as empty text,
        /// and ReadXml cannot parse that back.
        /// </summary>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // The header is optional, and ReadXml reads it without checking it. The checksum is
            // always written as an empty string.
            if (WriteChecksum)
            {
                writer.WriteStartElement("Header");
                writer.WriteElementString("ProductName", GetExecutingAssemblyAttribute<AssemblyTitleAttribute>(a => a.Title));
                writer.WriteElementString("Version", Assembly.GetExecutingAssembly().GetName().Version.ToString());
                writer.WriteElementString("Checksum", "");
                writer.WriteEndElement();
            }
            writer.WriteStartElement("Motors");
            writer.WriteStartElement("Roll");
            // .Value throws InvalidOperationException when the field is null. All the bool? fields
            // written below (motor, direction, mode, follow) must be set before saving.
            writer.WriteElementString("Motor", _MotorsRoll.Value ? "On" : "Off");
            writer.WriteElementString("P", _Roll_P.ToString());
            writer.WriteElementString("I", _Roll_I.ToString());
            writer.WriteElementString("D", _Roll_D.ToString());
            // Power is written only in Config mode. A profile saved in another mode has no Power
            // element, so loading it never changes Power.
            if (GlobalSettings.CurrentZenviTiaMode == GlobalSettings.ZenviTiaMode.Config)
                writer.WriteElementString("Power", _Roll_Power.ToString());
            writer.WriteEndElement();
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
            writer.WriteEndElement();

            // Joystick angle limits are not written. ReadXml would read and discard them anyway.
            writer.WriteStartElement("Joystick");
            writer.WriteStartElement("Roll");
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
            writer.WriteStartElement("Delay");
            writer.WriteElementString("Tilt", _RC_Pitch_Lpf.ToString());
            writer.WriteElementString("Pan", _RC_Yaw_Lpf.ToString());
            writer.WriteEndElement();
            writer.WriteElementString("Deadbands", _RC_Deadband_Sub_Trim.ToString());
            writer.WriteElementString("Ramp", _RC_Expo_Curve_Sub_Trim.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("Follow");
            writer.WriteStartElement("Tilt");
            writer.WriteElementString("Follow", _Follow_Roll_Pitch.Value ? "On" : "Off");
            writer.WriteElementString("Speed", _Follow_Pitch_Speed.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("Pan");
            writer.WriteElementString("Follow", _Follow_Yaw.Value ? "On" : "Off");
            writer.WriteElementString("Speed", _Follow_Yaw_Speed.ToString());
            writer.WriteEndElement();
            writer.WriteElementString("Deadbands", _Follow_Deadband.ToString());
            writer.WriteElementString("Ramp", _Follow_Expo_Curve.ToString());
            writer.WriteStartElement("Roll");
            writer.WriteStartElement("Tilt");
            writer.WriteElementString("Start", _FOLLOW_ROLL_MIX_START.ToString());
            writer.WriteElementString("Transition", _FOLLOW_ROLL_MIX_RANGE.ToString());
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        #endregion IXmlSerializable Members

        #region property binding

        /// <summary>
        /// A fixed block of 95 ints. Its use is not shown in this class, but the length is part of
        /// the public field, so code that depends on that size must agree with it.
        /// </summary>
        public int[] RESERVED = new int[95];

        public ProfileData()
        {
            // The constructor goes through the property setters. Each sets its backing field and
            // raises a change notification while the object is still being built.
            UriImage = "/ZenviTia Control;component/Image/Plus.png";
            FontCameraImu = FontFrameImu = FontWeights.Normal;
            int defaultValue = 1;
            // All six axis settings start at the Axis value whose numeric value is 1.
            FRAME_AXIS_RIGHT = AXIS_RIGHT = GUI_AXIS_RIGHT = FRAME_AXIS_TOP = AXIS_TOP = GUI_AXIS_TOP = (Axis)defaultValue;
            // An Id of -1 marks a profile that has not been given an Id yet.
            ProfileId = -1;
            WriteToDevice = Visibility.Hidden;
            // The PID extrema are computed at construction, before any profile values are loaded.
            CalculateExtremaValue_PID();
            IsEnableFrameImu = false;
        }
        /// <summary>
        /// Calls the default constructor first so the defaults are in place. A null file name or
        /// description is ignored by the setters and leaves the fields null.
        /// </summary>
        public ProfileData(string profileFileName, string profileDesctription)
            : this()
        {
            ProfileFileName = profileFileName;
            ProfileDesctription = profileDesctription;
        }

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
        public string ProfileName
        {
            get { return _ProfileName; }
            set
            {
                // A null assignment is ignored. The old name stays, and no notification is raised.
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
                // A null assignment is ignored, the same as for ProfileName.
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
                // A null assignment is ignored, the same as for ProfileName.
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
                // A null assignment is ignored, so the image path set in the constructor stays
                // unless another non-null path replaces it.
                if (value != null)
                {
                    if (_UriImage == value)
                        return;

                    _UriImage = value;
                    NotifyPropertyChanged<string>(() => UriImage);
                }
            }
        }
                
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

        
        public bool? MotorsRoll
        {
            get { return _MotorsRoll; }
            set
            {
                // OUTPUT_ROLL is updated before the equality check, so it is set even when
                // MotorsRoll does not change. The value is 1 for on and 0 for off. Assigning null
                // leaves OUTPUT_ROLL as it is but still stores null.
                if (value != null)
                {
                    if (value.Value) OUTPUT_ROLL = 1;
                    else OUTPUT_ROLL = 0;
                }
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
                // OUTPUT_PITCH becomes 2 for on and 0 for off. It is updated before the equality
                // check, so it changes even when MotorsPitch does not. Null leaves it as it is.
                if (value != null)
                {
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
                // OUTPUT_YAW becomes 3 for on and 0 for off. It is updated before the equality
                // check, so it changes even when MotorsYaw does not. Null leaves it as it is.
                if (value != null)
                {
                    if (value.Value) OUTPUT_YAW = 3;
                    else OUTPUT_YAW = 0;
                }
                if (_MotorsYaw == value)
                    return;

                _MotorsYaw = value;
                NotifyPropertyChanged<bool?>(() => MotorsYaw);
            }
        }

        #endregion properties profile

        #endregion property binding
    }
}
