// Stands in for the gimbal controller board, which we don't have: its core board and its
// management controller answer the program's frames on a pseudo-terminal, from the board's own
// state (EEPROM images, versions, motors, battery, angles, encoders, calibrations, firmware).
// The wire is the one DataService's header comment describes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace Stubs.Board
{
    public sealed class Board : IDisposable
    {
        #region Wire
        const byte CORE_START = 0x3E, MAXIMA_START = 0x24;

        const byte CMD_BOARD_INFO = 86, CMD_READ_PROFILE_NAMES = 28, CMD_CONFIRM = 67, CMD_ERROR = 255,
            CMD_READ_PARAMS = 82, CMD_WRITE_PARAMS = 87, CMD_READ_PARAMS_EXT = 33, CMD_WRITE_PARAMS_EXT = 34,
            CMD_READ_PARAMS_EXT2 = 62, CMD_WRITE_PARAMS_EXT2 = 63, CMD_READ_PARAMS_3 = 21, CMD_WRITE_PARAMS_3 = 22,
            CMD_CALIB_ACC = 65, CMD_CALIB_GYRO = 103, CMD_SELECT_IMU_3 = 24, CMD_REALTIME_DATA_3 = 23,
            CMD_GET_ANGLES_EXT = 61, CMD_DEBUG_VARS_3 = 254, CMD_ENCODERS_CALIB_OFFSET_4 = 26,
            CMD_ENCODERS_CALIB_FLD_OFFSET_4 = 27, MD_CALIB_INFO = 49, CMD_CALIB_COGGING = 93, CMD_MOTORS_ON_OFF = 77;

        const byte GET_DEVICE_INFO = 0x01, SET_USB_MODE = 0x10, GET_PRODUCTION_DATA = 0x21, GET_PRODUCTION_DATA_2 = 0x28,
            SET_EEPROM_MODE = 0x22, READ_EEPROM = 0x23, WRITE_EEPROM = 0x24, BACKUP_EEPROM = 0x25,
            RESTORE_EEPROM = 0x26, START_UPDATE = 0x31, ACK = 0x40;

        const byte SUCCESS = 0, INVALID_LENGTH = 1, INVALID_PARAMETER = 2, BUSY = 3;
        #endregion

        #region U7 layout
        const int EEPROM_SIZE = 0x8000, CURRENT_PROFILE = 0x0000, NAMES = 0x0010, NAME_SIZE = 16;
        const int PROFILES = 0x0100, PROFILE_SIZE = 0x0400, ENCODER_OFFSETS = 0x0200;

        /// <summary>
        /// Each parameter block, by its read and write commands: its place inside a profile's
        /// 0x400 bytes and its length (profile, filters, sensors, device). The sensor block starts
        /// with the zero and the field encoder offsets (i16 roll, pitch, yaw each).
        /// </summary>
        static readonly Dictionary<byte, int[]> Blocks = new Dictionary<byte, int[]>
        {
            { CMD_READ_PARAMS, new[] { 0x000, 198 } }, { CMD_WRITE_PARAMS, new[] { 0x000, 198 } },
            { CMD_READ_PARAMS_EXT, new[] { 0x100, 169 } }, { CMD_WRITE_PARAMS_EXT, new[] { 0x100, 169 } },
            { CMD_READ_PARAMS_EXT2, new[] { 0x200, 116 } }, { CMD_WRITE_PARAMS_EXT2, new[] { 0x200, 116 } },
            { CMD_READ_PARAMS_3, new[] { 0x300, 89 } }, { CMD_WRITE_PARAMS_3, new[] { 0x300, 89 } },
        };
        #endregion

        #region State
        readonly byte[] _u7 = new byte[EEPROM_SIZE];
        readonly byte[] _u27 = new byte[EEPROM_SIZE];
        readonly DateTime _started = DateTime.UtcNow;
        const byte DEVICE_TYPE = 1, BOARD_VER = 30, HARDWARE_VER = 30, USB_MODE_STM32 = 1, USB_MODE_ATMEGA = 2;
        const uint MCU_ID = 0x20374B31;
        const string SERIAL = "MX30-0001234";
        uint _coreVersion = 20068;
        ushort _controlVersion = 216;
        byte _usbMode = USB_MODE_STM32;
        bool _eepromUnlocked;
        bool _motorsOn;
        int _imu = 1;
        int _tiltRange, _panRange;
        byte _calibration;
        DateTime _calibrationDone;
        short[] _calibrationOffsets = new short[3];
        MemoryStream _update = new MemoryStream();

        readonly Pty _pty;
        readonly Thread _thread;
        volatile bool _running = true;
        readonly List<byte> _input = new List<byte>();
        #endregion

        public Board()
        {
            for (int p = 0; p < 5; p++)
                Encoding.ASCII.GetBytes("Profile " + (p + 1)).CopyTo(_u7, NAMES + p * NAME_SIZE);
            _u7.CopyTo(_u27, 0);
            _pty = new Pty();
            _thread = new Thread(Run) { IsBackground = true };
            _thread.Start();
        }

        /// <summary>
        /// The path of the pseudo-terminal to open as the board's serial port.
        /// </summary>
        public string Path { get { return _pty.Path; } }

        /// <summary>
        /// A silent board reads its line but answers nothing, like one that has hung or lost power.
        /// </summary>
        public bool Silent { get; set; }

        public void Dispose()
        {
            _running = false;
            _thread.Join();
            _pty.Dispose();
        }

        #region Frames
        void Run()
        {
            while (_running)
            {
                _input.AddRange(_pty.Read(50));
                // A frame: start, id, length, (id + length) mod 256, payload, sum of the payload.
                while (_input.Count > 0)
                {
                    if (_input[0] != CORE_START && _input[0] != MAXIMA_START || _input.Count >= 4 && (byte)(_input[1] + _input[2]) != _input[3])
                    {
                        _input.RemoveAt(0);
                        continue;
                    }
                    if (_input.Count < 5 || _input.Count < 5 + _input[2])
                        break;
                    byte[] payload = _input.GetRange(4, _input[2]).ToArray();
                    bool valid = Sum(payload) == _input[4 + payload.Length];
                    byte start = _input[0], id = _input[1];
                    _input.RemoveRange(0, 5 + payload.Length);
                    if (valid && !Silent)
                        Reply(start, start == CORE_START ? Core(id, payload) : Maxima(id, payload));
                }
            }
        }

        void Reply(byte start, byte[] frame)
        {
            if (frame == null)
                return;
            byte[] data = new byte[frame.Length + 4];
            data[0] = start;
            data[1] = frame[0];
            data[2] = (byte)(frame.Length - 1);
            data[3] = (byte)(data[1] + data[2]);
            Array.Copy(frame, 1, data, 4, frame.Length - 1);
            data[data.Length - 1] = Sum(frame.AsSpan(1).ToArray());
            _pty.Write(data);
        }

        static byte Sum(byte[] bytes)
        {
            int sum = 0;
            foreach (byte b in bytes)
                sum += b;
            return (byte)sum;
        }

        /// <summary>
        /// A reply as its id followed by its payload, built from numbers (written little-endian
        /// by their size), byte arrays and strings.
        /// </summary>
        static byte[] Frame(byte id, params object[] parts)
        {
            List<byte> bytes = new List<byte> { id };
            foreach (object part in parts)
            {
                switch (part)
                {
                    case byte b: bytes.Add(b); break;
                    case short s: bytes.AddRange(BitConverter.GetBytes(s)); break;
                    case ushort u: bytes.AddRange(BitConverter.GetBytes(u)); break;
                    case uint i: bytes.AddRange(BitConverter.GetBytes(i)); break;
                    case byte[] a: bytes.AddRange(a); break;
                }
            }
            return bytes.ToArray();
        }

        static byte[] Error(byte status)
        {
            return Frame(CMD_ERROR, status);
        }
        #endregion

        #region Core board
        byte[] Core(byte id, byte[] p)
        {
            switch (id)
            {
                case CMD_BOARD_INFO:
                    return Frame(id, BOARD_VER, _coreVersion);

                case CMD_READ_PROFILE_NAMES:
                    return Frame(id, _u7.AsSpan(NAMES, 5 * NAME_SIZE).ToArray());

                case CMD_READ_PARAMS:
                case CMD_READ_PARAMS_EXT:
                case CMD_READ_PARAMS_EXT2:
                case CMD_READ_PARAMS_3:
                    if (p.Length != 1)
                        return Error(INVALID_LENGTH);
                    if (p[0] > 4)
                        return Error(INVALID_PARAMETER);
                    byte[] block = _u7.AsSpan(PROFILES + p[0] * PROFILE_SIZE + Blocks[id][0], Blocks[id][1]).ToArray();
                    return id == CMD_READ_PARAMS ? Frame(id, p[0], _u7[CURRENT_PROFILE], block) : Frame(id, p[0], block);

                case CMD_WRITE_PARAMS:
                case CMD_WRITE_PARAMS_EXT:
                case CMD_WRITE_PARAMS_EXT2:
                case CMD_WRITE_PARAMS_3:
                    if (p.Length != 1 + Blocks[id][1])
                        return Error(INVALID_LENGTH);
                    if (p[0] > 4)
                        return Error(INVALID_PARAMETER);
                    p.AsSpan(1).CopyTo(_u7.AsSpan(PROFILES + p[0] * PROFILE_SIZE + Blocks[id][0]));
                    // Writing a profile's parameters makes it the current profile.
                    if (id == CMD_WRITE_PARAMS)
                        _u7[CURRENT_PROFILE] = p[0];
                    return Frame(CMD_CONFIRM, id);

                case CMD_SELECT_IMU_3:
                    if (p.Length != 1)
                        return Error(INVALID_LENGTH);
                    if (p[0] != 1 && p[0] != 2)
                        return Error(INVALID_PARAMETER);
                    _imu = p[0];
                    return Frame(CMD_CONFIRM, id);

                case CMD_CALIB_ACC:
                case CMD_CALIB_GYRO:
                    if (p.Length != 2)
                        return Error(INVALID_LENGTH);
                    if (p[0] != 1 && p[0] != 2 || p[1] != 1 && p[1] != 6)
                        return Error(INVALID_PARAMETER);
                    // Action 6 restores the factory constants, which the management controller
                    // keeps: it takes the USB link for that, until it is handed back to the core.
                    if (p[1] == 6)
                        _usbMode = USB_MODE_ATMEGA;
                    Thread.Sleep(200);
                    return Frame(CMD_CONFIRM, id);

                case CMD_REALTIME_DATA_3:
                    double battery = 16.8 - 0.0005 * Seconds() + 0.05 * Math.Sin(Seconds());
                    return Frame(id, (byte)(_motorsOn ? 1 : 0), (ushort)(battery * 100));

                case CMD_GET_ANGLES_EXT:
                    double[] angles = Angles();
                    return Frame(id, (short)(angles[0] * 100), (short)(angles[1] * 100), (short)(angles[2] * 100));

                case CMD_DEBUG_VARS_3:
                    ushort[] raw = Encoders();
                    return Frame(id, raw[0], raw[1], raw[2]);

                case CMD_ENCODERS_CALIB_OFFSET_4:
                case CMD_ENCODERS_CALIB_FLD_OFFSET_4:
                    Calibrate();
                    if (_calibration != 0)
                        return Error(BUSY);
                    _calibration = id;
                    _calibrationDone = DateTime.UtcNow.AddSeconds(3);
                    return Frame(CMD_CONFIRM, id);

                case MD_CALIB_INFO:
                    Calibrate();
                    return Frame(id, (byte)(_calibration != 0 ? 1 : 0), _calibrationOffsets[0], _calibrationOffsets[1], _calibrationOffsets[2]);

                case CMD_MOTORS_ON_OFF:
                    if (p.Length != 1)
                        return Error(INVALID_LENGTH);
                    _motorsOn = p[0] != 0;
                    return Frame(CMD_CONFIRM, id);

                case CMD_CALIB_COGGING:
                    if (p.Length != 5)
                        return Error(INVALID_LENGTH);
                    short tilt = BitConverter.ToInt16(p, 1), pan = BitConverter.ToInt16(p, 3);
                    if (p[0] == 1 && (tilt <= 0 || tilt > 360 || pan <= 0 || pan > 360))
                        return Error(INVALID_PARAMETER);
                    _tiltRange = p[0] == 1 ? tilt : 0;
                    _panRange = p[0] == 1 ? pan : 0;
                    return Frame(CMD_CONFIRM, id);

                default:
                    return Error(INVALID_PARAMETER);
            }
        }

        double Seconds()
        {
            return (DateTime.UtcNow - _started).TotalSeconds;
        }

        /// <summary>
        /// Stator-rotor angles in degrees: held near level while the motors run, swinging loose
        /// while they are off.
        /// </summary>
        double[] Angles()
        {
            double t = Seconds(), swing = _motorsOn ? 0.5 : 20;
            return new[] { swing * Math.Sin(t), swing * Math.Sin(0.7 * t), 3 * swing * Math.Sin(0.3 * t) };
        }

        /// <summary>
        /// Raw 14-bit encoder readings: each axis' angle on a magnet mounted at its own angle.
        /// </summary>
        ushort[] Encoders()
        {
            double[] angles = Angles();
            ushort[] raw = new ushort[3];
            for (int i = 0; i < 3; i++)
                raw[i] = (ushort)(((int)(angles[i] * 16384 / 360) + 4000 * (i + 1)) & 0x3FFF);
            return raw;
        }

        /// <summary>
        /// Finishes a running encoder calibration once its time is up: the raw readings become
        /// the zero (26) or field (27) offsets of every profile's sensor block.
        /// </summary>
        void Calibrate()
        {
            if (_calibration == 0 || DateTime.UtcNow < _calibrationDone)
                return;
            ushort[] raw = Encoders();
            int place = ENCODER_OFFSETS + (_calibration == CMD_ENCODERS_CALIB_OFFSET_4 ? 0 : 6);
            for (int i = 0; i < 3; i++)
            {
                _calibrationOffsets[i] = (short)raw[i];
                for (int p = 0; p < 5; p++)
                    BitConverter.GetBytes(_calibrationOffsets[i]).CopyTo(_u7, PROFILES + p * PROFILE_SIZE + place + 2 * i);
            }
            _calibration = 0;
        }
        #endregion

        #region Management controller
        byte[] Maxima(byte id, byte[] p)
        {
            byte ack = (byte)(id + ACK);
            switch (id)
            {
                case GET_DEVICE_INFO:
                    return Frame(ack, SUCCESS, _controlVersion, HARDWARE_VER, MCU_ID, (ushort)(_usbMode == USB_MODE_STM32 ? 0 : _usbMode));

                case GET_PRODUCTION_DATA:
                case GET_PRODUCTION_DATA_2:
                    byte[] serial = new byte[16];
                    Encoding.ASCII.GetBytes(SERIAL).CopyTo(serial, 0);
                    byte[] data = Frame(ack, SUCCESS, serial, (ushort)2017, (byte)5, (byte)23);
                    return id == GET_PRODUCTION_DATA ? data : Frame(ack, data.AsSpan(1).ToArray(), DEVICE_TYPE);

                case SET_USB_MODE:
                    if (p.Length != 1 || p[0] != USB_MODE_STM32 && p[0] != USB_MODE_ATMEGA)
                        return Frame(ack, INVALID_PARAMETER);
                    _usbMode = p[0];
                    return Frame(ack, SUCCESS);

                case SET_EEPROM_MODE:
                    if (p.Length != 1 || p[0] != 1 && p[0] != 2)
                        return Frame(ack, INVALID_PARAMETER);
                    _eepromUnlocked = p[0] == 2;
                    return Frame(ack, SUCCESS);

                case READ_EEPROM:
                case WRITE_EEPROM:
                    byte[] chip = p.Length < 3 ? null : p[0] == 0 ? _u7 : p[0] == 5 ? _u27 : null;
                    int address = p.Length < 3 ? 0 : BitConverter.ToUInt16(p, 1);
                    int count = id == WRITE_EEPROM ? p.Length - 3 : p.Length == 4 ? p[3] : -1;
                    if (chip == null || count < 0 || address + count > EEPROM_SIZE || count > 254)
                        return Frame(ack, INVALID_PARAMETER);
                    if (id == READ_EEPROM)
                        return Frame(ack, SUCCESS, chip.AsSpan(address, count).ToArray());
                    if (!_eepromUnlocked)
                        return Frame(ack, BUSY);
                    p.AsSpan(3).CopyTo(chip.AsSpan(address));
                    return Frame(ack, SUCCESS);

                case BACKUP_EEPROM:
                    _u7.CopyTo(_u27, 0);
                    return Frame(ack, SUCCESS);

                case RESTORE_EEPROM:
                    _u27.CopyTo(_u7, 0);
                    return Frame(ack, SUCCESS);

                case START_UPDATE:
                    return Frame(ack, Update(p));

                default:
                    return null;
            }
        }

        /// <summary>
        /// Takes the firmware file in pieces (offset, bytes); an empty piece ends it. The file is
        /// its kind (0x81 core, 0x82 management controller), the device type it is built for, its
        /// version and the image. An image for another device is refused; a piece at offset 0
        /// starts the file afresh.
        /// </summary>
        byte Update(byte[] p)
        {
            if (p.Length > 4 && BitConverter.ToUInt32(p, 0) == 0)
                _update = new MemoryStream();
            if (p.Length < 4 || BitConverter.ToUInt32(p, 0) != _update.Length)
            {
                _update = new MemoryStream();
                return INVALID_PARAMETER;
            }
            if (p.Length > 4)
            {
                _update.Write(p, 4, p.Length - 4);
                return SUCCESS;
            }
            byte[] file = _update.ToArray();
            _update = new MemoryStream();
            if (file.Length < 6 || file[0] != 0x81 && file[0] != 0x82 || file[1] != DEVICE_TYPE)
                return INVALID_PARAMETER;
            uint version = BitConverter.ToUInt32(file, 2);
            if (file[0] == 0x81)
                _coreVersion = version;
            else
                _controlVersion = (ushort)version;
            return SUCCESS;
        }
        #endregion
    }
}
