namespace ControlCameraStabilization.Model
{
     /// <summary>
     /// Телеметрия
     /// </summary>
    public class RealData:BaseClass
    {
        /// <summary>
        /// Угол в градусах между ротором и статором ось "by"(roll)
        /// </summary>
        decimal _STATOR_ROTOR_ANGLE_ROLL;

        /// <summary>
        /// Угол в градусах между ротором и статором ось "by"(roll) с обратным знаком
        /// </summary>
        decimal _STATOR_ROTOR_ANGLE_ROLL_MINUS;

        /// <summary>
        /// Угол в градусах между ротором и статором ось "bx"(pitch)
        /// </summary>
        decimal _STATOR_ROTOR_ANGLE_PITCH;

        /// <summary>
        /// Угол в градусах между ротором и статором ось "bx"(pitch) с обратным знаком
        /// </summary>
        decimal _STATOR_ROTOR_ANGLE_PITCH_MINUS;

        /// <summary>
        /// Угол в градусах между ротором и статором ось "bz"(yaw)
        /// </summary>
        decimal _STATOR_ROTOR_ANGLE_YAW;

        /// <summary>
        /// Угол в градусах между ротором и статором ось "bz"(yaw) с обратным знаком
        /// </summary>
        decimal _STATOR_ROTOR_ANGLE_YAW_MINUS;


        /// <summary>
       /// Угол "=sin(by)" ACCELERATOR
       /// </summary>
        decimal _ROLL_ACC;

        /// <summary>
        /// Угол Гироскопа GYROSCOP
        /// </summary>
        decimal _ROLL_GYRO;



        /// <summary>
        /// Угол "=sin(bx)" ACCELERATOR
        /// </summary>
        decimal _PITCH_ACC;

        /// <summary>
        /// Угол Гироскопа GYROSCOP
        /// </summary>
        decimal _PITCH_GYRO;

        /// <summary>
        /// Угол "=sin(bz)" ACCELERATOR
        /// </summary>
        decimal _YAW_ACC;

        /// <summary>
        /// Угол Гироскопа GYROSCOP
        /// </summary>        
        decimal _YAW_GYRO;


        /// <summary>
        /// Кол-во ошибок чтения по I2C
        /// </summary>
        decimal _I2C_ERROR_COUNT;

        /// <summary>
        /// Код ошибки (если !=0 , моторы управления выключены)
        /// </summary>
        decimal _ERROR_CODE;

        /// <summary>
        /// Код ошибки подробно (если !=0 , моторы управления выключены)
        /// </summary>
        decimal _SUB_ERROR_CODE;

        /// <summary>
        /// Признак что моторы включены
        /// </summary>
        bool _MotorsTurnedON;

        /// <summary>
        /// Текущий уровень бортового напряжения
        /// </summary>
        decimal _BAT_LEVEL;

        /// <summary>
        /// Текущий уровень бортового напряжения
        /// </summary>
        string _BAT_LEVEL_TEXT;


        /// <summary>
        /// Сырой уровень энкодера вокруг оси Roll
        /// </summary>
        decimal _ENC_RAW_R;

        /// <summary>
        /// Сырой уровень энкодера вокруг оси Pitch
        /// </summary>
        decimal _ENC_RAW_P;
        
        /// <summary>
        /// Сырой уровень энкодера вокруг оси Yaw
        /// </summary>
        decimal _ENC_RAW_Y;

        /// <summary>
        /// Until the first write, every number reads 0, MotorsTurnedON reads false and
        /// BAT_LEVEL_TEXT is null, because the label is only filled when BAT_LEVEL is set.
        /// </summary>
        public RealData()
        {
        }

        #region ro_info

        /// <summary>
        /// Угол "=sin(by)" ACCELERATOR
        /// </summary>
        public decimal ROLL_ACC
        {
            get
            { return _ROLL_ACC; }
            set
            { 
                _ROLL_ACC = value;
                // The notification is raised on every write, even when the value has not changed.
                // The lambda takes its name from the property, not the field.
                NotifyPropertyChanged(() => ROLL_ACC);
            }
        }

        /// <summary>
        /// Угол Гироскопа GYROSCOP
        /// </summary>
        public decimal ROLL_GYRO
        {
            get
            { return _ROLL_GYRO; }
            set
            { 
                _ROLL_GYRO = value;
                NotifyPropertyChanged(() => ROLL_GYRO);
            }
        }



        /// <summary>
        /// Угол "=sin(bx)" ACCELERATOR
        /// </summary>
        public decimal PITCH_ACC
        {
            get
            { return _PITCH_ACC; }
            set
            { 
                _PITCH_ACC = value;
                NotifyPropertyChanged(() => PITCH_ACC);
            }
        }

        /// <summary>
        /// Угол Гироскопа GYROSCOP
        /// </summary>
        public decimal PITCH_GYRO
        {
            get
            { return _PITCH_GYRO; }
            set
            { 
                _PITCH_GYRO = value;
                NotifyPropertyChanged(() => PITCH_GYRO);
            }
        }


        /// <summary>
        /// Угол "=sin(bz)" ACCELERATOR
        /// </summary>
        public decimal YAW_ACC
        {
            get
            { return _YAW_ACC; }
            set
            { 
                _YAW_ACC = value;
                NotifyPropertyChanged(() => YAW_ACC);
            }
        }

        /// <summary>
        /// Угол Гироскопа GYROSCOP
        /// </summary>
        public decimal YAW_GYRO
        {
            get
            { return _YAW_GYRO; }
            set
            { 
                _YAW_GYRO = value;
                NotifyPropertyChanged(() => YAW_GYRO);
            }
        }



        /// <summary>
        /// Кол-во ошибок чтения по I2C
        /// </summary>
        public decimal I2C_ERROR_COUNT
        {
            get
            { return _I2C_ERROR_COUNT; }
            set
            { 
                // The count is stored as given, with no check that it only grows or is not
                // negative.
                _I2C_ERROR_COUNT = value;
                NotifyPropertyChanged(() => I2C_ERROR_COUNT);
            }
        }


        /// <summary>
        /// Код ошибки (если !=0 , моторы управления выключены)
        /// </summary>
        public decimal SYSTEM_ERROR
        {
            get
            { return _ERROR_CODE; }
            set
            { 
                // This property is backed by _ERROR_CODE, so the name in the notification is
                // SYSTEM_ERROR and not the field's name.
                _ERROR_CODE = value;
                NotifyPropertyChanged(() => SYSTEM_ERROR);
            }
        }

        /// <summary>
        /// Код ошибки подробно (если !=0 , моторы управления выключены)
        /// </summary>
        public decimal SYSTEM_SUB_ERROR
        {
            get
            { return _SUB_ERROR_CODE; }
            set
            { 
                // This property is backed by _SUB_ERROR_CODE and is notified as SYSTEM_SUB_ERROR.
                _SUB_ERROR_CODE = value;
                NotifyPropertyChanged(() => SYSTEM_SUB_ERROR);
            }
        }




        /// <summary>
        /// Угол в градусах между ротором и статором ось "by"(roll)
        /// </summary>
        public decimal STATOR_ROTOR_ANGLE_ROLL
        {
            get
            { return _STATOR_ROTOR_ANGLE_ROLL; }
            set
            { 
                _STATOR_ROTOR_ANGLE_ROLL = value;
                // The negated copy is written through its own setter, so its notification goes out
                // before the one for STATOR_ROTOR_ANGLE_ROLL. Negating a decimal is exact and
                // cannot overflow, e.g. 12.5 gives -12.5. Writing the MINUS property directly
                // breaks the pairing until this angle is written again.
                STATOR_ROTOR_ANGLE_ROLL_MINUS = value * -1;
                NotifyPropertyChanged(() => STATOR_ROTOR_ANGLE_ROLL);
            }
        }

        /// <summary>
        /// Угол в градусах между ротором и статором ось "by"(roll) с обратным знаком
        /// </summary>
        public decimal STATOR_ROTOR_ANGLE_ROLL_MINUS
        {
            get
            { return _STATOR_ROTOR_ANGLE_ROLL_MINUS; }
            set
            { 
                // A direct write here leaves STATOR_ROTOR_ANGLE_ROLL unchanged, so the two can
                // disagree.
                _STATOR_ROTOR_ANGLE_ROLL_MINUS = value;
                NotifyPropertyChanged(() => STATOR_ROTOR_ANGLE_ROLL_MINUS);
            }
        }

        /// <summary>
        /// Угол в градусах между ротором и статором ось "bx"(pitch)
        /// </summary>
        public decimal STATOR_ROTOR_ANGLE_PITCH
        {
            get
            { return _STATOR_ROTOR_ANGLE_PITCH; }
            set
            { 
                _STATOR_ROTOR_ANGLE_PITCH = value;
                // Same pairing as roll: the MINUS value always follows this angle, e.g. -3.75
                // gives 3.75, and its notification comes first.
                STATOR_ROTOR_ANGLE_PITCH_MINUS = value * -1;
                NotifyPropertyChanged(() => STATOR_ROTOR_ANGLE_PITCH);
            }
        }

        /// <summary>
        /// Угол в градусах между ротором и статором ось "bx"(pitch) с обратным знаком
        /// </summary>
        public decimal STATOR_ROTOR_ANGLE_PITCH_MINUS
        {
            get
            { return _STATOR_ROTOR_ANGLE_PITCH_MINUS; }
            set
            { 
                // A direct write here leaves STATOR_ROTOR_ANGLE_PITCH unchanged, so the two can
                // disagree.
                _STATOR_ROTOR_ANGLE_PITCH_MINUS = value;
                NotifyPropertyChanged(() => STATOR_ROTOR_ANGLE_PITCH_MINUS);
            }
        }

        /// <summary>
        /// Угол в градусах между ротором и статором ось "bz"(yaw)
        /// </summary>
        public decimal STATOR_ROTOR_ANGLE_YAW
        {
            get
            { return _STATOR_ROTOR_ANGLE_YAW; }
            set
            { 
                _STATOR_ROTOR_ANGLE_YAW = value;
                // Same pairing as roll: the MINUS value always follows this angle, and its
                // notification comes first.
                STATOR_ROTOR_ANGLE_YAW_MINUS = value * -1;
                NotifyPropertyChanged(() => STATOR_ROTOR_ANGLE_YAW);
            }
        }

        /// <summary>
        /// Угол в градусах между ротором и статором ось "bz"(yaw) с обратным знаком
        /// </summary>
        public decimal STATOR_ROTOR_ANGLE_YAW_MINUS
        {
            get
            { return _STATOR_ROTOR_ANGLE_YAW_MINUS; }
            set
            { 
                // A direct write here leaves STATOR_ROTOR_ANGLE_YAW unchanged, so the two can
                // disagree.
                _STATOR_ROTOR_ANGLE_YAW_MINUS = value;
                NotifyPropertyChanged(() => STATOR_ROTOR_ANGLE_YAW_MINUS);
            }
        }


        /// <summary>
        /// Признак что моторы включены
        /// </summary>
        public bool MotorsTurnedON
        {
            get
            { return _MotorsTurnedON; }
            set
            { 
                // This flag is stored as given. It is not tied to SYSTEM_ERROR or SYSTEM_SUB_ERROR
                // here, so a nonzero code does not clear it.
                _MotorsTurnedON = value;
                NotifyPropertyChanged(() => MotorsTurnedON);
            }
        }


        /// <summary>
        /// Текущий уровень бортового напряжения
        /// </summary>
        public decimal BAT_LEVEL
        {
            get
            { return _BAT_LEVEL; }
            set
            { 
                _BAT_LEVEL = value;
                // The label is rebuilt on every write with the current culture's decimal
                // separator, so 12.5 shows as "12.5 V" or "12,5 V". The label's notification is
                // raised before the one for BAT_LEVEL.
                BAT_LEVEL_TEXT = string.Format("{0} V", value);
                NotifyPropertyChanged(() => BAT_LEVEL);
            }
        }


        /// <summary>
        /// Текущий уровень бортового напряжения
        /// </summary>
        public string BAT_LEVEL_TEXT
        {
            get
            { return _BAT_LEVEL_TEXT; }
            set
            { 
                // A null label is ignored, so the previous text stays and no notification is
                // raised. Values from BAT_LEVEL are never null.
                if (value != null)
                {
                    _BAT_LEVEL_TEXT = value;
                    NotifyPropertyChanged(() => BAT_LEVEL_TEXT);
                }
            }
        }





        


        /// <summary>
        /// Сырой уровень энкодера вокруг оси Roll
        /// </summary>
        public decimal ENC_RAW_R
        {
            get
            { return _ENC_RAW_R; }
            set
            { 
                // The raw encoder value is stored unscaled. No conversion to degrees is made here.
                _ENC_RAW_R = value;
                NotifyPropertyChanged(() => ENC_RAW_R);
            }
        }

        /// <summary>
        /// Сырой уровень энкодера вокруг оси Pitch
        /// </summary>
        public decimal ENC_RAW_P
        {
            get
            { return _ENC_RAW_P; }
            set
            { 
                _ENC_RAW_P = value;
                NotifyPropertyChanged(() => ENC_RAW_P);
            }
        }
        
        
        /// <summary>
        /// Сырой уровень энкодера вокруг оси Yaw
        /// </summary>
        public decimal ENC_RAW_Y
        {
            get
            { return _ENC_RAW_Y; }
            set
            { 
                _ENC_RAW_Y = value;
                NotifyPropertyChanged(() => ENC_RAW_Y);
            }
        }



#endregion


    }
}
