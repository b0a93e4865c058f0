/*
 * Backs the main window of a desktop tool that configures a camera stabilization device over a
 * serial port. It holds the connection state, the five device profiles, three pseudo-profiles (all
 * profiles merged, device settings, sensors settings) and live readings, all for data binding.
 * Commands built in the constructor send clicks to private methods that call the injected
 * IDataService through callbacks and then update the bound properties. Five Windows Forms timers
 * drive background work: one lists ports while disconnected, three poll live values while
 * connected, and one waits for an encoder calibration to finish. _DeviceProfileList keeps the
 * profiles as last read from or written to the device, and CheckModificationState compares it with
 * the edited data to show change markers. Profiles and the device and sensors settings are saved
 * to and loaded from XML files that carry an MD5 checksum in a header element.
 */
using System;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Windows;
using ControlCameraStabilization.Model;
using ControlCameraStabilization.View;
using COMConnection = ControlCameraStabilization.Model.COMConnection;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using System.IO;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Xml;

namespace ControlCameraStabilization.ViewModel
{
  /// <summary>
  /// IDisposable is used only to release the five timers. The bindable setters below raise change
  /// notifications through NotifyPropertyChanged, mostly after storing the new value.
  /// </summary>
  public class MainWindowVM : BaseClass, IDisposable
  {
    #region == private member ==

    private readonly IDataService _dataService;
    /// <summary>
    /// Tells WaitForCalibrationResponse_Tick which result to fetch once the device reports that an
    /// encoder calibration has finished. None is the default value and no case matches it, so a
    /// tick that sees it only stops the timer and enables the window again.
    /// </summary>
    private enum CalibrationType
    {
      None,
      EFO,
      Zero
    }

    /// <summary>
    /// Set after the first handling of a lost device and cleared at the start of each Connect call.
    /// Further reports of the same loss are ignored until the user connects again.
    /// </summary>
    private bool _isDisconnected = false;

    /// <summary>
    /// The order must follow the tab order in the view. TabControl_SelectionChanged casts
    /// CurrentlySelectedTab to int and uses it as the tab index when it leaves the Help tab.
    /// </summary>
    private enum AvailableTabs
    {
      Profile,
      Device,
      Sensors,
      Settings,
      Help
    }

    /// <summary>
    /// The three negative IDs mark the pseudo-profiles and cannot clash with device profile IDs 0
    /// to 4. The SelectedProfile setter, SetProfile, CheckUnsavedChangesInSelectedProfile and
    /// TabControl_SelectionChanged all switch on these values.
    /// </summary>
    private const int ALL_PROFILES_ID = -1;
    private const int DEVICE_PROFILE_ID = -2;
    private const int SENSORS_PROFILE_ID = -3;

    /// <summary>
    /// A port name that a refresh removed from the combo box while it was selected. string.Empty
    /// means nothing is parked; the PortsName setter restores the name and clears this field.
    /// </summary>
    private string _parkedPortName = string.Empty;

    /// <summary>
    /// The merged entry used when "all profiles" is selected. PrepareAllProfiles fills each field
    /// with the value the five profiles share, or null where they differ.
    /// SelectedProfile_PropertyChanged copies edits made to it into every profile.
    /// </summary>
    private ProfileData _AllProfiles;
    private DeviceProfileData _DeviceProfile;
    private SensorsProfileData _SensorsProfile;
    private ProfileData _SelectedProfile;
    /// <summary>
    /// The profiles as edited in the window, indexed by profile ID 0 to 4 once a device is
    /// connected. Several methods use the ID directly as the list index.
    /// </summary>
    private ProfileDataCollection _ProfileList;
    /// <summary>
    /// The baseline for change detection: the profiles as the device holds them.
    /// CopyProfileListToDeviceProfileList refills it after a full read, and each write method puts
    /// the profile it re-reads from the device at the same index.
    /// </summary>
    private ProfileDataCollection _DeviceProfileList;
    private ObservableCollection<string> _PortsName;
    private string _SelectedPortName;
    /// <summary>
    /// The live readings. The three polling callbacks write single fields into this one instance. A
    /// RealData sent through the default Messenger replaces it as a whole, because the constructor
    /// registers RealTimeData as the receiver.
    /// </summary>
    private RealData _RealTimeData;
    private int _SelectedStyleIndex;
    private string _ConnectButtonToolTip;
    /// <summary>
    /// The text also serves as the connection state. Connect, UpdateFirmwares and the ConnectButton
    /// setter compare it with "Disconnect" or "Connect", so these exact strings must stay in sync
    /// with SetConnectButtonState.
    /// </summary>
    private string _ConnectButton;
    #region information
    private string _BOARD_VER;
    private string _FIRMWARE_VER;
    private string _HARDWARE_VER;
    private string _SERIAL_NUMBER;
    private string _PRODUTION_DATE;
    private string _FRW_EXTRA_ID;
    #endregion
    private bool _EnableSelectedPort;
    // переменные для старта таймеров
    // если профиль активен и можно проверять, что в интерфейсе есть подключенное устройство
    Timer CheckConnection;
    // для обновления параметров и пистонов
    Timer ReadRealTimeData;
    // значения всех углов относительно начала координат
    Timer ReadRealAngles;
    // получить значения 
    Timer ReadDebugEnv3;
    // ожидать ответ по завершению калибровки
    Timer WaitForCalibrationResponse;

    /// <summary>
    /// Persisted user preferences: port, style, color and window size. They are loaded in the
    /// constructor and saved in RibbonWindow_Closing. The property setters write through to this
    /// object only after it exists.
    /// </summary>
    Settings setting;

    private ObservableCollection<MetroColor> _MetroColorList;
    private int _SelectedMetroColor;
    /// <summary>
    /// Ticks left before WaitForCalibrationResponse reports failure. The calibration callbacks set
    /// it to 30 for EFO and 10 for Zero, and each one-second tick takes one off.
    /// </summary>
    private int _calibrationResponseWaitSteps;
    private CalibrationType _calibrationType;

    private string _MotorsOnOff;
    private string _MotorsTurnedONToolTip;

    /// <summary>
    /// The profile to return to when the Profile tab is selected again. int.MinValue means nothing
    /// has been recorded, and TabControl_SelectionChanged then leaves the selection alone.
    /// </summary>
    int LastProfileId = int.MinValue;

    /// <summary>
    /// Change markers: Visible while the edited data differs from the device baseline, Collapsed
    /// otherwise. CheckModificationState sets them, and the unsaved-change checks read them.
    /// </summary>
    private Visibility _WasChangedProfile1;
    private Visibility _WasChangedProfile2;
    private Visibility _WasChangedProfile3;
    private Visibility _WasChangedProfile4;
    private Visibility _WasChangedProfile5;
    private Visibility _WasChangedAllProfilesProfileMode;
    private Visibility _WasChangedAllProfilesDeviceMode;
    private Visibility _WasChangedAllProfilesSensorsMode;

    /// <summary>
    /// Set false by VerifyBoardInfo when any version check returns HIDE. It is set true again only
    /// when the relevant checks all return ALL.
    /// </summary>
    private bool _Available;
    
    /// <summary>
    /// Check state of the profile buttons. The SelectedProfile setter assigns all six together, so
    /// at most one is true at a time.
    /// </summary>
    private bool _IsCheckedProfile1 = false;
    private bool _IsCheckedProfile2 = false;
    private bool _IsCheckedProfile3 = false;
    private bool _IsCheckedProfile4 = false;
    private bool _IsCheckedProfile5 = false;
    private bool _IsCheckedAllProfiles = false;

    /// <summary>
    /// Label and tooltip for the mode button. They are filled by the SelectedApplicationMode
    /// setter, not read from the settings directly.
    /// </summary>
    private string _SelectedApplicationModeText;
    private string _SelectedApplicationModeTooltip;

    /// <summary>
    /// Starts as Profile, the first enum member. Connect reads it to decide which pseudo-profile to
    /// select after the profiles are read.
    /// </summary>
    AvailableTabs CurrentlySelectedTab;

    #endregion

    #region == Constructor ==

    /// <summary>
    /// Loads global and user settings, creates the pseudo-profiles, timers and commands, and leaves
    /// the window in the disconnected state with tabs disabled. Only CheckConnection is started
    /// here. The three polling timers start after a successful connection, when the IsRead
    /// properties are set true.
    /// </summary>
    public MainWindowVM(IDataService dataService)
    {
      // The log file is created first, so that failures later in construction and in the commands
      // can be written with save_logs.saveLog.
      save_logs.createLog();

      #region load settings
      // The global PID and system settings are loaded before anything reads GlobalSettings.
      // PanAvailable, the version-check switches and the EEPROM button visibility all depend on
      // them.
      GlobalSettings.LoadPIDSetting();
      GlobalSettings.LoadSystemSetting();
      #endregion

      _dataService = dataService;
      _AllProfiles = new ProfileData();
      // The ID is set right after construction. The class recognizes the pseudo-profiles only by
      // these negative IDs, so a pseudo-profile with any other ID would be handled like a device
      // profile.
      _AllProfiles.ProfileId = ALL_PROFILES_ID;

      _DeviceProfile = new DeviceProfileData();
      _DeviceProfile.ProfileId = DEVICE_PROFILE_ID;
      _DeviceProfileList = new ProfileDataCollection();

      _SensorsProfile = new SensorsProfileData();
      _SensorsProfile.ProfileId = SENSORS_PROFILE_ID;

      // загружаем актуальные настройки
      setting = new Settings();
      // Must run before the property assignments below. Their setters write back into setting and
      // skip that write only while setting is null.
      setting.LoadSetting();

      // передаем настройки интерфейсу
      // COM порт
      SelectedPortName = setting.MaximaPort;
      // цветовая тема, загружаем существующие
      SelectedStyleIndex = setting.StyleIndex;
      // список цветов для спецэффектов в окне "Info".
      // Создаем список, загружаем его в ListView, присваиваем выбранной пользователем. 
      MetroColorList = new ObservableCollection<MetroColor>(Skins.TemporaryObject.CreateColorList());
      // Selecting the color index also writes it into setting, so the value saved at closing is
      // the one shown.
      SelectedMetroColor = setting.ColorIndex;
      // запускаем таймер
      CheckConnection = new System.Windows.Forms.Timer();
      // Lists the ports once a second. Connect stops this timer after the board passes
      // VerifyBoardInfo, and the disconnect paths start it again.
      CheckConnection.Interval = 1000;
      CheckConnection.Tick += CheckConnection_Tick;
      // запуск таймеров происходит по подключенному устройству 
      CheckConnection.Start();
      #region REALTIME
      // инициализация таймера, который читает углы относительно начала координат 
      ReadRealAngles = new System.Windows.Forms.Timer();
      // The polling intervals come from the data service, so the rates are set in one place for
      // the timers and the service.
      ReadRealAngles.Interval = _dataService.INTERVALTIME_ANGLE;
      ReadRealAngles.Tick += ReadRealAngles_Tick;

      // инициализация таймера, которы читает реултьтат измерений
      ReadRealTimeData = new System.Windows.Forms.Timer();
      ReadRealTimeData.Interval = _dataService.INTERVALTIME;
      ReadRealTimeData.Tick += ReadRealTimeData_Tick;

      // иинициализация таймера, который читает значения распечатки порта MCU (STM32)
      ReadDebugEnv3 = new System.Windows.Forms.Timer();
      ReadDebugEnv3.Interval = _dataService.INTERVALTIME_DEBUGENV3;
      ReadDebugEnv3.Tick += ReadDebugEnv3_Tick;
      #endregion
      #region Wait For CalibrationResponse
      WaitForCalibrationResponse = new System.Windows.Forms.Timer();
      // Each tick is one second of waiting. With _calibrationResponseWaitSteps at 30 the EFO wait
      // lasts about thirty seconds, and at 10 the Zero wait lasts about ten.
      WaitForCalibrationResponse.Interval = 1000;
      WaitForCalibrationResponse.Tick += WaitForCalibrationResponse_Tick;
      #endregion

      // Config mode is on by default and turned off near the end of the constructor when
      // GlobalSettings reports Control mode.
      IsConfigMode = true;
      #region Connect button
      // по нажатию кнопки "Connect" происходит подключение по выбранному порту 
      this.ConnectCommand = new RelayCommand<string>((p) => { this.Connect(p); });
      #endregion
      #region information
      // кнопка дает возможность получить информацию о плате
      this.AboutCommand = new RelayCommand(this.ShowAboutBox);
      #endregion
      #region Profile
      // прочитать, записать, сохранить, загрузить для окна с `профилями`
      this.ReadProfileCommand = new RelayCommand(this.ReadProfile);
      // Each Read, Write, Save and Load command maps to a method without parameters. The target of
      // every operation is taken from SelectedProfile when it runs.
      this.WriteProfileCommand = new RelayCommand(this.WriteProfile);
      this.SaveProfileCommand = new RelayCommand(this.SaveProfile);
      this.LoadProfileCommand = new RelayCommand(this.LoadProfile);
      #endregion
      #region Device
      // прочитать, записать, сохранить, загрузить для окна `устройства`
      this.ReadDeviceCommand = new RelayCommand(this.ReadDevice);
      this.WriteDeviceCommand = new RelayCommand(this.WriteDevice);
      this.SaveDeviceCommand = new RelayCommand(this.SaveDevice);
      this.LoadDeviceCommand = new RelayCommand(this.LoadDevice);
      #endregion
      #region Sensors
      // прочитать, записать, сохранить, загрузить для окна `датчики`
      this.ReadSensorsCommand = new RelayCommand(this.ReadSensors);
      this.WriteSensorsCommand = new RelayCommand(this.WriteSensors);
      this.SaveSensorsCommand = new RelayCommand(this.SaveSensors);
      this.LoadSensorsCommand = new RelayCommand(this.LoadSensors);
      #endregion
      #region IMU
      this.CameraIMUClickCommand = new RelayCommand(this.CameraIMUClick);
      this.FrameIMUClickCommand = new RelayCommand(this.FrameIMUClick);
      #endregion
      #region Calibration
      // The int parameter passed from the view selects the IMU and is handed to the data service
      // unchanged.
      this.CalibrationACCCommand = new RelayCommand<int>(this.CalibrationACC);
      this.CalibrationGYROCommand = new RelayCommand<int>(this.CalibrationGYRO);
      this.RestoreCalibrationACCCommand = new RelayCommand<int>(this.RestoreCalibrationACC);
      this.RestoreCalibrationGYROCommand = new RelayCommand<int>(this.RestoreCalibractionGYRO);
      this.CalibrationEFOCommand = new RelayCommand(this.CalibrationEFO);
      this.CalibrationZeroCommand = new RelayCommand(this.CalibrationZero);
      this.ResetEFOCommand = new RelayCommand(this.ResetEFO);
      this.ResetZeroCommand = new RelayCommand(this.ResetZero);
      this.RestoreALLCommand = new RelayCommand(this.RestoreCalibrationALL);
      #endregion
      #region Battery
      this.SetBatteryDisableCommand = new RelayCommand(this.SetBatteryDisable);
      #endregion
      #region EEPROM
      this.OPEN_FILE_RESTORE_EPROMCommand = new RelayCommand(this.OPEN_FILE_RESTORE_EPROM);
      this.RESTORE_EEPROM_U7_FROM_U27Command = new RelayCommand(this.RESTORE_EEPROM_U7_FROM_U27);
      this.BACKUP_EEPROM_U7_TO_U27Command = new RelayCommand(this.BACKUP_EEPROM_U7_TO_U27);
      this.SAVE_FILE_CREATE_EPROMCommand = new RelayCommand(this.SAVE_FILE_CREATE_EPROM);
      #endregion
      #region Update
      this.UpdateFirmwareCommand = new RelayCommand(this.UpdateFirmware);
      #endregion
      #region Profiles
      this.SetProfileCommand = new RelayCommand<int>(this.SetProfile);
      #endregion
      #region Receiving data from the serial port
      // принимает кадры данных, получаемых от сервера
      Messenger.Default.Register<RealData>(this, p => {  RealTimeData = p; });
      #endregion
      #region Setting advace mode over the labels
      this.ChangeApplicationModeCommand = new RelayCommand(this.ChangeApplicationMode);
      #endregion
      #region On/Off Motors
      // включение / выключение моторов
      this.MotorsOn_OffCommnad = new RelayCommand(this.MotorsOn_Off);
      #region состояние кнопки "ON / OFF"
      // The button text names the action a click will take, not the current state. MotorsOn_Off
      // reads this text to decide which way to switch.
      MotorsOnOff = "On";
      MotorsTurnedONToolTip = "Turn all motors on";
      #endregion
      #endregion
      #region калибровка моторов и удаление калибровки моторов
      this.MotorsCalibrateCommnad = new RelayCommand(this.CalibrateMotors);
      this.MotorsDeleteCalibrationCommnad = new RelayCommand(this.DeleteMotorCalibration);
      #endregion
      #region Enabling / Disabling of the COM port field
      // The port box starts enabled. Afterwards the ConnectButton setter controls it.
      EnableSelectedPort = true;
      #endregion
      #region Disable all elements in the main window
      // Besides setting the text, this enables the port selection, because the ConnectButton
      // setter does so for the text "Connect".
      SetConnectButtonState(false);
      #endregion
      #region Creates the output field Information
      // Placeholder texts until a board is read. Disconnect later resets the other fields to " - "
      // but leaves BOARD_VER as it is.
      BOARD_VER = "not connected";
      FIRMWARE_VER = " - ";
      HARDWARE_VER = " - ";
      SERIAL_NUMBER = " - ";
      PRODUTION_DATE = " - ";
      FRW_EXTRA_ID = " - ";
      #endregion
      #region Turns off the tabs
      // Tabs stay disabled until Connect has read and verified a board.
      IsEnabled = false;
      #endregion
      #region Create a collection of profiles
      // Nothing has assigned the list yet at this point, so an empty collection is created. Later
      // code iterates and clears ProfileList without checking for null.
      if (ProfileList == null)
      {
        ProfileList = new ProfileDataCollection();
      }
      #endregion
      #region Create a collection of parameters
      // Ensures the polling callbacks and MotorsTurnedON have an object to read and write before
      // any Messenger message replaces it.
      if (RealTimeData == null)
      {
        RealTimeData = new RealData();
      }
      #endregion
      #region Check marks "Profiles" in the North
      // No profile button is checked until a profile is selected.
      IsCheckedAllProfiles = IsCheckedProfile1 = IsCheckedProfile2 = IsCheckedProfile3 = IsCheckedProfile4 = IsCheckedProfile5 = false;
      #endregion
      #region The release of a collection of icons to determine the changes
      // The change markers listed here start hidden, so nothing counts as unsaved before the first
      // read.
      WasChangedProfile1 = WasChangedProfile2 = WasChangedProfile3 = WasChangedProfile4 = WasChangedProfile5 = 
        WasChangedAllProfilesProfileMode = WasChangedAllProfilesDeviceMode = Visibility.Collapsed;
      #endregion
      #region the mode of operation adjustment in the "advabce" or "standard"
      // Assigning through the setter fills SelectedApplicationModeText and its tooltip, and saves
      // the settings again. The profile list is still empty here, so the Standard branch
      // recalculates no PID values.
      SelectedApplicationMode = (COMConnection.GlobalEnum.ApplicationMode)ControlCameraStabilization.Properties.Settings.Default.SelectedApplicationMode;
      #endregion
      #region The functionality of the device
      // Every feature is offered until VerifyBoardInfo restricts them for a connected board.
      Available = true;
      PanAvailable = true;
      // In Control mode the configuration part of the window is switched off.
      if (GlobalSettings.CurrentZenviTiaMode == GlobalSettings.ZenviTiaMode.Control)
      {
        IsConfigMode = false;
      }
      #endregion
      #region Trigger when device is disconnected
      // The data service raises this event when the device stops answering. The handler expects a
      // bool as the sender.
      _dataService.DeviceNotResponde += _dataService_DeviceNotResponde;
      #endregion
    }
    #endregion

    #region == Setting the state of the button "Connect" ==

    /// <summary>
    /// Sets the button text and tooltip together. Because the ConnectButton setter enables the port
    /// box only for "Connect", this also locks the port selection while a device is connected.
    /// </summary>
    private void SetConnectButtonState(bool connected)
    {
      if (connected)
      {
        this.ConnectButton = "Disconnect";
        this.ConnectButtonToolTip = "Disconnect from the currently connected device";
      }
      else
      {
        this.ConnectButton = "Connect";
        this.ConnectButtonToolTip = "Connect to the chosen serial port";
      }
    }
    #endregion

    #region == Timer events ==

    /// <summary>
    /// Runs once a second after CalibrationEFO or CalibrationZero received a positive reply. On
    /// completion it reads the three encoder values and applies them to every profile object the
    /// view model holds, including the device baseline, so that both sides of the change check
    /// receive the same values.
    /// </summary>
    private void WaitForCalibrationResponse_Tick(object sender, EventArgs e)
    {
      // The data service sets this flag when the device reports that the calibration has finished.
      // This handler sets it again on timeout.
      if (_dataService.CalibrationZeroEFOCompleted)
      {
        // The timer is stopped first so that a later tick cannot apply the values a second time.
        WaitForCalibrationResponse.Stop();
        // The three values start at zero and are filled through ref by the data service call for
        // the calibration type.
        int enc1 = 0;
        int enc2 = 0;
        int enc3 = 0;
        switch (_calibrationType)
        {
          case CalibrationType.EFO:
            _dataService.GetEFOValues(ref enc1, ref enc2, ref enc3);
            _SensorsProfile.ApplyEncoderEFO(enc1, enc2, enc3);
            _AllProfiles.ApplyEncoderEFO(enc1, enc2, enc3);
            _DeviceProfile.ApplyEncoderEFO(enc1, enc2, enc3);
            // Both the edited profiles and the device baseline receive the values. Applying them
            // to only one list would make every profile look changed.
            foreach (var item in _ProfileList)
              item.ApplyEncoderEFO(enc1, enc2, enc3);
            foreach (var item in _DeviceProfileList)
              item.ApplyEncoderEFO(enc1, enc2, enc3);
            // The markers are recomputed after all objects were updated, so they compare the final
            // values.
            this.CheckModificationState();
            App.splashScreen.AddMessage("Calibrating EFO has successfully finished.", 2000);
            break;

          case CalibrationType.Zero:
            _dataService.GetZeroValues(ref enc1, ref enc2, ref enc3);
            _SensorsProfile.ApplyEncoderZero(enc1, enc2, enc3);
            _AllProfiles.ApplyEncoderZero(enc1, enc2, enc3);
            _DeviceProfile.ApplyEncoderZero(enc1, enc2, enc3);
            foreach (var item in _ProfileList)
              item.ApplyEncoderZero(enc1, enc2, enc3);
            foreach (var item in _DeviceProfileList)
              item.ApplyEncoderZero(enc1, enc2, enc3);
            this.CheckModificationState();
            App.splashScreen.AddMessage("Calibrating Zero has successfully finished.", 2000);
            break;
        }
        App.splashScreen.LoadComplete();
        this.IsEnabled = true;
      }
      else
      {
        // Pre-decrement: with 10 steps, the tenth tick without completion brings the counter to 0
        // and reports failure. Example: a Zero calibration that never completes fails on the tenth
        // tick, about ten seconds after the start.
        if (--_calibrationResponseWaitSteps <= 0)
        {
          WaitForCalibrationResponse.Stop();
          switch (_calibrationType)
          {
            case CalibrationType.EFO:
              App.splashScreen.AddMessage("Calibrating EFO has failed.", 2000);
              break;

            case CalibrationType.Zero:
              App.splashScreen.AddMessage("Calibrating Zero has failed.", 2000);
              break;
          }
          App.splashScreen.LoadComplete();
          // On timeout the completion flag is also set true, which leaves the data service in the
          // same state as after a success.
          _dataService.CalibrationZeroEFOCompleted = true;
          this.IsEnabled = true;
        }
      }
    }

    /// <summary>
    /// Handles the data service's report that the device stopped answering.
    /// </summary>
    private void _dataService_DeviceNotResponde(object sender, EventArgs e)
    {
      // The data service passes a bool as the sender instead of the source object. Any other
      // sender is ignored. False is ignored as well, inside ClosedConnection.
      if (!(sender is bool))
        return;
      ClosedConnection((bool)sender);
    } 

    // показ окна, которое пишет, что нужен перезапуск устройства
    void _dataService_RESTORE_EEPROM_HAS_RESPONDE(object sender, EventArgs e)
    {
      App.splashScreen.AddMessage("Please wait for restart device", 500);
    }
    
    //чтение получаемых данных
    void ReadRealTimeData_Tick(object sender, EventArgs e)
    {
      // Each tick takes only the motor state and the battery level from the reply. Angles and
      // encoder values come from the other two timers, so the RealTimeData object is updated field
      // by field, not replaced.
      try
      {
        // The callback receives the reading or an exception. Exceptions thrown by the call itself
        // reach the catch below and are shown to the user.
        _dataService.ReadRealTimeData((item, ex) =>
        {
          if (ex != null)
          {
            // After a read error the timer and the data service flag are set on again, so the next
            // tick tries again and polling does not stop.
            IsReadReadlTimeData = true;
            return;
          }
          RealTimeData.MotorsTurnedON = item.MotorsTurnedON;
          RealTimeData.BAT_LEVEL = item.BAT_LEVEL;
          // With pan disabled, yaw is forced to 0 here and in the other two callbacks, so no yaw
          // value from the device is shown.
          if (!PanAvailable)
            RealTimeData.STATOR_ROTOR_ANGLE_YAW = 0;
          // проверяем состояние моторов и в случае изменений что то делаем
          if (RealTimeData.MotorsTurnedON)
          { 
            // The button text is derived from each reading, so it follows the device state, not
            // the last click.
            MotorsTurnedONToolTip = "Turn all motors off";
            MotorsOnOff = "Off";
          }
          else
          { 
            MotorsTurnedONToolTip = "Turn all motors on";
            MotorsOnOff = "On";
          }
        });
      }
      catch (Exception ex)
      {
        // An exception from the call itself is shown in a dialog. The timer keeps running.
        App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
      }
    }

    // чтение углов относительно начала координат
    void ReadRealAngles_Tick(object sender, EventArgs e)
    {
      // Copies the three stator-rotor angles into RealTimeData. With pan disabled, yaw is
      // overwritten with 0 right after the copy.
      try
      {
        _dataService.ReadRealAngles((item, ex) =>
        {
          if (ex != null)
          {
            // As with the other polling callbacks, a read error sets the timer on again so that
            // the next tick retries.
            IsReadRealAngles = true;
            return;
          }
          RealTimeData.STATOR_ROTOR_ANGLE_PITCH = item.STATOR_ROTOR_ANGLE_PITCH;
          RealTimeData.STATOR_ROTOR_ANGLE_ROLL = item.STATOR_ROTOR_ANGLE_ROLL;
          RealTimeData.STATOR_ROTOR_ANGLE_YAW = item.STATOR_ROTOR_ANGLE_YAW;
          if (!PanAvailable)
            RealTimeData.STATOR_ROTOR_ANGLE_YAW = 0;
        });
      }
      catch (Exception ex)
      {
        App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
      }
    }

    // чтение показаний порта MCU (STM32)
    void ReadDebugEnv3_Tick(object sender, EventArgs e)
    {
      // Copies the three raw encoder readings into RealTimeData. ENC_RAW_Y is zeroed when pan is
      // disabled.
      try
      {
        _dataService.ReadDebugEnv3((item, ex) =>
        {
          if (ex != null)
          {
            IsReadDebugEnv3 = true;
            return;
          }
          RealTimeData.ENC_RAW_P = item.ENC_RAW_P;
          RealTimeData.ENC_RAW_R = item.ENC_RAW_R;
          RealTimeData.ENC_RAW_Y = item.ENC_RAW_Y;
          if (!PanAvailable)
            RealTimeData.ENC_RAW_Y = 0;
        });
      }
      catch (Exception ex)
      {
        App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
      }
    } 
    
    // заполнение `портои` в окне ``подключения`` и выбор пользователем
    void CheckConnection_Tick(object sender, EventArgs e)
    {
      // Refreshes the port list while disconnected. An error skips the tick, and the next tick
      // tries again one second later.
      _dataService.GetData((item, error) =>
      {
        if (error != null)
        {
          return;
        }

        // A new collection is assigned so that the PortsName setter runs its restore check.
        // Example: the selected COM3 disappears, cbPortName_SelectionChanged parks it and blanks
        // the selection, which also blanks setting.MaximaPort. When a later list contains COM3
        // again, the PortsName setter selects it, and the assignment below reads COM3 back from
        // setting.
        PortsName = new ObservableCollection<string>(item);
        // COM порт, по умолчанию
        SelectedPortName = setting.MaximaPort;
      });
    }
    #endregion

    #region == коллекции ==
    /// <summary>
    /// The profile shown and edited in the window. The setter ignores null. It swaps the expand
    /// icons, checks only the button for the chosen profile, moves the PropertyChanged subscription
    /// to the new profile and broadcasts it through the Messenger.
    /// </summary>
    public ProfileData SelectedProfile
    {
      get
      {
        return _SelectedProfile;
      }
      set
      {
        if (value != null)
        {
          // Pack URIs into this assembly. The previous selection gets the plus icon and the new
          // one the minus icon.
          if (_SelectedProfile != null)
            _SelectedProfile.UriImage = "/ZenviTia Control;component/Image/Plus.png";
          value.UriImage = "/ZenviTia Control;component/Image/Minus.png";

          // IDs 0 to 4 map to the buttons Profile1 to Profile5. The device and sensors
          // pseudo-profiles and unknown IDs clear every check mark.
          switch (value.ProfileId)
          {
            case SENSORS_PROFILE_ID:
            case DEVICE_PROFILE_ID:
              IsCheckedAllProfiles = IsCheckedProfile1 = IsCheckedProfile2 = IsCheckedProfile3 = IsCheckedProfile4 = IsCheckedProfile5 = false;
              break;
            case ALL_PROFILES_ID:
              IsCheckedAllProfiles = true;
              IsCheckedProfile1 = IsCheckedProfile2 = IsCheckedProfile3 = IsCheckedProfile4 = IsCheckedProfile5 = false;
              break;
            case 0:
              IsCheckedProfile1 = true;
              IsCheckedAllProfiles = IsCheckedProfile2 = IsCheckedProfile3 = IsCheckedProfile4 = IsCheckedProfile5 = false;
              break;
            case 1:
              IsCheckedProfile2 = true;
              IsCheckedAllProfiles = IsCheckedProfile1 = IsCheckedProfile3 = IsCheckedProfile4 = IsCheckedProfile5 = false;
              break;
            case 2:
              IsCheckedProfile3 = true;
              IsCheckedAllProfiles = IsCheckedProfile1 = IsCheckedProfile2 = IsCheckedProfile4 = IsCheckedProfile5 = false;
              break;
            case 3:
              IsCheckedProfile4 = true;
              IsCheckedAllProfiles = IsCheckedProfile1 = IsCheckedProfile2 = IsCheckedProfile3 = IsCheckedProfile5 = false;
              break;
            case 4:
              IsCheckedProfile5 = true;
              IsCheckedAllProfiles = IsCheckedProfile1 = IsCheckedProfile2 = IsCheckedProfile3 = IsCheckedProfile4 = false;
              break;
            default:
              IsCheckedAllProfiles = IsCheckedProfile1 = IsCheckedProfile2 = IsCheckedProfile3 = IsCheckedProfile4 = IsCheckedProfile5 = false;
              break;
          }
          // The old profile must be unsubscribed. Otherwise edits to a profile that is no longer
          // selected would still run the all-profiles copy and the marker refresh.
          if (_SelectedProfile != null)
            _SelectedProfile.PropertyChanged -= SelectedProfile_PropertyChanged;
          _SelectedProfile = value;
          _SelectedProfile.PropertyChanged += SelectedProfile_PropertyChanged;
          // Other listeners receive the new profile through the Messenger before the change
          // notification below is raised.
          Messenger.Default.Send<ProfileData>(value);
          NotifyPropertyChanged(() => SelectedProfile);
        }
      }
    }

    public RealData RealTimeData
    {
      get
      {
        return _RealTimeData;
      }
      set
      {
        // Null is ignored, so a binding or message can never leave RealTimeData empty after
        // construction.
        if (value != null)
        {
          _RealTimeData = value;
          NotifyPropertyChanged(() => RealTimeData);
        }
      }
    }

    /// <summary>
    /// Turns the button text into the wanted motor state.
    /// </summary>
    private void MotorsOn_Off()
    {
      // Example: with the motors off the text is "On", the comparison gives true, and the
      // MotorsTurnedON setter switches the motors on.
      MotorsTurnedON = MotorsOnOff == "On";
    }

    /// <summary>
    /// The getter reads the last reported state from RealTimeData. The setter asks the device to
    /// switch and updates the button only after the device agrees.
    /// </summary>
    public bool MotorsTurnedON
    {
      get
      {
        return RealTimeData.MotorsTurnedON;
      }
      set
      {

        // Nothing is sent when the wanted state equals the last reading.
        if (RealTimeData.MotorsTurnedON != value)
        {
          // Polling is paused while the switch command runs, so the timers do not talk to the
          // device at the same time. The three flags are set on again only after TurnONOFFMotors
          // returns true.
          IsReadReadlTimeData = false;
          IsReadRealAngles = false;
          IsReadDebugEnv3 = false;
          // обращаемся к устройству, записываем в свойство motorsTurnedON значение и возвращаем ответ ПОСЛЕ!
          if (this.TurnONOFFMotors(value))
          {
            IsReadReadlTimeData = true;
            IsReadRealAngles = true;
            IsReadDebugEnv3 = true;
            RealTimeData.MotorsTurnedON = value;
            if (value)
            {
              MotorsTurnedONToolTip = "Turn all motors off";
              MotorsOnOff = "Off";
            }
            else
            {
              MotorsTurnedONToolTip = "Turn all motors on";
              MotorsOnOff = "On";
            }
          }
        }
        // Raised even when nothing changed, so a bound control re-reads the getter and shows the
        // device state after a refused switch.
        NotifyPropertyChanged(() => MotorsTurnedON);
      }
    }

    /// <summary>
    /// Null is ignored. MotorsOn_Off compares this text with "On", so only "On" and "Off" are
    /// assigned here.
    /// </summary>
    public string MotorsOnOff
    {
      get
      {
        return _MotorsOnOff;
      }
      set
      {
        if (value != null)
        {
          _MotorsOnOff = value;
          NotifyPropertyChanged(() => MotorsOnOff);
        }
      }
    }

    // отвечает за отображение режима в заголовке окна
    public string MainWindowName
    {
      // The title is computed on each read from the stored application mode.
      get
      {
        string Result = "ZenviTia Control";
        if (SelectedApplicationMode == COMConnection.GlobalEnum.ApplicationMode.Standard)
        {
          Result += " - Standard Mode";
        }
        else if (SelectedApplicationMode == COMConnection.GlobalEnum.ApplicationMode.Advanced)
        {
          Result += " - Advanced Mode";
        }
        return Result;
      }
      set
      {
        // The setter stores nothing. Assigning any non-null value only raises the notification, so
        // the binding reads the computed title again.
        if (value != null)
        {
          NotifyPropertyChanged(() => MainWindowName);
        }
      }
    }

    /// <summary>
    /// Tooltip for the motor button, kept in step with MotorsOnOff by the polling callback and the
    /// MotorsTurnedON setter.
    /// </summary>
    public string MotorsTurnedONToolTip
    {
      get
      {
        return _MotorsTurnedONToolTip;
      }
      set
      {
        if (value != null)
        {
          _MotorsTurnedONToolTip = value;
          NotifyPropertyChanged(() => MotorsTurnedONToolTip);
        }
      }
    }
  
    /// <summary>
    /// Null is ignored. The collection may be replaced as a whole, so code that holds a reference
    /// to the old list does not see later reads.
    /// </summary>
    public ProfileDataCollection ProfileList
    {
      get
      {
        return _ProfileList;
      }
      set
      {
        if (value != null)
        {
          _ProfileList = value;
          NotifyPropertyChanged(() => ProfileList);
        }
      }
    }

    /// <summary>
    /// Rebuilds the device baseline from the current profile list through Clone, keeping ID, name,
    /// file name and description. Callers run it right after ProfileList was filled from the
    /// device, so the baseline is taken from what was just read.
    /// </summary>
    private void CopyProfileListToDeviceProfileList()
    {
      // The list is cleared in place, not replaced, so code that holds a reference to
      // _DeviceProfileList keeps working with the same object.
      _DeviceProfileList.Clear();
      foreach (var item in this.ProfileList)
      {
        _DeviceProfileList.Add(item.Clone(item.ProfileId, item.ProfileName, item.ProfileFileName, item.ProfileDesctription));
      }
    }
    
    // получает выбранный пользователем `порт`
    public string SelectedPortName
    {
      // The chosen port name.
      get
      {
        return _SelectedPortName;
      }
      // Null is ignored. Each accepted value is written through to setting.MaximaPort, so the last
      // chosen port is saved at closing and reselected by CheckConnection_Tick every second.
      set
      {
        if (value != null)
        {
          _SelectedPortName = value;
          // During construction setting may still be null, so the write-through is skipped. The
          // constructor assigns this property only after setting exists.
          if (setting != null)
          {
            setting.MaximaPort = value;
          }
          NotifyPropertyChanged(() => SelectedPortName);
        }
      }
    }
    
    // для получения индекса и сохранения, при следующем запуске оно вернет выбранную тему прошлый раз
    public int SelectedStyleIndex
    {
      // The color theme index. The setter writes it through to setting in the same way as the port
      // name.
      get
      {
        return _SelectedStyleIndex;
      }
      set
      {
        _SelectedStyleIndex = value;
        if (setting != null)
        {
          setting.StyleIndex = value;
        }
        NotifyPropertyChanged(() => SelectedStyleIndex);
      }
    }
   
    /// <summary>
    /// The port names offered in the combo box, replaced each second by CheckConnection_Tick.
    /// </summary>
    public ObservableCollection<string> PortsName
    {
      get
      {
        return _PortsName;
      }
      set
      {
        if (value != null)
        {
          _PortsName = value;
          // The restore runs only when a name is parked, the selection is blank and the new list
          // contains the parked name. The parked name is then cleared, so it is restored once.
          if (_parkedPortName != string.Empty && SelectedPortName == string.Empty && value.Contains(_parkedPortName))
          {
            // чтобы port name оставался выбранным после connect - disconnect
            SelectedPortName = _parkedPortName;
            _parkedPortName = string.Empty;
          }
          NotifyPropertyChanged(() => PortsName);
        }
      }
    }

    /// <summary>
    /// Bound to the enabled state of the port box, and set only through the ConnectButton setter
    /// outside the constructor.
    /// </summary>
    public bool EnableSelectedPort
    {
      get
      {
        return _EnableSelectedPort;
      }
      set
      {
        _EnableSelectedPort = value;
        NotifyPropertyChanged(() => EnableSelectedPort);
      }
    }

    /// <summary>
    /// Text of the connect button, read back by Connect and UpdateFirmwares as the connection
    /// state.
    /// </summary>
    public string ConnectButton
    {
      get
      {
        return _ConnectButton;
      }
      set
      {
        if (value != null)
        {
          // Only the exact text "Connect" enables the port box. Any other text disables it, so the
          // port cannot be changed while connected.
          if (value == "Connect")
          {
            // меняем состояние папки "COM Port"
            EnableSelectedPort = true;
          }
          else
          {
            // меняем состояние папки "COM Port"
            EnableSelectedPort = false;
          }
          _ConnectButton = value;
          NotifyPropertyChanged(() => ConnectButton);
        }
      }
    }

    /// <summary>
    /// Null is ignored. SetConnectButtonState sets it together with the button text.
    /// </summary>
    public string ConnectButtonToolTip
    {
      get
      {
        return _ConnectButtonToolTip;
      }
      set
      {
        if (value != null)
        {
          _ConnectButtonToolTip = value;
          NotifyPropertyChanged(() => ConnectButtonToolTip);
        }
      }
    }
    #endregion

    #region == Information ==
    /// <summary>
    /// Board information fields. Null is ignored, so Connect replaces a missing value with "----"
    /// before assigning.
    /// </summary>
    public string BOARD_VER
    {
      get
      {
        return _BOARD_VER;
      }
      set
      {
        if (value != null)
        {
          _BOARD_VER = value;
          NotifyPropertyChanged(() => BOARD_VER);
        }
      }
    }

    public string FRW_EXTRA_ID
    {
      get
      {
        return _FRW_EXTRA_ID;
      }
      set
      {
        if (value != null)
        {
          _FRW_EXTRA_ID = value;
          NotifyPropertyChanged(() => FRW_EXTRA_ID);
        }
      }
    }
    #endregion
 
    /// <summary>
    /// The change markers for Profile1 to Profile5 follow, paired by index with
    /// _DeviceProfileList[0] to [4] in CheckModificationState.
    /// </summary>
    public Visibility WasChangedProfile1 
    {
      get
      {
        return _WasChangedProfile1;
      }
      set
      {
        _WasChangedProfile1 = value;
        NotifyPropertyChanged(() => WasChangedProfile1);
      }
    }
    
    public Visibility WasChangedProfile2
    {
      get
      {
        return _WasChangedProfile2;
      }
      set
      {
        _WasChangedProfile2 = value;
        NotifyPropertyChanged(() => WasChangedProfile2);
      }
    }

    public Visibility WasChangedProfile3
    {
      get
      {
        return _WasChangedProfile3;
      }
      set
      {
        _WasChangedProfile3 = value;
        NotifyPropertyChanged(() => WasChangedProfile3);
      }
    }

    public Visibility WasChangedProfile4
    {
      get
      {
        return _WasChangedProfile4;
      }
      set
      {
        _WasChangedProfile4 = value;
        NotifyPropertyChanged(() => WasChangedProfile4);
      }
    }

    public Visibility WasChangedProfile5
    {
      get
      {
        return _WasChangedProfile5;
      }
      set
      {
        _WasChangedProfile5 = value;
        NotifyPropertyChanged(() => WasChangedProfile5);
      }
    }

    public Visibility WasChangedAllProfilesProfileMode
    {
      get
      {
        return _WasChangedAllProfilesProfileMode;
      }
      set
      {
        _WasChangedAllProfilesProfileMode = value;
        NotifyPropertyChanged(() => WasChangedAllProfilesProfileMode);
      }
    }

    public Visibility WasChangedAllProfilesDeviceMode
    {
      get
      {
        return _WasChangedAllProfilesDeviceMode;
      }
      set
      {
        _WasChangedAllProfilesDeviceMode = value;
        NotifyPropertyChanged(() => WasChangedAllProfilesDeviceMode);
      }
    }

    public Visibility WasChangedAllProfilesSensorsMode
    {
      get
      {
        return _WasChangedAllProfilesSensorsMode;
      }
      set
      {
        _WasChangedAllProfilesSensorsMode = value;
        NotifyPropertyChanged(() => WasChangedAllProfilesSensorsMode);
      }
    }

    /// <summary>
    /// Whether restricted features are offered. VerifyBoardInfo sets it from the version checks,
    /// and the constructor starts it at true.
    /// </summary>
    public bool Available
    {
      get
      {
        return _Available;
      }
      set
      {
        _Available = value;
        NotifyPropertyChanged(() => Available);
      } 
    }

    /// <summary>
    /// Stored in the static GlobalSettings.PanAvailable, not in a field, so every reader of that
    /// static sees the same value. When it is false, the polling callbacks zero the yaw readings
    /// and Connect turns off IsEnableFrameImu on the active profile.
    /// </summary>
    public bool PanAvailable
    {
      get
      {
        return GlobalSettings.PanAvailable;
      }
      set
      {
        // The value is written to the static before notifying, so bindings that read it after the
        // notification get the new value.
        GlobalSettings.PanAvailable = value;
        NotifyPropertyChanged(() => PanAvailable);
      }
    }

    #region == Information FirmWare(железо), Hardware(плата), Serial(серийник), Production(дата производства) ==

    public string FIRMWARE_VER
    {
      get
      {
        return _FIRMWARE_VER;
      }
      set
      {
        if (value != null)
        {
          _FIRMWARE_VER = value;
          NotifyPropertyChanged(() => FIRMWARE_VER);
        }
      }
    }

    public string HARDWARE_VER
    {
      get
      {
        return _HARDWARE_VER;
      }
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
      get
      {
        return _SERIAL_NUMBER;
      }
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
      get
      {
        return _PRODUTION_DATE;
      }
      set
      {
        if (value != null)
        {
          _PRODUTION_DATE = value;
          NotifyPropertyChanged(() => PRODUTION_DATE);
        }
      }
    }
    #endregion

    #region == коллекция We are in the Connected ==
    private bool _IsEnabled;
    /// <summary>
    /// Enables the tabs. Set true once a board passes the checks and false on disconnect and during
    /// the encoder calibrations and EEPROM operations.
    /// </summary>
    public bool IsEnabled
    {
      get
      {
        return _IsEnabled;
      }
      set
      {
        _IsEnabled = value;
        NotifyPropertyChanged(() => IsEnabled);
      }
    }
    
    /// <summary>
    /// Read-only view of a global flag. No notification is raised here, so changes to
    /// GlobalSettings are seen only when the binding reads it again.
    /// </summary>
    public bool EnableFollowModeMix
    {
      get
      {
        return GlobalSettings.EnableFollowModeMix;
      }
    }

    public bool EnableDeviceJoystickSetpoint
    {
      get
      {
				// Follows the application mode. The SelectedApplicationMode setter raises its
				// notification.
				return SelectedApplicationMode == COMConnection.GlobalEnum.ApplicationMode.Advanced;
			} 
    }

    /// <summary>
    /// Connect raises this notification after each attempt that reached GetAllData, so the binding
    /// re-reads the flag for the board just read.
    /// </summary>
    public bool EnableSensorsEncodersMotorCalibration
    {
      get
      {
        return GlobalSettings.IsFrameCamAngleCoreVersion;
      }
    }

    private bool _IsConfigMode;

    /// <summary>
    /// False when GlobalSettings reports Control mode, which the constructor checks once.
    /// </summary>
    public bool IsConfigMode
    {
      get
      {
        return this._IsConfigMode;
      }
      set
      {
        this._IsConfigMode = value;
        NotifyPropertyChanged(() => IsConfigMode);
      }
    }

    /// <summary>
    /// Returns the name of a Visibility value as a string for the binding, computed from the
    /// application mode on each read.
    /// </summary>
    public string VisibilityAdvanced
    {
      get
      {
        if (SelectedApplicationMode == COMConnection.GlobalEnum.ApplicationMode.Standard)
        {
          // Advanced controls are collapsed in Standard mode. Every other mode value shows them.
          return Visibility.Collapsed.ToString();
        }
        return Visibility.Visible.ToString();
      }
      set
      {
        if (value != null)
        {
          NotifyPropertyChanged(() => VisibilityAdvanced);
        }
      }
    }

    // включение / выключение чтения данных реального времени
    public bool IsReadReadlTimeData
    {
      // Reports the timer state, not the data service flag. The setter keeps the two equal.
      get
      {
        return ReadRealTimeData.Enabled;
      }
      set
      {
        // One assignment switches both the timer and the data service's READ_REALTIME flag, so the
        // two do not disagree. The other two IsRead properties follow the same pattern. Many
        // commands set all three false before they talk to the device and true afterwards.
        ReadRealTimeData.Enabled = _dataService.READ_REALTIME = value;
        NotifyPropertyChanged(() => IsReadReadlTimeData);
      }
    }

    // включение / выключение чтения углов
    public bool IsReadRealAngles
    {
      // Angle polling, switched together with the data service's READ_REALANGLES flag.
      get
      {
        return ReadRealAngles.Enabled;
      }
      set
      {
        // The chained assignment sets the data service flag first and then the timer, from the
        // same value.
        ReadRealAngles.Enabled = _dataService.READ_REALANGLES = value;
        NotifyPropertyChanged(() => IsReadRealAngles);
      }
    }

    // включение / выключение чтения показаний MCU
    public bool IsReadDebugEnv3
    {
      // Encoder polling, switched together with the data service's READ_DEBUGENV3 flag.
      get
      {
        return ReadDebugEnv3.Enabled;
      }
      set
      {
        // As with the other two, false both stops the timer and tells the data service not to read
        // this data.
        ReadDebugEnv3.Enabled = _dataService.READ_DEBUGENV3 = value;
        NotifyPropertyChanged(() => IsReadDebugEnv3);
      }
    }

    public ObservableCollection<MetroColor> MetroColorList
    {
      get
      {
        return _MetroColorList;
      }
      set
      {
        if (value != null)
        {
          _MetroColorList = value;
          NotifyPropertyChanged(() => MetroColorList);
        }
      }
    }

    /// <summary>
    /// Index into MetroColorList, written through to setting for the next start.
    /// </summary>
    public int SelectedMetroColor
    {
      get
      {
        return _SelectedMetroColor;
      }
      set
      {
        _SelectedMetroColor = value;
        // The check matters only during construction. Afterwards setting always exists.
        if (setting != null)
        {
          setting.ColorIndex = value;
        }
        NotifyPropertyChanged(() => SelectedMetroColor);
      }
    }

    /// <summary>
    /// Check state of the first profile button. The setter stores and notifies without further
    /// logic, and the SelectedProfile setter decides which button is checked.
    /// </summary>
    public bool IsCheckedProfile1
    {
      get
      {
        return _IsCheckedProfile1;
      }
      set
      {
        _IsCheckedProfile1 = value;
        NotifyPropertyChanged(() => IsCheckedProfile1);
      }
    }

    public bool IsCheckedProfile2
    {
      get
      {
        return _IsCheckedProfile2;
      }
      set
      {
        _IsCheckedProfile2 = value;
        NotifyPropertyChanged(() => IsCheckedProfile2);
      }
    }

    public bool IsCheckedProfile3
    {
      get
      {
        return _IsCheckedProfile3;
      }
      set
      {
        _IsCheckedProfile3 = value;
        NotifyPropertyChanged(() => IsCheckedProfile3);
      }
    }

    public bool IsCheckedProfile4
    {
      get
      {
        return _IsCheckedProfile4;
      }
      set
      {
        _IsCheckedProfile4 = value;
        NotifyPropertyChanged(() => IsCheckedProfile4);
      }
    }

    public bool IsCheckedProfile5
    {
      get
      {
        return _IsCheckedProfile5;
      }
      set
      {
        _IsCheckedProfile5 = value;
        NotifyPropertyChanged(() => IsCheckedProfile5);
      }
    }

    /// <summary>
    /// Checked when the merged all-profiles entry is selected.
    /// </summary>
    public bool IsCheckedAllProfiles
    {
      get
      {
        return _IsCheckedAllProfiles;
      }
      set
      {
        _IsCheckedAllProfiles = value;
        NotifyPropertyChanged(() => IsCheckedAllProfiles);
      }
    }

    // режим работы приложения, хранится в настройках
    public COMConnection.GlobalEnum.ApplicationMode SelectedApplicationMode
    {
      get
      {
        // Stored as an int in the application settings, not in a field. The getter casts it back
        // on each read, so any part of the program that changes the setting is seen here.
        return (COMConnection.GlobalEnum.ApplicationMode)ControlCameraStabilization.Properties.Settings.Default.SelectedApplicationMode;
      }
      set
      {
        // The mode is saved at once, so it survives a restart even without RibbonWindow_Closing
        // running.
        ControlCameraStabilization.Properties.Settings.Default.SelectedApplicationMode = (int)value;
        // Saving here stores every application setting, not only the mode.
        ControlCameraStabilization.Properties.Settings.Default.Save();
        if (SelectedApplicationMode == COMConnection.GlobalEnum.ApplicationMode.Standard)
        {
          SelectedApplicationModeText = string.Format("Standard");
          SelectedApplicationModeTooltip = string.Format("Switch to the advanced settings");
          // Switching to Standard recalculates the PID values of each profile in ProfileList
          // through Calculate_PID. Switching to Advanced leaves the values as they are.
          foreach (ProfileData item in ProfileList)
          {
            item.Calculate_PID();
          }
        }
        else if (SelectedApplicationMode == COMConnection.GlobalEnum.ApplicationMode.Advanced)
        {
          SelectedApplicationModeText = string.Format("Advanced");
          SelectedApplicationModeTooltip = string.Format("Switch to the standard settings");
        }
        NotifyPropertyChanged(() => SelectedApplicationMode);
        // EnableDeviceJoystickSetpoint is computed from the mode, so it is notified together with
        // it. ChangeApplicationMode notifies the title and visibility properties.
        NotifyPropertyChanged(() => EnableDeviceJoystickSetpoint);
      }
    }

    /// <summary>
    /// Label for the mode button, assigned by the SelectedApplicationMode setter.
    /// </summary>
    public string SelectedApplicationModeText
    {
      get
      {
        return _SelectedApplicationModeText;
      }
      set
      {
        if (value != null)
        {
          _SelectedApplicationModeText = value;
          NotifyPropertyChanged(() => SelectedApplicationModeText);
        }
      }
    }

    public string SelectedApplicationModeTooltip
    {
      get
      {
        return _SelectedApplicationModeTooltip;
      }
      set
      {
        if (value != null)
        {
          _SelectedApplicationModeTooltip = value;
          NotifyPropertyChanged(() => SelectedApplicationModeTooltip);
        }
      }
    }
    #endregion
    
    #region == create folder ==
    /// <summary>
    /// Makes sure a subfolder of a fixed folder under the user's documents folder exists before a
    /// file dialog opens there.
    /// </summary>
    private void CreateFolder(string folderName)
    {
      // Environment.SpecialFolder.Personal resolves to the user's documents folder on Windows.
      string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZenviTia Systems", folderName);
      // Directory.CreateDirectory also creates missing parent folders, so the fixed parent folder
      // does not need to exist beforehand.
      if (!Directory.Exists(path))
      {
        Directory.CreateDirectory(path);
      }
    }
    #endregion

    #region == вкладка "Profiles" ==
    /// <summary>
    /// All command properties are assigned once in the constructor. The private setters keep the
    /// view from replacing them.
    /// </summary>
    public GalaSoft.MvvmLight.Command.RelayCommand<string> ConnectCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand AboutCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand MotorsOn_OffCommnad { get; private set; }
    
    public GalaSoft.MvvmLight.Command.RelayCommand MotorsDeleteCalibrationCommnad { get; private set; }
    
    public GalaSoft.MvvmLight.Command.RelayCommand MotorsCalibrateCommnad { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand ReadProfileCommand { get; private set; }
  
    public GalaSoft.MvvmLight.Command.RelayCommand WriteProfileCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand SaveProfileCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand LoadProfileCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand ReadDeviceCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand WriteDeviceCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand SaveDeviceCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand LoadDeviceCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand ReadSensorsCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand WriteSensorsCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand SaveSensorsCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand LoadSensorsCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand CameraIMUClickCommand { get; private set; }
    
    public GalaSoft.MvvmLight.Command.RelayCommand FrameIMUClickCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand<int> CalibrationACCCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand<int> CalibrationGYROCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand<int> RestoreCalibrationACCCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand<int> RestoreCalibrationGYROCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand RestoreALLCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand CalibrationEFOCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand CalibrationZeroCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand ResetEFOCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand ResetZeroCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand SetBatteryDisableCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand OPEN_FILE_RESTORE_EPROMCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand SAVE_FILE_CREATE_EPROMCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand RESTORE_EEPROM_U7_FROM_U27Command { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand BACKUP_EEPROM_U7_TO_U27Command { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand UpdateFirmwareCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand<int> SetProfileCommand { get; private set; }

    public GalaSoft.MvvmLight.Command.RelayCommand ChangeApplicationModeCommand { get; private set; }
    #endregion

    #region == Команды ==
    // connect/disconnect
    private void Connect(string port_name)
    {
      // Set inside the GetAllData callback and read after the try block. The consistency check
      // therefore runs only when the callbacks completed before Connect returns.
      bool CheckDeviceSensersRequired = false;
      // With the button showing Disconnect, this closes the port, stops polling and resets the
      // displayed data. Otherwise it opens the port, reads profiles and board information, checks
      // versions and starts polling. The nested callbacks set the order: Open, then GetAllData,
      // then VerifyBoardInfo, then profile setup and timer start.
      try
      {
        // проверка, что пользователь что-то выбрал в поле `Port Name`, only connect!!!
        if (port_name == null || port_name == string.Empty)
        {
          App.ActivateSplashWindow();
          App.splashScreen.AddMessage("Please choose the port which shall be used for the connection.", 2000);
          App.splashScreen.LoadComplete();
          return;
        }

        // Cleared on every attempt, so that a later loss of the device is handled again by
        // ClosedConnection.
        _isDisconnected = false;
        // это место в интерфейсе, которое меняется, чтобы показать подключено ли устройство
        if (ConnectButton == "Disconnect")
        {
          // The polling flags are set off before the error check inside the callback, so polling
          // stops even when closing the port reports an error.
          _dataService.Close((result, error) =>
          {
            // The appropriate functions do not call their events
            IsReadReadlTimeData = false;
            IsReadRealAngles = false;
            IsReadDebugEnv3 = false;

            if (error != null)
            {
              return;
            }
            // The rest of the disconnect runs only when Close reported no error.
            this.SetConnectButtonState(false);
            //отключаем вкладки в случае отключения устройства
            IsEnabled = false;
            // запускаем таймер, на случай если будут внешние события
            CheckConnection.Start();
            // Resets the displayed data and the profile lists to the disconnected placeholders.
            Disconnect();

          });
        }
        else
        {
          // Open reports through the callback. An error ends the attempt without a message, and
          // only a false result tells the user that the port could not be opened.
          _dataService.Open(port_name, (result, error) =>
          {
            if (error != null)
              return;

            // A false result means the port could not be opened. The button stays on Connect, and
            // CheckConnection keeps listing ports.
            if (result == false)
            {
              // port выбран неправильно
              App.ActivateSplashWindow();
              App.splashScreen.AddMessage("The serial port could not be opened.", 3000);
              App.splashScreen.LoadComplete();
              return;
            }
            // чтение информации с устройства
            App.ActivateSplashWindow();
            App.splashScreen.AddMessage("Reading device information ");
            // изменение, чтобы показать, что устройство подключено
            this.SetConnectButtonState(true);

            // Reads the profiles and the board information in one request. The button already
            // shows Disconnect at this point, so a failure below must reset it.
            _dataService.GetAllData((items, boardInfo, e) => // boardInfo - информация
            {
              // если ошибка, то появляется сообщение, что устройств не получило ответа
              if (e != null)
              {
                // The appropriate functions do not call their events
                IsReadReadlTimeData = false;
                IsReadRealAngles = false;
                IsReadDebugEnv3 = false;

                App.splashScreen.AddMessage("The core firmware could not be accessed.", 2000);

                // After a failed read the port is closed again and the button reset, so the user
                // can try another port.
                _dataService.Close((close_result, close_error) =>
                {
                  if (close_error != null)
                    return;
                  this.SetConnectButtonState(false);
                  App.splashScreen.LoadComplete();
                });
                return;
              }
              // A non-zero USB_STATUS only changes the message. The version check and the profile
              // setup still run.
              if (boardInfo.USB_STATUS != 0)
                App.splashScreen.AddMessage("The data could not be loaded.");
              else
                App.splashScreen.AddMessage("The data has been loaded successfully.");

              // A false result has already made VerifyBoardInfo call Connect, which closed the
              // port, so nothing below this block is set up for a rejected board.
              if (VerifyBoardInfo(boardInfo))
              {
                // With no profiles reported, one empty ProfileData stands in so that bindings and
                // SelectedProfile have something to show. With one item instead of five,
                // PrepareAllProfiles returns early.
                if (items.Count == 0)
                {
                  // устанавливаем заглушки
                  ProfileList = new ProfileDataCollection();
                  ProfileList.Add(new ProfileData());
                  // If the user is on the Device or Sensors tab, that tab's pseudo-profile stays
                  // selected instead of the placeholder.
                  switch (CurrentlySelectedTab)
                  {
                    case AvailableTabs.Device:
                      SelectedProfile = _DeviceProfile;
                      break;

                    case AvailableTabs.Sensors:
                      SelectedProfile = _SensorsProfile;
                      break;

                    default:
                      SelectedProfile = ProfileList.FirstOrDefault();
                      break;
                  }
                  CopyProfileListToDeviceProfileList();

                  App.splashScreen.AddMessage("The device does not provide any information about profiles.", 2000);
                }
                else
                {
                  // вытаскиваем информацию
                  ProfileList = new ProfileDataCollection(items);
                  // The profile whose ID equals its own CUR_PROFILE_ID is the one active on the
                  // device. FirstOrDefault returns null when no profile matches.
                  SelectedProfile = ProfileList.Where(p => p.ProfileId == p.CUR_PROFILE_ID).FirstOrDefault();
                  LastProfileId = SelectedProfile.ProfileId;

                  // With pan disabled by the hardware type check, the frame IMU option is switched
                  // off in the active profile.
                  if (!PanAvailable && SelectedProfile != null && SelectedProfile.IsEnableFrameImu)
                  {
                    // блокируем IsEnableFrameImu в случае блокировки осевого мотора
                    SelectedProfile.IsEnableFrameImu = false;
                  }

                  if (ProfileList.Count <= 0)
                  {
                    _dataService.Close((close_result, close_error) =>
                    {
                      if (close_error != null)
                        return;   
                      this.SetConnectButtonState(false);
                    });
                  }
                  // The device and sensors pseudo-profiles start from the active profile, and each
                  // gets its own ID back after CopyFrom so that the switches still recognize it.
                  _DeviceProfile.CopyFrom(SelectedProfile);
                  _DeviceProfile.ProfileId = DEVICE_PROFILE_ID;
                  // The baseline is built from the list just read, so right after connecting
                  // nothing shows as changed, apart from what CheckDeviceSensorsConsistency
                  // reports.
                  CopyProfileListToDeviceProfileList();
                  _SensorsProfile.CopyFrom(SelectedProfile);
                  _SensorsProfile.ProfileId = SENSORS_PROFILE_ID;
                  CheckDeviceSensersRequired = true;
                  // Connecting while on the Device or Sensors tab shows that tab's pseudo-profile.
                  // On other tabs the active profile stays selected.
                  switch (CurrentlySelectedTab)
                  {
                    case AvailableTabs.Device:
                      SelectedProfile = _DeviceProfile;
                      break;

                    case AvailableTabs.Sensors:
                      SelectedProfile = _SensorsProfile;
                      break;
                  }
                }
                // A missing value from the board is shown as "----". The field setters would
                // ignore null and keep the text of the previous device.
                BOARD_VER = boardInfo.BOARD_VER == null ? "----" : boardInfo.BOARD_VER;
                FIRMWARE_VER = boardInfo.FIRMWARE_VER == null ? "----" : boardInfo.FIRMWARE_VER;
                HARDWARE_VER = boardInfo.HARDWARE_VER == null ? "----" : boardInfo.HARDWARE_VER;
                SERIAL_NUMBER = boardInfo.SERIAL_NUMBER == null ? "----" : boardInfo.SERIAL_NUMBER;
                PRODUTION_DATE = boardInfo.PRODUTION_DATE == null ? "----" : boardInfo.PRODUTION_DATE;
                FRW_EXTRA_ID = boardInfo.FRW_EXTRA_ID == null ? "----" : boardInfo.FRW_EXTRA_ID;
                // чтобы включить таймер для обновления данных
                this.IsEnabled = true;
                // остановка таймера
                CheckConnection.Stop();

                // если проходит проверка совместимости включаются все три функции с обновлением используемых данных 
                #region Реальное время
                IsReadReadlTimeData = true;
                #endregion
                #region Реальные углы
                // Polling starts only after the board passed VerifyBoardInfo, so a rejected board
                // is not polled from here.
                IsReadRealAngles = true;
                #endregion
                #region Debug 3
                IsReadDebugEnv3 = true;
                #endregion

              }
              // Raised whether or not the checks passed, so the binding re-reads
              // GlobalSettings.IsFrameCamAngleCoreVersion after a board was read.
              NotifyPropertyChanged(() => EnableSensorsEncodersMotorCalibration);
            });
          });
        }
      }
      catch (Exception ex)
      {
        // Any exception in the connection steps is logged and stops all polling, leaving the
        // button text as it was.
        save_logs.saveLog(ex.ToString());
        // прекращаются все процессы по обновлению данных, если ошибка
        IsReadReadlTimeData = false;
        IsReadRealAngles = false;
        IsReadDebugEnv3 = false;
      }

      // удаляем заглушку
      App.splashScreen.LoadComplete();

      // Runs after the splash has closed, so the consistency warning is not hidden behind it.
      if (CheckDeviceSensersRequired)
        CheckDeviceSensorsConsistency();
    }

    /// <summary>
    /// Reacts to edits of the selected profile, the only profile this handler is subscribed to.
    /// </summary>
    private void SelectedProfile_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Changes to the icon and to the file name are bookkeeping, not settings, so they neither
      // spread to other profiles nor change the markers.
      if (e.PropertyName == "UriImage" || e.PropertyName == "ProfileFileName")
        return;

      ProfileData item = sender as ProfileData;
      if (item != null)
      {
        // An edit to the merged entry is copied into each of the five profiles. An edit to a
        // single profile rebuilds the merged entry. Device and sensors edits only refresh the
        // markers below.
        if (item.ProfileId == ALL_PROFILES_ID)
        {
          // Each profile receives the whole merged entry through ApplyProfileFile, then the
          // markers show which profiles now differ from the device.
          foreach (ProfileData profile in ProfileList)
            profile.ApplyProfileFile(item);
        }
        else if (SelectedProfile.ProfileId != DEVICE_PROFILE_ID && SelectedProfile.ProfileId != SENSORS_PROFILE_ID)
        {
          PrepareAllProfiles();
        }
      }
      CheckModificationState();
    }

    /// <summary>
    /// Maps the four version checks from BoardInfo onto feature flags, or rejects the board.
    /// CLOSE_OLD and CLOSE_NEW show a message, call Connect, which closes the port because the
    /// button already reads Disconnect, and return false. HIDE restricts features and ALL enables
    /// them. The later checks set Available true again only when the earlier results were ALL as
    /// well.
    /// </summary>
    private bool VerifyBoardInfo(BoardInfo boardInfo)
    {
      #region Checking the Hardware Board
      // With version checks disabled in the global settings, the board is accepted and Available
      // and PanAvailable keep their current values.
      if (GlobalSettings.DisableVersionChecks)
      {
        // avoid checks by definition
        return true;
      }

      // All four checks are evaluated first. The switches below then handle hardware, control
      // firmware, core firmware and hardware type in that order, and the first rejection ends the
      // method.
      COMConnection.CHECK_VERSION Result_CHECK_Harware = boardInfo.CheckHardwareVersion();
      COMConnection.CHECK_VERSION Result_CHECK_Control = boardInfo.CheckControlVersion();
      COMConnection.CHECK_VERSION Result_CHECK_Core = boardInfo.CheckCoreVersion();
      COMConnection.CHECK_VERSION Result_CHECK_HardwareType = boardInfo.CheckHardwareTypeVersion();

      // Disable all elements in the interface / hide or show buttons
      switch (Result_CHECK_Harware)
      {
        // The hardware check has no CLOSE_NEW case, so that result leaves the flags unchanged and
        // the checks continue.
        case COMConnection.CHECK_VERSION.CLOSE_OLD:
          App.splashScreen.AddMessage(string.Format("Your hardware version is too old, the connection can not be established."), 2000);
          Connect(SelectedPortName);
          return false;

        // HIDE restricts the feature set but keeps pan, so the device is still used.
        case COMConnection.CHECK_VERSION.HIDE:
          Available = false;
          PanAvailable = true;
          break;

        case COMConnection.CHECK_VERSION.ALL:
          Available = true;
          PanAvailable = true;
          break;
      }
      #endregion

      #region Checking the ControlFimware
      switch (Result_CHECK_Control)
      {
        case COMConnection.CHECK_VERSION.CLOSE_OLD:
          App.splashScreen.AddMessage(string.Format("Your control firmware is too old, the connection can not be established."), 2000);
          Connect(SelectedPortName);
          return false;

        case COMConnection.CHECK_VERSION.CLOSE_NEW:
          App.splashScreen.AddMessage(string.Format("Your control firmware is too new, the connection can not be established."), 2000);
          Connect(SelectedPortName);
          return false;

        case COMConnection.CHECK_VERSION.HIDE:
          Available = false;
          PanAvailable = true;
          break;

        case COMConnection.CHECK_VERSION.ALL:
          // Example: hardware HIDE followed by control ALL keeps Available false, because ALL here
          // sets it only when the hardware result was ALL as well.
          if (Result_CHECK_Harware == COMConnection.CHECK_VERSION.ALL)
          {
            Available = true;
            PanAvailable = true;
          }
          break;
      }
      #endregion

      #region Checking for a compatible core
      switch (Result_CHECK_Core)
      {
        case COMConnection.CHECK_VERSION.CLOSE_OLD:
          App.splashScreen.AddMessage(string.Format("Your core firmware is too old, the connection can not be established."), 2000);
          Connect(SelectedPortName);
          return false;

        case COMConnection.CHECK_VERSION.CLOSE_NEW:
          App.splashScreen.AddMessage(string.Format("Your core firmware is too new, the connection can not be established."), 2000);
          Connect(SelectedPortName);
          return false;

        case COMConnection.CHECK_VERSION.HIDE:
          Available = false;
          PanAvailable = true;
          break;

        case COMConnection.CHECK_VERSION.ALL:
          // Core ALL re-enables features only when both earlier checks were ALL too. Otherwise an
          // earlier HIDE stands.
          if (Result_CHECK_Control == COMConnection.CHECK_VERSION.ALL && Result_CHECK_Harware == COMConnection.CHECK_VERSION.ALL)
          {
            Available = true;
            PanAvailable = true;
          }
          break;
      }
      #endregion 

      #region Checking for compliance with the hardware
      // This is the only check that can set PanAvailable to false, and it runs last, so its HIDE
      // or ALL result decides the final pan state.
      switch (Result_CHECK_HardwareType)
      {
        case COMConnection.CHECK_VERSION.CLOSE_OLD:
          App.splashScreen.AddMessage(string.Format("Your hardware type is too old, the connection can not be established."), 2000);
          Connect(SelectedPortName);
          return false;

        case COMConnection.CHECK_VERSION.HIDE:
          // Hardware type HIDE disables pan but leaves Available as the earlier checks set it.
          PanAvailable = false;
          break;

        case COMConnection.CHECK_VERSION.ALL:
          PanAvailable = true;
          break;
      }
      #endregion

      return true;
    }

    /// <summary>
    /// Uses the same comparisons as the first part of CheckModificationState, but also shows a
    /// warning dialog. The pseudo-profiles were just copied from the active profile, so a baseline
    /// entry that differs from them means the profiles on the device do not share the same device
    /// or sensors settings.
    /// </summary>
    private void CheckDeviceSensorsConsistency()
    {
      bool IsChanged = false;
      #region Device
      // One differing profile is enough, so the loop stops at the first difference.
      foreach (ProfileData item in _DeviceProfileList)
      {
        // проверяем есть ли отклонения по `бортовым девайсам` в выставленных параметрах
        if (item.IsDeviceDifferent(_DeviceProfile))
        {
          IsChanged = true;
          // Stops at the first difference, since one is enough to show the marker.
          break;
        }
      }
      WasChangedAllProfilesDeviceMode = IsChanged ? Visibility.Visible : Visibility.Collapsed;
      #endregion
      #region Sensors
      IsChanged = false;
      foreach (ProfileData item in _DeviceProfileList)
      {
        // проверяем есть ли отклонения по `сенсорам` в выставленных параметрах
        if (item.IsSensorsDifferent(_SensorsProfile))
        {
          IsChanged = true;
          break;
        }
      }
      WasChangedAllProfilesSensorsMode = IsChanged ? Visibility.Visible : Visibility.Collapsed;
      #endregion
      #region setting MessageBox
      // When both kinds differ, a single message names both tabs instead of two separate dialogs.
      if (WasChangedAllProfilesDeviceMode == Visibility.Visible && WasChangedAllProfilesSensorsMode == Visibility.Visible)
      {
        Xceed.Wpf.Toolkit.MessageBox.Show("The device and sensors configuration is not consistent. Go to the \"Device\" and the \"Sensors\" tab and write the configuration to your device in order to resolve this error.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
      }
      else if (WasChangedAllProfilesDeviceMode == Visibility.Visible)
      {
        Xceed.Wpf.Toolkit.MessageBox.Show("The device configuration is not consistent. Go to the \"Device\" tab and write the device configuration to your device in order to resolve this error.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
      }
      else if (WasChangedAllProfilesSensorsMode == Visibility.Visible)
      {
        Xceed.Wpf.Toolkit.MessageBox.Show("The sensors configuration is not consistent. Go to the \"Sensors\" tab and write the sensors configuration to your device in order to resolve this error.", "Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
      }
      #endregion
    }

    /// <summary>
    /// Recomputes the change markers. Device and sensors markers compare each baseline entry with
    /// the edited pseudo-profile. The five profile markers compare each profile with its baseline
    /// entry at the same index. The all-profiles marker is on when any of the five is.
    /// </summary>
    private void CheckModificationState()
    {
      bool IsChanged = false;
      #region Device
      // Check status versions `board`
      foreach (ProfileData item in _DeviceProfileList)
      {
        // проверяем есть ли отклонения по `бортовым девайсам` в выставленных параметрах
        if (item.IsDeviceDifferent(_DeviceProfile))
        {
          IsChanged = true;
          break;
        }
      }
      WasChangedAllProfilesDeviceMode = IsChanged ? Visibility.Visible : Visibility.Collapsed;
      #endregion

      #region Sensors
      // Check status versions `sensors`
      IsChanged = false;
      // The sensors comparison also runs over the baseline list, against the sensors
      // pseudo-profile.
      foreach (ProfileData item in _DeviceProfileList)
      {
        // проверяем есть ли отклонения по `сенсорам` в выставленных параметрах
        if (item.IsSensorsDifferent(_SensorsProfile))
        {
          IsChanged = true;
          break;
        }
      }
      WasChangedAllProfilesSensorsMode = IsChanged ? Visibility.Visible : Visibility.Collapsed;
      #endregion

      #region All
      // в случае интерфейсе не 5 профилей, не считаем, ничего не отображаем
      if (_DeviceProfileList.Count != ProfileList.Count)
      {
        // Without equal counts the five per-profile markers and the all-profiles marker keep their
        // previous values.
        return;
      }
      // Для каждого из профилей
      WasChangedProfile1 = _DeviceProfileList[0].IsProfileDifferent(ProfileList[0]) ? Visibility.Visible : Visibility.Collapsed;
      // Entries are paired by index, so both lists must hold the profiles in ID order 0 to 4.
      // Profile2 uses index 1 and Profile5 uses index 4.
      WasChangedProfile2 = _DeviceProfileList[1].IsProfileDifferent(ProfileList[1]) ? Visibility.Visible : Visibility.Collapsed;
      WasChangedProfile3 = _DeviceProfileList[2].IsProfileDifferent(ProfileList[2]) ? Visibility.Visible : Visibility.Collapsed;
      WasChangedProfile4 = _DeviceProfileList[3].IsProfileDifferent(ProfileList[3]) ? Visibility.Visible : Visibility.Collapsed;
      WasChangedProfile5 = _DeviceProfileList[4].IsProfileDifferent(ProfileList[4]) ? Visibility.Visible : Visibility.Collapsed;

      // Check status `all profile`
      IsChanged = WasChangedProfile1 == Visibility.Visible ||
                  WasChangedProfile2 == Visibility.Visible ||
                  WasChangedProfile3 == Visibility.Visible ||
                  WasChangedProfile4 == Visibility.Visible ||
                  WasChangedProfile5 == Visibility.Visible;

      // The all-profiles marker is derived from the five markers, not compared directly.
      WasChangedAllProfilesProfileMode = IsChanged ? Visibility.Visible : Visibility.Collapsed;
      #endregion
    }

    // отключение батареи в выбранном профиле
    private void SetBatteryDisable()
    {
      // Sends the battery setting of the selected profile to the device, then saves the profile
      // locally in binary form.
      try
      {
        // The callback receives a success flag or an exception. An exception shows its message and
        // skips the local save.
        _dataService.SetDisabeBatteryInProfile(SelectedProfile, (item, e) =>
        {
          if (e != null)
          {
            App.splashScreen.MessageErrorShow(e.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, "");
            return;
          }
          // A false reply shows an error, but execution goes on, so the profile is still saved
          // through SaveProfileToBinary.
          if (!item)
            App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, "");
          // Save the data locally
          _dataService.SaveProfileToBinary(SelectedProfile);
        });
      }
      catch (Exception e)
      {
        save_logs.saveLog(e.ToString());
      }
    }

    // call a dialog box "About"
    private void ShowAboutBox()
    {
      // Modal: the main window stays blocked until the About box closes.
      new View.AboutBox().ShowDialog();
    }

    #region == Кнопки "Profiles" ==
    // поочередно читает весь каждый профиль с устройства.
    private void ReadProfile()
    {
      // Rereads the selected profile from the device, or all five when the merged entry is
      // selected, after the user agrees to drop unsaved changes.
      try
      {
        // Returns false only when the selected entry has unsaved changes and the user answers No.
        if (!this.CheckUnsavedChangesInSelectedProfile())
        {
          return;
        }
        App.ActivateSplashWindow();

        // The merged entry has no profile of its own on the device, so it triggers a read of all
        // profiles.
        if (SelectedProfile.ProfileId == ALL_PROFILES_ID)
        {
          App.splashScreen.AddMessage("Reading all profiles…");
          // The fresh list replaces ProfileList, and CheckModificationState then compares it with
          // the baseline in _DeviceProfileList.
          _dataService.GetAllProfiles((list_item, e) =>
          {
            if (e != null)
            {
              App.splashScreen.AddMessage(string.Format("{0}", e.Message));
              App.splashScreen.LoadComplete();
              return;
            }
            // A new collection is assigned, so the ProfileList setter raises its notification for
            // the view.
            ProfileList = new ProfileDataCollection(list_item);
            #region Setting "all profiles"
            // The merged entry is rebuilt from the fresh list before it is selected, so its fields
            // show the values the new profiles share.
            PrepareAllProfiles();
            // Id of all profiles
            _AllProfiles.ProfileId = ALL_PROFILES_ID;
            // choose all profiles
            SelectedProfile = _AllProfiles;
            CheckModificationState();
            #endregion
            App.splashScreen.AddMessage(string.Format("All profiles have been read"));
          });
        }
        else
        {
          App.splashScreen.AddMessage(string.Format("Reading profile {0} …", SelectedProfile.ProfileName));
          _dataService.GetSelectedProfile(SelectedProfile.ProfileId, (item, e) =>
          {
            if (e != null)
            {
              App.splashScreen.AddMessage(string.Format("{0}", e.Message));
              App.splashScreen.LoadComplete();
              return;
            }
            // The profile is located by ID and replaced at the same index, which keeps the list in
            // ID order for the index-based checks.
            ProfileData oldProfile = ProfileList.Where(w => { return w.ProfileId == item.ProfileId; }).FirstOrDefault();
            if (oldProfile != null)
            {
              // IndexOf finds the object just located, so the check only guards against a list
              // that changed in between.
              int index = ProfileList.IndexOf(oldProfile);
              if (index >= 0)
              {
                ProfileList.RemoveAt(index);
                ProfileList.Insert(index, item);
              }
              // Selecting the new object moves the PropertyChanged subscription off the replaced
              // profile.
              SelectedProfile = item;
              // pick up all the profile
              PrepareAllProfiles();
              CheckModificationState();
              App.splashScreen.AddMessage(string.Format("The following profile has been read: {0}", SelectedProfile.ProfileName));
            }
          });
        }
        App.splashScreen.LoadComplete();
      }
      catch (Exception ex)
      {
        save_logs.saveLog(ex.ToString());
      }
    }

    //since the profile in standby mode than does not change the situation is more complicated than original
    private bool WriteOneProfile(int profileNumber, ref ProfileData resultantProfile)
    {
      // Merges the edited profile into a fresh copy read from the device and writes that copy, so
      // fields that ApplyProfileFile does not carry keep the device's current values.
      // profileNumber serves as both the device profile ID and the list index. _ResultantProfile
      // and Result are read right after the calls, so the method relies on the data service
      // running each callback before the call returns.
      ProfileData _ResultantProfile = null;
      App.splashScreen.AddMessage(string.Format("The following profile is going to be written: {0}", ProfileList[profileNumber].ProfileName));
      #region Read params
      // First read: the device's current version of the profile, used as the base for the write.
      _dataService.GetSelectedProfile(profileNumber, (item, e) =>
      {
        if (e != null)
        {
          App.splashScreen.AddMessage(string.Format("{0}", e.Message));
          return;
        }
        //resultProfile - current parameters in the profile
        _ResultantProfile = item;
      });
      // A read error leaves _ResultantProfile null, and the method reports failure without
      // writing.
      if (_ResultantProfile == null)
        return false;
      //ItreatingResult profile - all of the above settings from the selected profile
      _ResultantProfile.ApplyProfileFile(ProfileList[profileNumber]);
      #endregion
      #region Write to device
      bool Result = false;
      // Second step: the merged profile is written. The reply sets Result, which the method
      // returns.
      _dataService.SetSelectedProfile(_ResultantProfile, (item, e) =>
      {
        if (e != null)
        {
          App.splashScreen.AddMessage(string.Format("{0}", e.Message));
          return;
        }
        Result = item;
        if (item)
        {
          // Hiding WriteToDevice clears the pending-write mark that the load methods set.
          _ResultantProfile.WriteToDevice = Visibility.Hidden;
          App.splashScreen.AddMessage(string.Format("The following profile has been written: {0}", _ResultantProfile.ProfileName));
          // re-read status
          _dataService.GetSelectedProfile(profileNumber, (_item, _e) =>
          {
            if (_e != null)
            {
              App.splashScreen.AddMessage(string.Format("{0}", _e.Message));
              return;
            }
            // The profile is read back after writing and stored as the new baseline, so the
            // markers compare against what the device really holds.
            _DeviceProfileList[profileNumber] = _item;
          });
          // Markers are refreshed inside the success branch, after the baseline has been updated.
          this.CheckModificationState();
        }
        else
        {
          App.splashScreen.AddMessage(string.Format("The following profile could not be written: {0}", _ResultantProfile.ProfileName));
        }
      });
      #endregion

      // The caller receives the merged profile and places it into ProfileList.
      resultantProfile = _ResultantProfile;
      return Result;
    }

    // logged profiles
    private void WriteProfile()
    {
      // Writes all five profiles or only the selected one. In the all case the active profile is
      // skipped in the loop and written last, and only if another profile was written. Example:
      // with CUR_PROFILE_ID 2 the order is 0, 1, 3, 4, then 2. A failure at 3 stops the loop, yet
      // 2 is still written because 0 and 1 had set IsChanged.
      App.ActivateSplashWindow();
      try
      {
        // The merged entry selects the all-profiles path. IDs 0 to 4 take the single-profile path,
        // and the pseudo-profiles write nothing here.
        if (SelectedProfile.ProfileId == ALL_PROFILES_ID)
        {
          App.splashScreen.AddMessage("All profiles are going to be written");
          // The active profile ID is taken from the first profile. WriteProfile sets the same
          // CUR_PROFILE_ID on every profile after a single write.
          int CUR_PROFILE_ID = ProfileList[0].CUR_PROFILE_ID;
          bool IsChanged = false;
          bool IsSuccessed = true;
          // The device holds five profiles, so the loop is fixed at 0 to 4.
          for (int i = 0; i < 5; i++)
          {
            // The active profile is written after the others, in the block below.
            if (i != CUR_PROFILE_ID)
            {
              ProfileData ResultantProfile = null;
              if (WriteOneProfile(i, ref ResultantProfile))
              {
                if (ResultantProfile != null)
                {
                  ProfileList.RemoveAt(i);
                  ProfileList.Insert(i, ResultantProfile);
                  IsChanged = true;
                }
              }
              else
              {
                IsSuccessed = false;
                break;
              }
            }
          }
          // The active profile is written only if at least one other profile was written
          // successfully.
          if (IsChanged)
          {
            ProfileData ResultantProfile = null;
            // The same merge-and-write is used for the active profile.
            if (WriteOneProfile(CUR_PROFILE_ID, ref ResultantProfile))
            {
              if (ResultantProfile != null)
              {
                ProfileList.RemoveAt(CUR_PROFILE_ID);
                ProfileList.Insert(CUR_PROFILE_ID, ResultantProfile);
              }
            }
            else
              IsSuccessed = false;
          }
          // The success message appears only when every write succeeded. Single failures were
          // reported by WriteOneProfile.
          if (IsSuccessed)
          {
            App.splashScreen.AddMessage("All profiles have been written");
          }
        }
        else if (SelectedProfile.ProfileId >= 0 && SelectedProfile.ProfileId < 5)
        {
          ProfileData ResultantProfile = null;
          // Writes only the selected profile, using its ID as both device profile number and list
          // index.
          if (WriteOneProfile(SelectedProfile.ProfileId, ref ResultantProfile))
          {
            if (ResultantProfile != null)
            {
              // The written profile replaces the old object in the list and becomes the selection.
              ProfileList.RemoveAt(SelectedProfile.ProfileId);
              ProfileList.Insert(SelectedProfile.ProfileId, ResultantProfile);
              SelectedProfile = ResultantProfile;
              #region Установка текущего профиля у других профилей
              // Select with ToList is used only to run the lambda on each item. It records the
              // written profile as the active one in every profile, in every baseline entry and in
              // both pseudo-profiles.
              _ProfileList.Select(p => { p.CUR_PROFILE_ID = SelectedProfile.ProfileId; return p; }).ToList();
              _DeviceProfileList.Select(p => {  p.CUR_PROFILE_ID = SelectedProfile.ProfileId; return p; }).ToList();
              this._DeviceProfile.CUR_PROFILE_ID = SelectedProfile.ProfileId;
              this._SensorsProfile.CUR_PROFILE_ID = SelectedProfile.ProfileId;
              #endregion
            }
          }
        }
      }
      catch (Exception ex)
      {
        save_logs.saveLog(ex.ToString());
      }
      // Runs after both paths and after a failure, so the markers match whatever was written.
      CheckModificationState();

      App.splashScreen.LoadComplete();
    }

    //Load the profile from the local storage.
    private void LoadProfile()
    {
      // Asks for a profile or profile-set file, checks its double extension and passes it to
      // LoadProfile(string).
      if (SelectedProfile == null)
        return;
      // The folder is created so the dialog can open in it.
      CreateFolder("Profiles");
      OpenFileDialog openFileDialog1 = new OpenFileDialog();
      openFileDialog1.Filter = "ZenviTia profile (*.profile.zenvitia;*.profiles.zenvitia)|*.profile.zenvitia;*.profiles.zenvitia";
      openFileDialog1.Title = "Please select the profile name";
      openFileDialog1.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZenviTia Systems", "Profiles");
      // Cancelling the dialog skips the splash, the marker refresh and everything else.
      if (openFileDialog1.ShowDialog() == DialogResult.OK)
      {
        App.ActivateSplashWindow();
        try
        {
          App.splashScreen.AddMessage(string.Format("Loading profile from file..."));

          // Both extensions must match. For "a.profile.zenvitia", ext1 is ".zenvitia" and ext2 is
          // ".profile" + ".zenvitia". Case is ignored. The dialog filter alone does not stop other
          // names, because any file name can be typed in.
          string ext1 = System.IO.Path.GetExtension(openFileDialog1.FileName).ToLower();
          string ext2 = System.IO.Path.GetExtension(System.IO.Path.GetFileNameWithoutExtension(openFileDialog1.FileName)).ToLower() + ext1;

          if (ext2 == string.Empty || (ext2 != ".profile.zenvitia" && ext2 != ".profiles.zenvitia"))
            throw new FileFormatException(string.Format("Invalid file format: '{0}'", openFileDialog1.FileName));

          // Для загрузки файла
          LoadProfile(openFileDialog1.FileName);
        }
        catch (Exception ex)
        {
          App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
        }
        CheckModificationState();
        App.splashScreen.LoadComplete();
      }
    }

    // загрузка одного профиля или всех профилей из файла
    private void LoadProfile(string path)
    {
      // Reads only the root element name first to choose the file kind, then loads and
      // checksum-checks the whole file through ReadObjectFromXml. A single profile goes into the
      // selected profile, or into the active profile when the merged entry is selected. A profile
      // set must hold as many profiles as ProfileList.
      try
      {
        string firstElement;
        // A separate reader is opened and disposed just to peek at the root. The full load opens
        // the file again.
        using (XmlTextReader r = new XmlTextReader(path))
        {
          // Without a resolver, external resources referenced from the file are not fetched.
          r.XmlResolver = null;
          // MoveToContent skips the declaration, comments and whitespace and stops on the root
          // element.
          r.MoveToContent();
          // Lower-casing makes the root name match regardless of case.
          firstElement = r.LocalName.ToLower();
        }
        // Root "profile" means one profile and root "profiles" means a full set. Any other root is
        // rejected.
        switch (firstElement)
        {
          case "profile":
            ProfileData ProfileFile = null;
            ReadObjectFromXml<ProfileData>(ref ProfileFile, path);
            // A single profile loaded while the merged entry is selected goes into the active
            // profile, which then becomes the selection.
            if (SelectedProfile.ProfileId == ALL_PROFILES_ID)
            {
              // при выбранных "всех профилях" загружаем в текущий профиль
              int CUR_PROFILE_ID = ProfileList[0].CUR_PROFILE_ID;
              // CUR_PROFILE_ID is used as the list index, so the list must be in ID order.
              ProfileList[CUR_PROFILE_ID].ApplyProfileFile(ProfileFile);
              SelectedProfile = ProfileList[CUR_PROFILE_ID];
            }
            else
            {
              SelectedProfile.ApplyProfileFile(ProfileFile);
            }
            // Marks the profile as loaded but not yet written to the device.
            SelectedProfile.WriteToDevice = Visibility.Visible;
            break;

          case "profiles":
            ProfileDataCollection ProfilesFile = null;
            ReadObjectFromXml<ProfileDataCollection>(ref ProfilesFile, path);
            // The file must hold exactly as many profiles as the list. Example: a five-profile
            // file against the one-entry placeholder list is rejected.
            if (ProfilesFile.Count != ProfileList.Count)
              throw new Exception("The selected file does not contain a valid profile.");
            // With the merged entry selected, each file profile is applied to the profile at the
            // same index and the merged entry is rebuilt.
            if (SelectedProfile.ProfileId == ALL_PROFILES_ID)
            {
              for (int i = 0; i < ProfilesFile.Count; i++)
              {
                ProfileList[i].ApplyProfileFile(ProfilesFile[i]);
              }
              PrepareAllProfiles();
            }
            else if (SelectedProfile.ProfileId >= 0 && SelectedProfile.ProfileId < 5)
            {
              SelectedProfile.ApplyProfileFile(ProfilesFile[SelectedProfile.ProfileId]);
              SelectedProfile.WriteToDevice = Visibility.Visible;
            }
            break;

          default:
            throw new Exception("The selected file does not contain a valid data.");
        }
        // Reached only when no exception occurred. Failures are logged and shown as a short
        // message.
        App.splashScreen.AddMessage(string.Format("Profile has been loaded successfully"));
      }
      catch (Exception e)
      {
        save_logs.saveLog(e.ToString());
        App.splashScreen.AddMessage(string.Format("Load profile has failed."), 1000);
      }
    }

    // сохранение выбранного профиля или всех профилей в файл
    private void SaveProfile()
    {
      // Saves the selected profile, or all profiles when the merged entry is selected.
      if (SelectedProfile == null)
        return;

      CreateFolder("Profiles");
      SaveFileDialog saveFileDialog = new SaveFileDialog();
      // The filter selects the file kind: a set of profiles for the merged entry, a single profile
      // otherwise.
      if (SelectedProfile.ProfileId == ALL_PROFILES_ID)
      {
        saveFileDialog.Filter = "ZenviTia profile (*.profiles.zenvitia)|*.profiles.zenvitia";
        saveFileDialog.DefaultExt = "profiles.zenvitia";
      }
      else
      {
        saveFileDialog.Filter = "ZenviTia profile (*.profile.zenvitia)|*.profile.zenvitia";
        saveFileDialog.DefaultExt = "profiles.zenvitia";
      }
      saveFileDialog.Title = "Please set the profile name";
      saveFileDialog.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZenviTia Systems", "Profiles");
      // Cancelling the dialog does nothing, and the markers are not refreshed.
      if (saveFileDialog.ShowDialog() == DialogResult.OK)
      {
        App.ActivateSplashWindow();
        try
        {
          SaveProfile(saveFileDialog.FileName, SelectedProfile);
        }
        catch (Exception ex)
        {
          App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
        }
        CheckModificationState();
        App.splashScreen.LoadComplete();
      }
    }

    // checksum of the serialized content
    static private string ComputeHash(MemoryStream stream)
    {
      // Hashes the text of the stream, lower-cased and encoded as UTF-8 without a byte order mark,
      // and returns it as hexadecimal digits. Lower-casing makes the checksum ignore letter case
      // in the file. Writer and reader must produce the same text for the hashes to match.
      using (MD5 md5 = System.Security.Cryptography.MD5.Create())
      {
        stream.Position = 0;
        var enc = new UTF8Encoding(false);
        // ToArray returns the whole buffer whatever Position is, so the hash always covers the
        // entire stream.
        string text = enc.GetString(stream.ToArray()).ToLower();
        // BitConverter gives pairs like "A3-0F". Removing the hyphens leaves 32 uppercase hex
        // digits for the 16-byte MD5 value.
        return BitConverter.ToString(md5.ComputeHash(enc.GetBytes(text))).Replace("-", string.Empty);
      }
    }

    // writes the object as XML with checksum into the file
    static private void WriteObjectToXml<T>(T objectToWrite, string path) where T : IXmlSerializable
    {
      // Serializes to memory first, hashes that text while the checksum element is still empty,
      // writes the hash into the checksum element under the header, and saves the document to the
      // file. ReadObjectFromXml empties the element again before hashing, so both hashes cover the
      // same content.
      var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
      // The memory stream holds the serialized text so that it can be hashed and then loaded as a
      // document.
      MemoryStream memoryStream = new MemoryStream();
      using (StreamWriter writer = new StreamWriter(memoryStream))
      {
        XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
        // An empty prefix and namespace stop XmlSerializer from adding the xsi and xsd namespace
        // declarations to the root.
        namespaces.Add("", "");
        serializer.Serialize(writer, objectToWrite, namespaces);
        // Create hash and save in file
        string CheckSum = ComputeHash(memoryStream);
        // The serialized text is loaded as a document so the hash can be inserted as a text node.
        XmlDocument doc = new XmlDocument();
        memoryStream.Position = 0;
        doc.Load(memoryStream);
        // Only direct children of the root are searched. Element names are compared
        // case-insensitively, for "header" and then "checksum" within it.
        foreach (XmlNode parent_node in doc.DocumentElement.ChildNodes)
        {
          if (parent_node.Name.ToLower() == "header")
          {
            foreach (XmlNode node in parent_node.ChildNodes)
            {
              if (node.Name.ToLower() == "checksum")
              {
                // The hash becomes the text of the checksum element. Any content already in that
                // element was part of the hashed text.
                node.AppendChild(doc.CreateTextNode(CheckSum));
              }
            }
          }
        }
        // The file is written as indented UTF-8 without a byte order mark, the same settings
        // ReadObjectFromXml uses when it re-saves the document before hashing.
        using (var xmlTw = new XmlTextWriter(path, new UTF8Encoding(false)))
        {
          xmlTw.Formatting = System.Xml.Formatting.Indented;
          doc.Save(xmlTw);
        }
      }
    }

    /// <summary>
    /// Loads the file, takes the checksum out of the header, hashes the document with the checksum
    /// element emptied, compares the two, and only then deserializes. A mismatch throws, so a
    /// hand-edited file is rejected.
    /// </summary>
    static private void ReadObjectFromXml<T>(ref T objectToRead, string path) where T : IXmlSerializable
    {
      // прочитать файл как XML
      XmlDocument doc = new XmlDocument();
      // Without a resolver, external resources referenced from the file are not fetched while it
      // is loaded.
      doc.XmlResolver = null;
      doc.Load(path);
      // Stays empty when the file has no header or no checksum element, so the comparison below
      // fails for such files.
      string CheckSumInFile = "";
      // The loops cast child nodes to XmlElement, so the header and its children are expected to
      // be elements.
      foreach (XmlElement parent_node in doc.DocumentElement.ChildNodes)
      {
        if (parent_node.Name.ToLower() == "header")
        {
          foreach (XmlElement node in parent_node.ChildNodes)
          {
            if (node.Name.ToLower() == "checksum")
            {
              // The checksum text is taken from the first child node of the element.
              CheckSumInFile = node.FirstChild.Value;
              // Setting IsEmpty removes the element's content, so the document hashed below
              // matches what WriteObjectToXml hashed before it inserted the checksum.
              node.IsEmpty = true;
              break;
            }
          }
          // Only the first header element is examined.
          break;
        }
      }

      // The document is re-saved into memory so the hash is taken over the same formatting the
      // writer produced.
      MemoryStream memoryStream = new MemoryStream();
      XmlTextWriter xmlWriter = new XmlTextWriter(memoryStream, new UTF8Encoding(false));
      xmlWriter.Formatting = System.Xml.Formatting.Indented;
      // The same indented UTF-8 settings as WriteObjectToXml, so identical content gives identical
      // text.
      doc.Save(xmlWriter);
      // The comparison is exact, so the stored hash must keep the uppercase form that ComputeHash
      // returns.
      if (CheckSumInFile != ComputeHash(memoryStream))
      {
        throw new Exception("The checksum of the file is invalid.");
      }
      // Deserialization reads the re-saved document from memory, so the object is built from the
      // checksum-checked content, with the checksum element emptied.
      memoryStream.Position = 0;
      using (var reader = new XmlTextReader(memoryStream))
      {
        reader.XmlResolver = null;
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        // The cast matches the T given to XmlSerializer, so the caller's variable receives the
        // deserialized object.
        objectToRead = (T)serializer.Deserialize(reader);
      }
    }

    //download and save the profile to our local disk
    private void SaveProfile(string path, ProfileData current_profile)
    {
      // Saves the whole list for the merged entry, otherwise the selected profile. Exceptions are
      // logged and shown as a short message rather than thrown.
      try
      {
        #region Work with your files
        // Only the name of the profile passed in is used, for the message.
        App.splashScreen.AddMessage(string.Format("Saving profile {0} …", current_profile.ProfileName));
        // для "всех профилей" сохраняем весь список
        if (current_profile.ProfileId == ALL_PROFILES_ID)
        { 
          // The full ProfileList is written as a set, in list order.
          WriteObjectToXml<ProfileDataCollection>(ProfileList, path);
        }
        else
        { 
          // The single-profile branch writes SelectedProfile. The only caller passes
          // SelectedProfile as current_profile, so both are the same object. Setting
          // ProfileFileName raises a change that SelectedProfile_PropertyChanged skips, so saving
          // marks nothing as edited.
          SelectedProfile.ProfileFileName = path;  // считываем имя файла
          // Set before serializing, so the value is part of the saved profile.
          SelectedProfile.WriteChecksum = true;
          WriteObjectToXml<ProfileData>(SelectedProfile, path);
        }
        #endregion
      }
      catch (Exception e)
      {
        save_logs.saveLog(e.ToString());
        App.splashScreen.AddMessage(string.Format("Save profile has failed."), 1000);
      }
    }
    #endregion

    #region == Read / Write / Save / Load Device ==
    /// <summary>
    /// Reads profile 0 from the device and copies it into the device pseudo-profile.
    /// CheckDeviceSensorsConsistency warns when the profiles disagree on their device settings.
    /// </summary>
    private void ReadDevice()
    {
      try
      {
        // The same unsaved-changes check as ReadProfile, based on the marker of the selected
        // entry.
        if (!this.CheckUnsavedChangesInSelectedProfile())
        {
          return;
        }

        App.ActivateSplashWindow();
        App.splashScreen.AddMessage(string.Format("Reads the current device configuration..."));
        // Profile 0 is used as the source for the device settings.
        _dataService.GetSelectedProfile(0, (item, e) =>
        {
          if (e != null)
          {
            App.splashScreen.AddMessage(string.Format("Reads the current device configuration..."));
            App.splashScreen.LoadComplete();
            return;
          }
          // The pseudo-profile object is kept and filled in place, then its own ID is restored so
          // the switches still treat it as the device entry.
          _DeviceProfile.CopyFrom(item);
          // Restoring the ID keeps the device entry recognized by DEVICE_PROFILE_ID after
          // CopyFrom.
          _DeviceProfile.ProfileId = DEVICE_PROFILE_ID;
          SelectedProfile = _DeviceProfile;
          CheckModificationState();
          App.splashScreen.AddMessage(string.Format("The current device configuration has been read"));
          App.splashScreen.LoadComplete();
        });
      }
      catch (Exception ex)
      {
        save_logs.saveLog(ex.ToString());
      }
    }
    #region werite profile
    //since the profile in standby mode than does not change the situation is far more complicated than original
    private bool WriteOneDeviceProfile(int ProfileNumber, ref ProfileData ResultantProfile)
    {
      // Same sequence as WriteOneProfile, but only the device settings of SelectedProfile are
      // merged into the device's copy of profile ProfileNumber. When this runs from the Device
      // tab, SelectedProfile is the device pseudo-profile. The callbacks are also expected to run
      // before each call returns.
      ProfileData _ResultantProfile = null;
      App.splashScreen.AddMessage(string.Format("The following profile is going to be written: {0}", ProfileList[ProfileNumber].ProfileName));
      #region Board write read
      // First the device's current version of this profile is read, so that its other settings
      // stay as they are.
      _dataService.GetSelectedProfile(ProfileNumber, (item, e) =>
      {
        if (e != null)
        {
          App.splashScreen.AddMessage(string.Format("{0}", e.Message));
          return;
        }
        _ResultantProfile = item;
      });
      // A read error leaves the copy null, and the caller stops the write loop.
      if (_ResultantProfile == null)
        return false;
      // ApplyDeviceFile takes the device settings from the selection into the fresh device copy.
      _ResultantProfile.ApplyDeviceFile(SelectedProfile);
      #endregion
      #region Board write to
      bool Result = false;
      // The merged copy is written. The reply decides the return value.
      _dataService.SetSelectedProfile(_ResultantProfile, (item, e) =>
      {
        if (e != null)
        {
          App.splashScreen.AddMessage(string.Format("{0}", e.Message));
          return;
        }
        Result = item;
        if (item)
        {
          _ResultantProfile.WriteToDevice = Visibility.Hidden;
          App.splashScreen.AddMessage(string.Format("The following profile has been written: {0}", _ResultantProfile.ProfileName));
          #region Board write to read
          // re-read status
          _dataService.GetSelectedProfile(ProfileNumber, (_item, _e) =>
          {
            if (_e != null)
            {
              App.splashScreen.AddMessage(string.Format("{0}", _e.Message));
              return;
            }
            // The re-read profile is marked as written before it becomes the baseline entry.
            _item.WriteToDevice = Visibility.Hidden;
            // The baseline entry is replaced by index, which is also the profile ID.
            _DeviceProfileList[ProfileNumber] = _item;
          });
          this.CheckModificationState();
          #endregion
        }
        else
        {
          App.splashScreen.AddMessage(string.Format("The following profile could not be written: {0}", _ResultantProfile.ProfileName));
        }
      });
      #endregion

      ResultantProfile = _ResultantProfile;
      return Result;
    }

    /// <summary>
    /// It runs the record until the last profile 5. only works in the device
    /// </summary>
    private void WriteDevice()
    {
      // Writes the device settings into all five profiles on the device, the active profile last,
      // as in WriteProfile. The profiles in ProfileList take the settings only when every write
      // succeeded, so the in-memory profiles match the device.
      App.ActivateSplashWindow();
      try
      {
        App.splashScreen.AddMessage("All profiles are going to be written");
        // The active profile ID is read from the first profile, so ProfileList must hold the
        // device profiles, not the one-entry placeholder.
        int CUR_PROFILE_ID = ProfileList[0].CUR_PROFILE_ID;
        bool IsChanged = false;
        bool IsSuccessed = true;
        // Five profiles, 0 to 4. The active one is skipped here and written last.
        for (int i = 0; i < 5; i++)
        {
          if (i != CUR_PROFILE_ID)
          {
            ProfileData ResultantProfile = null;
            if (WriteOneDeviceProfile(i, ref ResultantProfile))
            {
              if (ResultantProfile != null)
              {
                _DeviceProfileList.RemoveAt(i);
                _DeviceProfileList.Insert(i, ResultantProfile);
                IsChanged = true;
              }
            }
            else
            {
              IsSuccessed = false;
              break;
            }
          }
        }
        if (IsChanged)
        {
          ProfileData ResultantProfile = null;
          if (WriteOneDeviceProfile(CUR_PROFILE_ID, ref ResultantProfile))
          {
            if (ResultantProfile != null)
            {
              _DeviceProfileList.RemoveAt(CUR_PROFILE_ID);
              _DeviceProfileList.Insert(CUR_PROFILE_ID, ResultantProfile);
            }
          }
          else
            IsSuccessed = false;
        }
        if (IsSuccessed)
        {
          // Copying to the ban only! аt successful recording 
          foreach (ProfileData item in ProfileList)
          {
            // Only after all writes succeeded are the device settings copied into each profile in
            // ProfileList.
            item.ApplyDeviceFile(SelectedProfile);
          }
          App.splashScreen.AddMessage("All profiles have been written");
        }
      }
      catch (Exception ex)
      {
        save_logs.saveLog(ex.ToString());
      }
      CheckModificationState();

      App.splashScreen.LoadComplete();
    }
    #endregion
    
    /// <summary>
    /// similar sca profiles
    /// When you load the file to the device only! loads the status of `device`
    /// </summary>
    private void LoadDevice()
    {
      // Asks for a device settings file, checks its double extension and loads it into the
      // selected entry. The markers are refreshed and the splash closed even when the dialog is
      // cancelled.
      if (SelectedProfile == null)
        return;
      CreateFolder("Profiles");
      OpenFileDialog openFileDialog1 = new OpenFileDialog();
      openFileDialog1.Filter = "ZenviTia profile (*.device.zenvitia)|*.device.zenvitia";
      openFileDialog1.Title = "Please select the profile name";
      openFileDialog1.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZenviTia Systems", "Profiles");
      // The splash is activated only after the user picked a file.
      if (openFileDialog1.ShowDialog() == DialogResult.OK)
      {
        App.ActivateSplashWindow();
        try
        {
          App.splashScreen.AddMessage(string.Format("Loading profile from file..."));

          // For "a.device.zenvitia", ext2 is ".device" + ".zenvitia". Any other pair of extensions
          // is rejected, whatever the case.
          string ext1 = Path.GetExtension(openFileDialog1.FileName).ToLower();
          string ext2 = Path.GetExtension(Path.GetFileNameWithoutExtension(openFileDialog1.FileName)).ToLower() + ext1;

          if (ext2 == string.Empty || ext2 != ".device.zenvitia")
            throw new FileFormatException(string.Format("Invalid file format: '{0}'", openFileDialog1.FileName));

          // For uploading files
          LoadDevice(openFileDialog1.FileName);
        }
        catch (Exception ex)
        {
          App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
        }
      }
      #region Update the status of columns `sensors` and `device`
      // Runs even when the dialog was cancelled, as does LoadComplete below.
      CheckModificationState();
      #endregion
      App.splashScreen.LoadComplete();
    }
    
    // загрузка конфигурации устройства из файла
    private void LoadDevice(string path)
    {
      // Only a root element named "device", in any letter case, is accepted. Its settings are
      // applied to the selected entry, which is then marked for writing.
      try
      {
        #region check Device file
        App.splashScreen.AddMessage(string.Format("Load profile ..."));

        string firstElement;
        // A separate reader peeks at the root before the checksum-checked load.
        using (XmlTextReader r = new XmlTextReader(path))
        {
          r.XmlResolver = null;
          r.MoveToContent();
          firstElement = r.LocalName.ToLower();
        }
        // The switch decides by root name alone. The checksum check happens inside
        // ReadObjectFromXml.
        switch (firstElement)
        {
          /*если первый символ "device" профиль прочитан правильно
          * далее мы берем данные из структурки из "devicefile"
          * после чего передаем данные из "devicefile" в интерфейс
          */
          case "device":
            // чтение данных из файла.
            DeviceProfileData DeviceProfileFile = null;
            ReadObjectFromXml<DeviceProfileData>(ref DeviceProfileFile, path);
            // Only device settings are taken from the file. The rest of the selected profile stays
            // as it was.
            SelectedProfile.ApplyDeviceFile(DeviceProfileFile);
            // Marks the entry as loaded but not yet written to the device.
            SelectedProfile.WriteToDevice = Visibility.Visible;
            break;

          default:
            throw new Exception("The selected file does not contain a valid data.");
        }
        App.splashScreen.AddMessage(string.Format("Profile has been loaded successfully"));
        #endregion
      }
      catch (Exception e)
      {
        save_logs.saveLog(e.ToString());
        App.splashScreen.AddMessage(string.Format("Load profile has failed."), 1000);
      }
    }

    /// <summary>
    /// Similar profilerund loaded to the local storage
    /// </summary>
    private void SaveDevice()
    {
      // Saves the device settings to a file chosen by the user.
      if (SelectedProfile == null)
        return;

      CreateFolder("Profiles");
      SaveFileDialog saveFileDialog = new SaveFileDialog();
      saveFileDialog.Filter = "ZenviTia profile (*.device.zenvitia)|*.device.zenvitia";
      saveFileDialog.Title = "Please set the profile name";
      saveFileDialog.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZenviTia Systems", "Profiles");
      if (saveFileDialog.ShowDialog() == DialogResult.OK)
      {
        App.ActivateSplashWindow();
        try
        {
          // название текущего файла, чтобы при сохранении в прошлую попытку не сохранилось 
          SelectedProfile.ProfileFileName = saveFileDialog.FileName;
          // SaveDevice(string, ProfileData) serializes _DeviceProfile. The profile passed in only
          // supplies the name shown in the message.
          SaveDevice(saveFileDialog.FileName, SelectedProfile);
        }
        catch (Exception ex)
        {
          App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
        }
        CheckModificationState();
        App.splashScreen.LoadComplete();
      }
    }

    //saving to a local disk device initial setting
    private void SaveDevice(string path, ProfileData current_profile)
    {
      // Writes the device pseudo-profile with its checksum. Exceptions are logged and shown as a
      // short message.
      try
      {
        App.splashScreen.AddMessage(string.Format("Saving profile {0} …", current_profile.ProfileName));
        #region Work with your files
        // Set before serializing, so the value is part of the saved file.
        _DeviceProfile.WriteChecksum = true;
        WriteObjectToXml<DeviceProfileData>(_DeviceProfile, path);
        #endregion
      }
      catch (Exception e)
      {
        save_logs.saveLog(e.ToString());
        App.splashScreen.AddMessage(string.Format("Save profile has failed."), 1000);
      }
    }
    #endregion

    #region == Read / Write / Save / Load Sensor ==
    // same functions device, sensors
    private void ReadSensors()
    {
      // Reads profile 0 from the device into the sensors pseudo-profile, the counterpart of
      // ReadDevice for the sensors settings.
      try
      {
        if (!this.CheckUnsavedChangesInSelectedProfile())
        {
          return;
        }

        App.ActivateSplashWindow();
        App.splashScreen.AddMessage(string.Format("Reads the current sensors configuration..."));
        // Profile 0 serves as the source, as in ReadDevice.
        _dataService.GetSelectedProfile(0, (item, e) =>
        {
          if (e != null)
          {
            App.splashScreen.AddMessage(string.Format("Reads the current sensors configuration..."));
            App.splashScreen.LoadComplete();
            return;
          }
          // The pseudo-profile is filled in place and gets its own ID back afterwards.
          _SensorsProfile.CopyFrom(item);
          _SensorsProfile.ProfileId = SENSORS_PROFILE_ID;
          SelectedProfile = _SensorsProfile;
          CheckModificationState();
          App.splashScreen.AddMessage(string.Format("The current sensors configuration has been read"));
          App.splashScreen.LoadComplete();
        });
      }
      catch (Exception ex)
      {
        save_logs.saveLog(ex.ToString());
      }
    }

    // запись параметров датчиков
    private bool WriteOneSensorsProfile(int ProfileNumber, ref ProfileData ResultantProfile)
    {
      // Same sequence as WriteOneDeviceProfile, but merges only the sensors settings of
      // SelectedProfile into the device's copy of profile ProfileNumber.
      ProfileData _ResultantProfile = null;
      App.splashScreen.AddMessage(string.Format("The following profile is going to be written: {0}", ProfileList[ProfileNumber].ProfileName));
      #region sensor read
      _dataService.GetSelectedProfile(ProfileNumber, (item, e) =>
      {
        if (e != null)
        {
          App.splashScreen.AddMessage(string.Format("{0}", e.Message));
          return;
        }
        _ResultantProfile = item;
      });
      if (_ResultantProfile == null)
        return false;
      // ApplySensorsFile takes only the sensors part of the selection. The rest of the device's
      // copy stays as read.
      _ResultantProfile.ApplySensorsFile(SelectedProfile);
      #endregion
      #region sensor write
      bool Result = false;
      _dataService.SetSelectedProfile(_ResultantProfile, (item, e) =>
      {
        if (e != null)
        {
          App.splashScreen.AddMessage(string.Format("{0}", e.Message));
          return;
        }
        Result = item;
        if (item)
        {
          _ResultantProfile.WriteToDevice = Visibility.Hidden;
          App.splashScreen.AddMessage(string.Format("The following profile has been written: {0}", _ResultantProfile.ProfileName));
          // re-read status
          _dataService.GetSelectedProfile(ProfileNumber, (_item, _e) =>
          {
            if (_e != null)
            {
              App.splashScreen.AddMessage(string.Format("{0}", _e.Message));
              return;
            }
            _item.WriteToDevice = Visibility.Hidden;
            // The re-read profile becomes the baseline entry, so the sensors marker compares
            // against the device's real state.
            _DeviceProfileList[ProfileNumber] = _item;

          });
          this.CheckModificationState();
        }
        else
        {
          App.splashScreen.AddMessage(string.Format("The following profile could not be written: {0}", _ResultantProfile.ProfileName));
        }
      });
      #endregion

      ResultantProfile = _ResultantProfile;
      return Result;
    }

    /// <summary>
    /// write a set of changes to the device only sensors, using the above function records are sensor changes are made
    /// </summary>
    private void WriteSensors()
    {
      // Writes the sensors settings into all five profiles, the active one last, and copies them
      // into ProfileList only after every write succeeded.
      App.ActivateSplashWindow();
      try
      {
        App.splashScreen.AddMessage("All profiles are going to be written");
        int CUR_PROFILE_ID = ProfileList[0].CUR_PROFILE_ID;
        bool IsChanged = false;
        bool IsSuccessed = true;
        for (int i = 0; i < 5; i++)
        {
          if (i != CUR_PROFILE_ID)
          {
            ProfileData ResultantProfile = null;
            if (WriteOneSensorsProfile(i, ref ResultantProfile))
            {
              if (ResultantProfile != null)
              {
                _DeviceProfileList.RemoveAt(i);
                _DeviceProfileList.Insert(i, ResultantProfile);
                IsChanged = true;
              }
            }
            else
            {
              IsSuccessed = false;
              break;
            }
          }
        }
        if (IsChanged)
        {
          ProfileData ResultantProfile = null;
          if (WriteOneSensorsProfile(CUR_PROFILE_ID, ref ResultantProfile))
          {
            if (ResultantProfile != null)
            {
              _DeviceProfileList.RemoveAt(CUR_PROFILE_ID);
              _DeviceProfileList.Insert(CUR_PROFILE_ID, ResultantProfile);
            }
          }
          else
            IsSuccessed = false;
        }
        if (IsSuccessed)
        {
          // Copying to the ban only! when you successfully record
          foreach (ProfileData item in ProfileList)
          {
            // The in-memory profiles take the sensors settings only after the device accepted
            // every write.
            item.ApplySensorsFile(SelectedProfile);
          }
          App.splashScreen.AddMessage("All profiles have been written");
        }
      }
      catch (Exception ex)
      {
        save_logs.saveLog(ex.ToString());
      }
      CheckModificationState();

      App.splashScreen.LoadComplete();
    }

    // attempting to load the profile.
    private void LoadSensors()
    {
      // Asks for a sensors settings file and loads it into the selected entry. The markers are
      // refreshed and the splash closed even when the dialog is cancelled.
      if (SelectedProfile == null)
        return;
      CreateFolder("Profiles");
      OpenFileDialog openFileDialog1 = new OpenFileDialog();
      openFileDialog1.Filter = "ZenviTia profile (*.sensors.zenvitia)|*.sensors.zenvitia";
      openFileDialog1.Title = "Please select the profile name";
      openFileDialog1.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZenviTia Systems", "Profiles");
      if (openFileDialog1.ShowDialog() == DialogResult.OK)
      {
        App.ActivateSplashWindow();
        try
        {
          App.splashScreen.AddMessage(string.Format("Loading profile from file..."));

          string ext1 = Path.GetExtension(openFileDialog1.FileName).ToLower();
          // For "a.sensors.zenvitia", ext2 is ".sensors" + ".zenvitia". Any other pair of
          // extensions is rejected.
          string ext2 = Path.GetExtension(Path.GetFileNameWithoutExtension(openFileDialog1.FileName)).ToLower() + ext1;

          if (ext2 == string.Empty || ext2 != ".sensors.zenvitia")
            throw new FileFormatException(string.Format("Invalid file format: '{0}'", openFileDialog1.FileName));

          // For uploading files
          LoadSensors(openFileDialog1.FileName);
        }
        catch (Exception ex)
        {
          App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
        }
      }
      #region Update the status of columns `sensors` and `device`
      // Runs whether or not a file was chosen.
      CheckModificationState();
      #endregion
      App.splashScreen.LoadComplete();
    }

    // loading the sensor profile
    private void LoadSensors(string path)
    {
      // Only a root element named "sensors", in any letter case, is accepted. The checksum is
      // checked by ReadObjectFromXml before anything is applied.
      try
      {
        #region check Device file
        App.splashScreen.AddMessage(string.Format("Load profile ..."));
        string firstElement;
        using (XmlTextReader r = new XmlTextReader(path))
        {
          r.XmlResolver = null;
          r.MoveToContent();
          firstElement = r.LocalName.ToLower();
        }
        switch (firstElement)
        {
          /*если первый символ "sensors" профиль прочитан правильно
          * далее мы берем данные из структурки из "SensorsProfileData"
          * после чего передаем данные из "SensorsProfileData" в интерфейс
          */
          case "sensors":
            SensorsProfileData SensorsProfileFile = null;
            ReadObjectFromXml<SensorsProfileData>(ref SensorsProfileFile, path);
            // Only the sensors settings are applied, and the entry is then marked for writing.
            SelectedProfile.ApplySensorsFile(SensorsProfileFile);
            SelectedProfile.WriteToDevice = Visibility.Visible;
            break;

          default:
            throw new Exception("The selected file does not contain a valid data.");
        }
        App.splashScreen.AddMessage(string.Format("Profile has been loaded successfully"));
        #endregion
      }
      catch (Exception e)
      {
        save_logs.saveLog(e.ToString());
        App.splashScreen.AddMessage(string.Format("Load profile has failed."), 1000);
      }
    }

    // trying to keep a profile
    private void SaveSensors()
    {
      // Saves the sensors settings to a file chosen by the user.
      if (SelectedProfile == null)
        return;

      CreateFolder("Profiles");
      SaveFileDialog saveFileDialog = new SaveFileDialog();
      saveFileDialog.Filter = "ZenviTia profile (*.sensors.zenvitia)|*.sensors.zenvitia";
      saveFileDialog.Title = "Please set the profile name";
      saveFileDialog.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZenviTia Systems", "Profiles");
      if (saveFileDialog.ShowDialog() == DialogResult.OK)
      {
        App.ActivateSplashWindow();
        try
        {
          // Setting ProfileFileName raises a change that SelectedProfile_PropertyChanged skips, so
          // the markers are not affected.
          SelectedProfile.ProfileFileName = saveFileDialog.FileName;
          SaveSensors(saveFileDialog.FileName, SelectedProfile);
        }
        catch (Exception ex)
        {
          App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
        }
        CheckModificationState();
        App.splashScreen.LoadComplete();
      }
    }

    // saving current state of profile sensors
    private void SaveSensors(string path, ProfileData current_profile)
    {
      // Writes the sensors pseudo-profile with its checksum, whatever profile is passed in. That
      // profile only supplies the name shown in the message.
      try
      {
        App.splashScreen.AddMessage(string.Format("Saving profile {0} …", current_profile.ProfileName));
        #region Work with your files
        // Set before serializing, as in SaveDevice.
        _SensorsProfile.WriteChecksum = true;
        WriteObjectToXml<SensorsProfileData>(_SensorsProfile, path);
        #endregion
      }
      catch (Exception e)
      {
        save_logs.saveLog(e.ToString());
        App.splashScreen.AddMessage(string.Format("Save profile has failed."), 1000);
      }
    }
    #endregion

    #region == IMU ==
    private void CameraIMUClick()
    {
      // Sets CUR_IMU of the selected profile to 1 and sends it to the device with polling paused.
      App.ActivateSplashWindow();
      try
      {
        App.splashScreen.AddMessage(string.Format("CameraIMU"));
        // The value is stored in the profile before the device confirms it.
        SelectedProfile.CUR_IMU = 1;
        // Чтобы можно было поменять gyro
        IsReadReadlTimeData = false;
        IsReadRealAngles = false;
        IsReadDebugEnv3 = false;
        // Polling is paused because the device switches its sensor source while this command runs.
        _dataService.SelectIMU(SelectedProfile.CUR_IMU, (result, e) =>
        {
          if (e != null)
          {
            App.splashScreen.AddMessage(string.Format("CameraIMU is failed."));
          }
          if (result == false)
          {
            App.splashScreen.AddMessage(string.Format("CameraIMU is failed."));
          }
          // The reply decides whether polling resumes. After a refusal or an error, all three
          // timers stay off.
          IsReadReadlTimeData = result;
          IsReadRealAngles = result;
          IsReadDebugEnv3 = result;

        });

      }
      catch (Exception ex)
      {
        App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
      }

      App.splashScreen.LoadComplete();
    }
    
    private void FrameIMUClick()
    {
      // Same sequence as CameraIMUClick, but with CUR_IMU set to 2.
      App.ActivateSplashWindow();
      try
      {
        App.splashScreen.AddMessage(string.Format("FrameIMU"));
        // The profile holds the value even if the device later refuses the switch.
        SelectedProfile.CUR_IMU = 2;
        // Чтобы можно было поменять gyro
        IsReadReadlTimeData = false;
        IsReadRealAngles = false;
        IsReadDebugEnv3 = false;
        _dataService.SelectIMU(SelectedProfile.CUR_IMU, (result, e) =>
        {
          if (e != null)
          {
            App.splashScreen.AddMessage(string.Format("FrameIMU is failed."));
          }
          if (result == false)
          {
            App.splashScreen.AddMessage(string.Format("FrameIMU is failed."));
          }
          IsReadReadlTimeData = result;
          IsReadRealAngles = result;
          IsReadDebugEnv3 = result;

        });
      }
      catch (Exception ex)
      {
        App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
      }

      App.splashScreen.LoadComplete();
    }
    #endregion

    #region == CalibrationACC GYRO ==
    // sensor calibration: check the version
    private void CalibrationACC(int imu)
    {
      // Only the accelerometer calibration asks for confirmation. Answering No does nothing.
      if (Xceed.Wpf.Toolkit.MessageBox.Show(string.Format("You are going to start the calibration of the acceleration sensor. This calibration is critical for the functionality of the device and can cause malfunctions in case it is not performed properly. See the user manual for the steps which must be performed for this calibration.{0}Do you want to continue the calibration of the acceleration sensor?", Environment.NewLine), "Question", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
      {
        try
        {
          App.ActivateSplashWindow();
          App.splashScreen.AddMessage("The calibration of the acceleration sensor has been started.");
          // устанавливаем false для возможности включения gyro и acc
          IsReadReadlTimeData = false;
          IsReadRealAngles = false;
          IsReadDebugEnv3 = false;
          // The second argument is 1 here and 6 in RestoreCalibrationACC. The same data service
          // call serves both.
          _dataService.CalibrationACC(imu, 1, (result, e) =>
          {
            if (e != null)
            {
              App.splashScreen.AddMessage(string.Format("The calibration of the acceleration sensor has failed."), 1000);
            }
            if (result == false)
            {
              App.splashScreen.AddMessage(string.Format("The calibration of the acceleration sensor has failed."), 1000);
            }
            // Polling resumes after both success and failure.
            IsReadReadlTimeData = true;
            IsReadRealAngles = true;
            IsReadDebugEnv3 = true;

            App.splashScreen.LoadComplete();
          });
        }
        catch (Exception ex)
        {
          App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
        }
      }
    }

    // gyro calibration
    private void CalibrationGYRO(int imu)
    {
      // Same sequence as CalibrationACC but for the gyro, and without the confirmation dialog.
      try
      {
        App.ActivateSplashWindow();
        App.splashScreen.AddMessage("The calibration of the gyro sensor has been started.");
        // устанавливаем false для возможности включения gyro и acc
        IsReadReadlTimeData = false;
        IsReadRealAngles = false;
        IsReadDebugEnv3 = false;
        // The second argument is 1, as in the accelerometer calibration.
        _dataService.CalibrationGYRO(imu, 1, (result, e) =>
        {
          if (e != null)
          {
            App.splashScreen.AddMessage(string.Format("The calibration of the gyro sensor has failed."), 1000);
          }
          if (result == false)
          {
            App.splashScreen.AddMessage(string.Format("The calibration of the gyro sensor has failed."), 1000);
          }
          IsReadReadlTimeData = true;
          IsReadRealAngles = true;
          IsReadDebugEnv3 = true;

          App.splashScreen.LoadComplete();
        });
      }
      catch (Exception ex)
      {
        App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
      }
    }

    //first time calibration accelerometer and gyrosensor sensors
    private void RestoreCalibrationALL()
    {
      // Asks the device to restore the accelerometer and gyro calibration of its sensors.
      try
      {
        App.ActivateSplashWindow();
        App.splashScreen.AddMessage("Restore the gyro and the acceleration calibration of all sensors.");
        // to let everyone be heard gyro & acc
        IsReadReadlTimeData = false;
        IsReadRealAngles = false;
        IsReadDebugEnv3 = false;
        // The selected profile's IsEnableFrameImu flag is passed to the data service, so the
        // selection must not be null.
        _dataService.RestoreAllAccGyro(SelectedProfile.IsEnableFrameImu, (result, e) =>
        {
          IsReadReadlTimeData = true;
          IsReadRealAngles = true;
          IsReadDebugEnv3 = true;

          // An error with a false result shows the error text. A false result without an error
          // shows a fixed text. A true result shows nothing.
          if (e != null && result == false)
          {
            App.splashScreen.AddMessage(e.Message, 1000);
          }
          if (e == null && result == false)
          {
            App.splashScreen.AddMessage(string.Format("Restoring of the sensors has failed."), 1000);
          }

          App.splashScreen.LoadComplete();
        });
        return;
      }
      catch (Exception ex)
      {
        App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
        return;
      }
      finally
      {
        // The finally block closes the splash as well, because the try block returns before the
        // callback may have closed it.
        App.splashScreen.LoadComplete();
      }
    }

    #region == Restore sensor for version < 1.4. dependence of which we unloaded sensor constants from the device ==
    private void RestoreCalibrationACC(int imu)
    {
      // Runs the accelerometer call with argument 6, then the USB mode request
      // CMD_ID_REQ_SET_USB_MODE_STM32, and reports the outcome of the first call only after the
      // second has finished.
      try
      {
        App.ActivateSplashWindow();
        App.splashScreen.AddMessage("The calibration of the acceleration sensor has been started.");
        // устанавливаем false для возможности включения gyro и acc
        IsReadReadlTimeData = false;
        IsReadRealAngles = false;
        IsReadDebugEnv3 = false;
        // The second argument is 6 here, against 1 in CalibrationACC.
        _dataService.CalibrationACC(imu, 6, (result, e) =>
        {
          App.splashScreen.AddMessage("Please wait", 10000);
          // The USB mode request always follows, whatever the first call returned. Its own status
          // is not checked.
          _dataService.CMD_ID_REQ_SET_USB_MODE_STM32((status, ex) =>
          {
            IsReadReadlTimeData = true;
            IsReadRealAngles = true;
            IsReadDebugEnv3 = true;
            // The error and result of the first call are still in scope here and decide the
            // message.
            if (e != null)
            {
              App.splashScreen.AddMessage(string.Format("The calibration of the acceleration sensor has failed."), 1000);
            }
            if (result == false)
            {
              App.splashScreen.AddMessage(string.Format("The calibration of the acceleration sensor has failed."), 1000);
            }

            App.splashScreen.LoadComplete();
          });
        });
      }
      catch (Exception ex)
      {
        App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
      }
    }

    // убрал лишние дествия ПОТОМУ ЭТО НЕАКТУАЛЬНО ИЗ-ЗА НОВЫХ СЕНСОРНЫХ ТИПОВ
    private void RestoreCalibractionGYRO(int imu)
    {
      // Same two-step sequence as RestoreCalibrationACC, for the gyro.
      try
      {
        App.ActivateSplashWindow();
        App.splashScreen.AddMessage("The calibration of the gyro sensor has been started.");
        // устанавливаем false для возможности включения gyro и acc
        IsReadReadlTimeData = false;
        IsReadRealAngles = false;
        IsReadDebugEnv3 = false;
        // Argument 6, as in RestoreCalibrationACC. The USB mode request again follows without a
        // check of the first result.
        _dataService.CalibrationGYRO(imu, 6, (result, e) =>
        {
          App.splashScreen.AddMessage("Please wait", 10000);
          _dataService.CMD_ID_REQ_SET_USB_MODE_STM32((status, ex) =>
          {
            IsReadReadlTimeData = true;
            IsReadRealAngles = true;
            IsReadDebugEnv3 = true;
            if (e != null)
            {
              App.splashScreen.AddMessage(string.Format("The calibration of the gyro sensor has failed."));
            }
            if (result == false)
            {
              App.splashScreen.AddMessage(string.Format("The calibration of the gyro sensor has failed."));
            }

            App.splashScreen.LoadComplete();
          });
        });
      }
      catch (Exception ex)
      {
        App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
      }
    }
    #endregion
    #endregion

    #region == Field angle calibration Calibration EFO ==
    private void CalibrationEFO()
    {
      // Starts the encoder field offset calibration with the window disabled. A positive reply
      // only means the device accepted the start. WaitForCalibrationResponse then polls for
      // completion and enables the window when it ends.
      try
      {
        App.ActivateSplashWindow();
        App.splashScreen.AddMessage("The calibration of the encoder field offset has been started.");
        // to let everyone be heard data for execution
        IsReadReadlTimeData = false;
        IsReadRealAngles = false;
        IsReadDebugEnv3 = false;
        // The window stays disabled until WaitForCalibrationResponse_Tick finishes, whether the
        // calibration succeeds or times out.
        IsEnabled = false;
        // A false result with an exception shows the exception text, and every false result shows
        // the generic failure text as well.
        _dataService.CalibrateEFO((result, e) =>
        {
          if (e != null && result == false)
          {
            App.splashScreen.AddMessage(e.Message, 1000);
          }
          if (result == false)
          {
            App.splashScreen.AddMessage(string.Format("The calibration of the encoder field offset has failed."), 1000);
          }

          // Polling resumes before the wait starts, so live values update while the device
          // calibrates.
          IsReadReadlTimeData = true;
          IsReadRealAngles = true;
          IsReadDebugEnv3 = true;

          if (result)
          {
            // EFO gets 30 one-second ticks, three times the Zero budget below.
            _calibrationResponseWaitSteps = 30;
            _calibrationType = CalibrationType.EFO;
            WaitForCalibrationResponse.Start();
          }
          else
          {
            App.splashScreen.LoadComplete();
          }
        });
      }
      catch (Exception ex)
      {
        App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
      }
    }
    #endregion

    #region == Encoder offset calibration Zero ==
    /// <summary>
    /// Same sequence as CalibrationEFO for the encoder offset, with a shorter wait of 10 ticks.
    /// </summary>
    private void CalibrationZero()
    {
      try
      {
        App.ActivateSplashWindow();
        App.splashScreen.AddMessage("The calibration of the encoder offset has been started.");
        // to let everyone be heard data for execution
        IsReadReadlTimeData = false;
        IsReadRealAngles = false;
        IsReadDebugEnv3 = false;
        IsEnabled = false;
        _dataService.CalibrateZero((result, e) =>
        {
          if (e != null && result == false)
          {
            App.splashScreen.AddMessage(e.Message, 1000);
          }
          if (result == false)
          {
            App.splashScreen.AddMessage(string.Format("The calibration of the encoder offset has failed."), 1000);
          }

          IsReadReadlTimeData = true;
          IsReadRealAngles = true;
          IsReadDebugEnv3 = true;

          if (result)
          {
            // Ten ticks, so a Zero calibration that never completes is reported as failed after
            // about ten seconds.
            _calibrationResponseWaitSteps = 10;
            _calibrationType = CalibrationType.Zero;
            WaitForCalibrationResponse.Start();
          }
          else
          {
            App.splashScreen.LoadComplete();
          }
        });
      }
      catch (Exception ex)
      {
        App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
      }
    }

    #endregion

    // включение и выключение моторов, важна скорость работы десятки милисекунд 
    private bool TurnONOFFMotors(bool turnOn)
    {
      // Sends the motor switch and returns the result set in the callback, so it relies on the
      // callback having run before TurnOnOffMotors returns.
      bool IsCorect = false;
      App.ActivateSplashWindow();
      try
      {
        App.splashScreen.AddMessage(string.Format("TURN {0}", (turnOn ? "ON" : "OFF")));
        // An error keeps IsCorect false only until the next assignment copies the result flag.
        _dataService.TurnOnOffMotors(turnOn, (result, e) =>
        {
          if (e != null)
          {
            IsCorect = false;
          }
          if (result == false)
          {
            App.splashScreen.AddMessage(string.Format("TURN {0} is failed.", (turnOn ? "ON" : "OFF")));
          }
          // The device's reply decides the return value.
          IsCorect = result;
        });
      }
      catch (Exception ex)
      {
        App.splashScreen.AddMessage(string.Format("The device is not connected. {0}{1}", Environment.NewLine, ex.Message));
        return false;
      }
      // The half-second pause runs on the calling thread and keeps the splash visible before it is
      // closed.
      System.Threading.Thread.Sleep(500);

      App.splashScreen.LoadComplete();

      return IsCorect;
    }

    // restore from file
    private void OPEN_FILE_RESTORE_EPROM_old_old()
    {
      OpenFileDialog file = new OpenFileDialog();
      file.Filter = "ZenviTia file (*.data)|*.data";
      file.Title = "Please select the restore file";
      if (file.ShowDialog() == DialogResult.OK)
      {
        RESTORE_EPROM(System.IO.File.ReadAllBytes(file.FileName));
      }
    }

    // restore or create from a folder
    private void OPEN_FILE_RESTORE_EPROM_old(int id_command)
    {
      FolderBrowserDialog file = new FolderBrowserDialog();
      file.Description = "Please select the restore file";
      file.RootFolder = Environment.SpecialFolder.Personal;
      string eepromPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZenviTia Systems", "EEPROM");
      file.SelectedPath = (Directory.GetDirectories(eepromPath).Count() > 0) ? System.IO.Path.Combine(eepromPath, Directory.GetDirectories(eepromPath).FirstOrDefault()) : eepromPath;
      if (file.ShowDialog() == DialogResult.OK)
      {
        if (id_command == 1)
        {
          RESTORE_EPROM(file.SelectedPath);
        }
        else if (id_command == 0)
        {
          CREATE_EPROM(file.SelectedPath);
        }
      }
    }

    // open or save file for eeprom
    private void OPEN_FILE_RESTORE_EPROM()
    {
      // Asks before discarding edits, because the restore replaces the profile list with what the
      // device holds afterwards.
      if (!this.CheckAnyUnsavedChanges("There are unsaved changes. Do you want to discard your changes and restore eeprom?"))
      {
        return;
      }

      OpenFileDialog file = new OpenFileDialog();
      // Two filters are offered: EEPROM backups with the double extension, and .tmp files.
      file.Filter = "ZenviTia eeprom (*.eeprom.zenvitia)|*.eeprom.zenvitia|ZenviTia file (*.tmp)|*.tmp";
      file.Title = "Please select the restore file";
      file.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZenviTia Systems", "EEPROM");
      // Cancelling the dialog does nothing.
      if (file.ShowDialog() == DialogResult.OK)
      {
        //если выбран путь сохранения восстановления значения
        // вызывает метод восстановления с выбранным файлом
        RESTORE_EPROM(file.FileName);
      }
    }

    // то же только наоборот
    private void SAVE_FILE_CREATE_EPROM()
    {
      // Saves a copy of the device EEPROM to a file. Nothing on the device changes.
      SaveFileDialog file = new SaveFileDialog();
      file.Filter = "ZenviTia eeprom (*.eeprom.zenvitia)|*.eeprom.zenvitia";
      file.Title = "Please select the place where the backup will be saved";
      file.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZenviTia Systems", "EEPROM");
      // The folder is created before the dialog opens, so the initial folder exists.
      CreateFolder("EEPROM");
      // The suggested name carries the time in the form yyyy-MM-dd HH-mm-ss. Hyphens replace
      // colons, which Windows does not allow in file names.
      file.FileName = string.Format("EEPROM Backup {0} (U7)", DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss"));
      if (file.ShowDialog() == DialogResult.OK)
      {
        //когда выбранно сохранении бекапа eeprom
        // вызывает метод бекапирования с выбранным местом
        CREATE_EPROM(file.FileName);
      }
    }
    #region Eeprom

    #region не используется
    /// <summary>
    /// запись страницы EEPROM в устройство и повторное чтение профилей
    /// </summary>
    private void RESTORE_EPROM(byte[] eprom_page)
    {
      #region Начало подготовки
      App.ActivateSplashWindow();
      App.splashScreen.AddMessage("Start prepare values");
      #endregion

      _dataService.WRITE_EEPROM(eprom_page, (item, e) =>
      {
        _dataService.GetAllProfiles((list_item, ex) =>
        {
          ProfileList = new ProfileDataCollection(list_item);
          SelectedProfile = ProfileList.Where(p => p.ProfileId == p.CUR_PROFILE_ID).FirstOrDefault();
          App.splashScreen.LoadComplete();
        });
      });
    }
    #endregion

    // восстановление EEPROM из файла
    private void RESTORE_EPROM(string eprom_path)
    {
      // Pauses polling, writes the chosen file into the device EEPROM, then reloads all data and
      // rebuilds the device pseudo-profile and the baseline from it. The consistency warning at
      // the end runs only if the reload callback has already run when the outer call returns.
      bool CheckDeviceSensorsProfilesRequired = false;
      // чтобы не было ошибки при прочтении структур
      IsReadReadlTimeData = false;
      IsReadRealAngles = false;
      IsReadDebugEnv3 = false;

      #region Начало подготовки
      App.ActivateSplashWindow();
      App.splashScreen.AddMessage("Start prepare values");
      #endregion

      // The reload runs even when writing failed, so the window shows the device's current state
      // either way.
      _dataService.WRITE_EEPROM_FILE(eprom_path, (item, e) =>
      {
        // если он записан неправильно выводить сообщение
        if (item == false)
          App.splashScreen.AddMessage(e.Message, 1000);

        // The reply carries profiles and board information. Only the profiles are used here.
        _dataService.GetAllData((list_item, boardInfo, ex) =>
        {
          ProfileList = new ProfileDataCollection(list_item);
          // As in Connect, the profile whose ID equals its CUR_PROFILE_ID is the active one.
          SelectedProfile = ProfileList.Where(p => p.ProfileId == p.CUR_PROFILE_ID).FirstOrDefault();
          //передаем значения SelectedProfile в device чтобы показать, что всё работает правильно
          _DeviceProfile.CopyFrom(SelectedProfile);
          SelectedProfile = _DeviceProfile;
          CopyProfileListToDeviceProfileList();
          CheckDeviceSensorsProfilesRequired = true;
          if (!PanAvailable && SelectedProfile != null && SelectedProfile.IsEnableFrameImu)
          {
            // блокируем IsEnableFrameImu в случае блокировки осевого мотора
            SelectedProfile.IsEnableFrameImu = false;
          }
        });
        App.splashScreen.LoadComplete();
        // после восстановление можно снова читать
        IsReadReadlTimeData = true;
        IsReadRealAngles = true;
        IsReadDebugEnv3 = true;
      });

      // The flag is set inside the nested callback, so it is true here only if both callbacks
      // completed synchronously.
      if (CheckDeviceSensorsProfilesRequired)
        CheckDeviceSensorsConsistency();
    }

    // восстановление с устройства
    private void RESTORE_EEPROM_U7_FROM_U27()
    {
      // Runs the device's restore command with tabs disabled, then reloads profiles and rebuilds
      // the device pseudo-profile and the baseline, as RESTORE_EPROM does.
      if (!this.CheckAnyUnsavedChanges("There are unsaved changes. Do you want to discard your changes and restore eeprom?"))
      {
        return;
      }

      // Чтобы не было ошибки при прочтении структур
      bool CheckDeviceSensorsProfilesRequired = false;
      IsReadReadlTimeData = false;
      IsReadRealAngles = false;
      IsReadDebugEnv3 = false;
      // Чтобы не было ошибки, что не 16 профилей в файле
      IsEnabled = false;

      #region Начало подготовки
      App.ActivateSplashWindow();
      App.splashScreen.AddMessage("Start prepare values");
      #endregion

      // On a false result the exception text is shown, then the reload continues.
      _dataService.RESTORE_EEPROM_U7_FROM_U27((item, ex) =>
      {   
        // если он записан неправильно выводить сообщение
        if (item == false)
          App.splashScreen.AddMessage(ex.Message, 1000);

        // The reload re-enables polling and the tabs inside its callback.
        _dataService.GetAllData((list_item, boardInfo, e) =>
        {
          ProfileList = new ProfileDataCollection(list_item);
          SelectedProfile = ProfileList.Where(p => p.ProfileId == p.CUR_PROFILE_ID).FirstOrDefault();

          //передаем значения SelectedProfile в device чтобы показать, что всё работает правильно
          _DeviceProfile.CopyFrom(SelectedProfile);
          SelectedProfile = _DeviceProfile;
          CopyProfileListToDeviceProfileList();
          CheckDeviceSensorsProfilesRequired = true;
          // после восстановление можно снова читать
          IsReadReadlTimeData = true;
          IsReadRealAngles = true;
          IsReadDebugEnv3 = true;
          // Чтобы не было ошибки, что не 16 профилей в файле
          IsEnabled = true;
          // With pan disabled, the frame IMU option is turned off again on the new selection.
          if (!PanAvailable && SelectedProfile != null && SelectedProfile.IsEnableFrameImu)
          {
            // блокируем IsEnableFrameImu в случае блокировки осевого мотора
            SelectedProfile.IsEnableFrameImu = false;
          }

        });
        App.splashScreen.LoadComplete();
      });

      // Depends on the callbacks having run synchronously, like the check in RESTORE_EPROM.
      if (CheckDeviceSensorsProfilesRequired)
        CheckDeviceSensorsConsistency();
    }

    // бекапирование с устройства
    private void BACKUP_EEPROM_U7_TO_U27()
    {
      // The user must confirm twice when there are unsaved edits: first the overwrite of the
      // factory defaults, then discarding the edits. Answering No to the first question stops
      // everything.
      if (Xceed.Wpf.Toolkit.MessageBox.Show("This operation will create a backup of the current configuration within the internal EEPROM as new factory defaults. Every following restoring of settings to the factory defaults will restore to the current configuration.\nDo you want to overwrite the factory defaults with your current configuration?", "Question", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
        return;
      // The unsaved-changes check uses the same wording as the restore commands.
      if (!this.CheckAnyUnsavedChanges("There are unsaved changes. Do you want to discard your changes and restore eeprom?"))
      {
        return;
      }
      // Чтобы не было ошибки при прочтении структур
      bool CheckDeviceProfilesRequired = false;
      IsReadReadlTimeData = false;
      IsReadRealAngles = false;
      IsReadDebugEnv3 = false;
      // Чтобы не было ошибки, что не 16 профилей в файле
      IsEnabled = false;

      #region Начало подготовки
      App.ActivateSplashWindow();
      App.splashScreen.AddMessage("Start prepare values");
      #endregion

      // After the backup the profiles are read again and the device pseudo-profile and baseline
      // are rebuilt, as after a restore.
      _dataService.BACKUP_EEPROM_U7_TO_U27((item, ex) =>
      {
        // если он записан неправильно выводить сообщение
        if (item == false)
          App.splashScreen.AddMessage(ex.Message, 1000);

        _dataService.GetAllData((list_item, boardInfo, e) =>
        {
          ProfileList = new ProfileDataCollection(list_item);
          SelectedProfile = ProfileList.Where(p => p.ProfileId == p.CUR_PROFILE_ID).FirstOrDefault();

          //передаем значения SelectedProfile в device чтобы показать, что всё работает правильно
          _DeviceProfile.CopyFrom(SelectedProfile);
          SelectedProfile = _DeviceProfile;
          CopyProfileListToDeviceProfileList();
          CheckDeviceProfilesRequired = true;
          IsReadReadlTimeData = true;
          IsReadRealAngles = true;
          IsReadDebugEnv3 = true;
          IsEnabled = true;
          if (!PanAvailable && SelectedProfile != null && SelectedProfile.IsEnableFrameImu)
          {
            // блокируем IsEnableFrameImu в случае блокировки осевого мотора
            SelectedProfile.IsEnableFrameImu = false;
          }
        });
        App.splashScreen.LoadComplete();
      });

      if (CheckDeviceProfilesRequired)
        CheckDeviceSensorsConsistency();
    }

    #region не используется
    // in the event of a recovery, call translation rate 9600
    private void CopyingIsDone(string result)
    {
      _dataService.Close((item, error) =>
      {
        IsReadReadlTimeData = false;
        IsReadRealAngles = false;
        IsReadDebugEnv3 = false;

        if (error != null)
        {
          return;
        }
        this.SetConnectButtonState(false);
        //отключаем вкладки в случае отключения устройства
        IsEnabled = false;
        // запускаем таймер, на случай если будут внешние события
        CheckConnection.Start();
        App.splashScreen.AddMessage(string.Format("{0}", result), 1000);

        App.splashScreen.LoadComplete();
      });
    }
    #endregion

    // бекапирование EEPROM устройства в файл
    private void CREATE_EPROM(string eprom_path)
    {
      // чтобы не было ошибки при прочтении структур
      IsReadReadlTimeData = false;
      // Reads the device EEPROM into the chosen file with polling paused. The profile list is not
      // reloaded because nothing on the device changes.
      IsReadRealAngles = false;
      IsReadDebugEnv3 = false;

      #region Начало подготовки
      App.ActivateSplashWindow();
      App.splashScreen.AddMessage("Start prepare values");
      #endregion

      // Polling resumes in the callback, whether or not reading succeeded.
      _dataService.READ_EEPROM_FILE(eprom_path, (item, e) =>
      {
        // если он записан неправильно выводить сообщение
        if (item == false)
          App.splashScreen.AddMessage(e.Message, 1000);

        App.splashScreen.LoadComplete();
        
        // после бекапа можно снова читать
        IsReadReadlTimeData = true;
        IsReadRealAngles = true;
        IsReadDebugEnv3 = true;
      });
    }
    #endregion
    #region == Firmware Update ==
    //update to version 1.4 and all some of the following Start software update
    private void UpdateFirmware()
    {
      // Refuses to start when the last battery reading is below 14, unless
      // DisableBatteryLevelCheck is set. Example: a reading of 13 shows the low-battery message
      // and returns, while 14 passes.
      if (!GlobalSettings.DisableBatteryLevelCheck && RealTimeData.BAT_LEVEL < 14)
      {
        IsReadReadlTimeData = false;
        IsReadRealAngles = false;
        IsReadDebugEnv3 = false;
        App.ActivateSplashWindow();
        App.splashScreen.AddMessage("The firmware update can not be started because your battery voltage is too low.", 3000);
        App.splashScreen.LoadComplete();
        IsReadReadlTimeData = true;
        IsReadRealAngles = true;
        IsReadDebugEnv3 = true;
        return;
      }
      // The unsaved-changes question comes after the battery check, so a refused update asks
      // nothing.
      if (!this.CheckAnyUnsavedChanges("There are unsaved changes. Do you want to discard your changes and update firmware?"))
      {
        return;
      }
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.Filter = "ZenviTia firmware (*.core.zenvitia;*.control.zenvitia)|*.core.zenvitia;*.control.zenvitia";
      openFileDialog.Title = "Please select the update file";
      // Several files can be picked, so a core and a control image can be sent in one run.
      openFileDialog.Multiselect = true;
      openFileDialog.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ZenviTia Systems", "Firmware");
      CreateFolder("Firmware");
      // Cancelling the dialog leaves polling running. UpdateFirmwares is called only with files.
      if (openFileDialog.ShowDialog() == DialogResult.OK)
      {
        UpdateFirmwares(openFileDialog.FileNames);
      }
    }
    
    // replaces a function that allows update the firmware in one click
    private void UpdateFirmwares(string[] filename)
    {
      #region Начало подготовки
      //чтобы не было ошибки при прочтении структур
      IsReadReadlTimeData = false;
      // Hands all chosen files to FirmwareUpdates with polling paused. The callback gets a
      // MUA_TYPE code as an int.
      IsReadRealAngles = false;
      IsReadDebugEnv3 = false;

      App.ActivateSplashWindow();
      App.splashScreen.AddMessage("Preparing update ...");
      #endregion

      // обновление прошивки
      _dataService.FirmwareUpdates(filename, (firmware_type, e) =>
      {
        // Any code other than OK shows the exception text for three seconds.
        if (firmware_type != (int)COMConnection.GlobalEnum.MUA_TYPE.OK)
        {
          App.splashScreen.AddMessage(e.Message, 3000);
        }
        App.splashScreen.LoadComplete();

        // если от устройства поступил ответ, то заставка не показывается
        switch (firmware_type)
        {
          // A wrong file or firmware ends without reconnecting, because the device was not
          // updated.
          case (int)COMConnection.GlobalEnum.MUA_TYPE.NOT_CORRECT_FILE:
          case (int)COMConnection.GlobalEnum.MUA_TYPE.NOT_CORRECT_FIRMWARE:
            break;

          default:
            // выкидывает заставку, что необходимо перезайти в устройство
            if (ConnectButton == "Disconnect")
              this.Connect(SelectedPortName);
            // When the button read Disconnect, the first Connect closed the port and reset the
            // view, and this call opens it again so profiles and versions are read from the
            // updated device.
            this.Connect(SelectedPortName);
            break;
        }

        // после обновления снова можно читать
        IsReadReadlTimeData = true;
        IsReadRealAngles = true;
        IsReadDebugEnv3 = true;
        // Tabs and polling are enabled after every outcome of the update.
        IsEnabled = true;
      });
    }
    #endregion

    // метод отключения устройства, если вдруг потеряли контакт с ним
    private void ClosedConnection(bool IsClosed)
    {
      // Handles the data service reporting that the device stopped answering. _isDisconnected
      // latches after the first handling, so repeated reports do nothing until Connect clears it.
      // Disconnect only resets the displayed data; no Close call is made here.
      if(IsClosed == false)
        return;
      // Runs the disconnect steps once per loss. The flag is set at the end of this block.
      if (!_isDisconnected)
      {
        this.SetConnectButtonState(false);
        //отключаем вкладки в случае отключения устройства
        IsEnabled = false;
        // отключение для чтения данных
        IsReadReadlTimeData = false;
        IsReadRealAngles = false;
        IsReadDebugEnv3 = false;
        // закрытие порта
        Disconnect();
        // повторное включение таймера
        CheckConnection.Start();
        // чтобы не отправлять команду на закрытия если уже отправленная закрытие раньше
        _isDisconnected = true;
      }
    }

    #region == Сброс значений во вкладке ручной калибровки Reset EFO  Reset Zero ==
    // сброс паметров калибровки энкодеров
    private void ResetEFO()
    {
      // Does nothing without a selected profile. Otherwise the encoder field offset values are
      // reset in the selected profile only.
      if (SelectedProfile == null)
        return;
      SelectedProfile.ResetEFO();
    }
    /// <summary>
    /// Does nothing without a selected profile. Otherwise the encoder zero values are reset in the
    /// selected profile only.
    /// </summary>
    private void ResetZero()
    {
      if (SelectedProfile == null)
        return;
      SelectedProfile.ResetZero();
    }
    #endregion
    #endregion

    #region == Profiles / Devices / Sensors function ==
    // есть ли несохраненные изменения
    private bool CheckUnsavedChangesInSelectedProfile()
    {
      // Returns true, meaning go ahead, when nothing is selected, when the marker for the selected
      // entry is hidden, or for an unknown ID. Otherwise the user is asked. Example: profile ID 2
      // with WasChangedProfile3 Visible shows the question and returns true only for Yes.
      if (SelectedProfile == null)
        return true;

      // Each ID is checked against its own marker. The merged entry uses the all-profiles marker.
      switch (SelectedProfile.ProfileId)
      {
        case SENSORS_PROFILE_ID:
          if (WasChangedAllProfilesSensorsMode == Visibility.Collapsed)
            return true;
          break;

        case DEVICE_PROFILE_ID:
          if (WasChangedAllProfilesDeviceMode == Visibility.Collapsed)
            return true;
          break;

        case ALL_PROFILES_ID:
          if (WasChangedAllProfilesProfileMode == Visibility.Collapsed)
            return true;
          break;

        case 0:
          if (WasChangedProfile1 == Visibility.Collapsed)
            return true;
          break;

        case 1:
          if (WasChangedProfile2 == Visibility.Collapsed)
            return true;
          break;

        case 2:
          if (WasChangedProfile3 == Visibility.Collapsed)
            return true;
          break;

        case 3:
          if (WasChangedProfile4 == Visibility.Collapsed)
            return true;
          break;

        case 4:
          if (WasChangedProfile5 == Visibility.Collapsed)
            return true;
          break;

        // IDs outside the known set never trigger the question.
        default:
          return true;
      }

      // ответ на выполнение действия с файлом
      return System.Windows.MessageBox.Show("The current profile contains unsaved changes. Do you want to discard your changes and reload the profile from the device?", "ZenviTia Control", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
    }

    // есть ли несохраненные изменения в любом профиле
    private bool CheckAnyUnsavedChanges(string message)
    {
      // Passes without asking when all seven markers listed here are hidden. Otherwise the given
      // message is shown and only Yes lets the caller continue.
      if (WasChangedProfile1 == Visibility.Collapsed &&
        WasChangedProfile2 == Visibility.Collapsed &&
        WasChangedProfile3 == Visibility.Collapsed &&
        WasChangedProfile4 == Visibility.Collapsed &&
        WasChangedProfile5 == Visibility.Collapsed &&
        WasChangedAllProfilesProfileMode == Visibility.Collapsed &&
        WasChangedAllProfilesDeviceMode == Visibility.Collapsed)
        return true;

      // ответ на выполнение действия с файлом
      return System.Windows.MessageBox.Show(message, "ZenviTia Control", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
    }

    // отключение устройства с обновлением данных
    private void Disconnect()
    {
      // Resets the displayed board data and replaces the profiles with one empty placeholder and
      // fresh pseudo-profiles. It makes no call to the data service, and BOARD_VER keeps its text.
      FIRMWARE_VER = " - ";
      HARDWARE_VER = " - ";
      SERIAL_NUMBER = " - ";
      PRODUTION_DATE = " - ";
      FRW_EXTRA_ID = " - ";

      // Clear lists
      ProfileList.Clear();
      // One placeholder profile keeps SelectedProfile and the bindings non-null while
      // disconnected.
      ProfileData pd = new ProfileData();
      ProfileList.Add(pd);
      // Selecting the placeholder also moves the PropertyChanged subscription off the previous
      // device's profile.
      SelectedProfile = pd;
      // New pseudo-profile objects replace the old ones, so no values of the previous device carry
      // over. Connect fills them again on the next connection.
      _AllProfiles = new ProfileData();
      _AllProfiles.ProfileId = ALL_PROFILES_ID;
      _DeviceProfile = new DeviceProfileData();
      _DeviceProfile.ProfileId = DEVICE_PROFILE_ID;
      _SensorsProfile = new SensorsProfileData();
      _SensorsProfile.ProfileId = SENSORS_PROFILE_ID;
      // Uncheck checkedboxes
      IsCheckedAllProfiles = IsCheckedProfile1 = IsCheckedProfile2 = IsCheckedProfile3 = IsCheckedProfile4 = IsCheckedProfile5 = false;
      // Reset color icons
      WasChangedAllProfilesSensorsMode = WasChangedAllProfilesDeviceMode = WasChangedAllProfilesProfileMode = WasChangedProfile5 = 
        WasChangedProfile4 = WasChangedProfile3 = WasChangedProfile2 = WasChangedProfile1 = Visibility.Collapsed;
    }
    #endregion
    #region Set current profile
    /// <summary>
    /// Builds the merged all-profiles entry: each field listed gets the common value when all five
    /// profiles agree and null when any of them differs. Example: Roll_P values of 5, 5, 5, 5 and 6
    /// give null, while 5 in all five give 5.
    /// </summary>
    private void PrepareAllProfiles()
    {
      // Works only with exactly five profiles. With the one-entry placeholder list the merged
      // entry is left as it was.
      if (ProfileList.Count != 5)
      {
        return;
      }
      // While the merged entry is selected, edits to it would trigger
      // SelectedProfile_PropertyChanged and copy the half-built merge into every profile.
      bool NeedToChange = SelectedProfile.ProfileId == ALL_PROFILES_ID;
      if (NeedToChange)
      {
        // A throwaway profile is selected during the update so the field changes below do not
        // reach that handler. The merged entry is selected again at the end.
        SelectedProfile = new ProfileData();
      }

      #region for coupling
      // Motor settings follow the same rule: shared value or null. The comparisons use the
      // properties' equality operators.
      if (ProfileList[0].MotorsRoll == ProfileList[1].MotorsRoll &&
        ProfileList[0].MotorsRoll == ProfileList[2].MotorsRoll &&
        ProfileList[0].MotorsRoll == ProfileList[3].MotorsRoll &&
        ProfileList[0].MotorsRoll == ProfileList[4].MotorsRoll)
      {
        _AllProfiles.MotorsRoll = ProfileList[0].MotorsRoll;
      }
      else
        _AllProfiles.MotorsRoll = null;

      if (ProfileList[0].MotorsPitch == ProfileList[1].MotorsPitch &&
        ProfileList[0].MotorsPitch == ProfileList[2].MotorsPitch &&
        ProfileList[0].MotorsPitch == ProfileList[3].MotorsPitch &&
        ProfileList[0].MotorsPitch == ProfileList[4].MotorsPitch)
      {
        _AllProfiles.MotorsPitch = ProfileList[0].MotorsPitch;
      }
      else
        _AllProfiles.MotorsPitch = null;

      if (ProfileList[0].MotorsYaw == ProfileList[1].MotorsYaw &&
        ProfileList[0].MotorsYaw == ProfileList[2].MotorsYaw &&
        ProfileList[0].MotorsYaw == ProfileList[3].MotorsYaw &&
        ProfileList[0].MotorsYaw == ProfileList[4].MotorsYaw)
      {
        _AllProfiles.MotorsYaw = ProfileList[0].MotorsYaw;
      }
      else
        _AllProfiles.MotorsYaw = null;
      #endregion

      #region PID control
      // The PID gains use the same all-equal-or-null rule.
      if (ProfileList[0].Roll_P == ProfileList[1].Roll_P &&
        ProfileList[0].Roll_P == ProfileList[2].Roll_P &&
        ProfileList[0].Roll_P == ProfileList[3].Roll_P &&
        ProfileList[0].Roll_P == ProfileList[4].Roll_P)
      {
        _AllProfiles.Roll_P = ProfileList[0].Roll_P;
      }
      else
        _AllProfiles.Roll_P = null;

      if (ProfileList[0].Roll_I == ProfileList[1].Roll_I &&
        ProfileList[0].Roll_I == ProfileList[2].Roll_I &&
        ProfileList[0].Roll_I == ProfileList[3].Roll_I &&
        ProfileList[0].Roll_I == ProfileList[4].Roll_I)
      {
        _AllProfiles.Roll_I = ProfileList[0].Roll_I;
      }
      else
        _AllProfiles.Roll_I = null;

      if (ProfileList[0].Roll_D == ProfileList[1].Roll_D &&
        ProfileList[0].Roll_D == ProfileList[2].Roll_D &&
        ProfileList[0].Roll_D == ProfileList[3].Roll_D &&
        ProfileList[0].Roll_D == ProfileList[4].Roll_D)
      {
        _AllProfiles.Roll_D = ProfileList[0].Roll_D;
      }
      else
        _AllProfiles.Roll_D = null;

      if (ProfileList[0].Pitch_P == ProfileList[1].Pitch_P &&
        ProfileList[0].Pitch_P == ProfileList[2].Pitch_P &&
        ProfileList[0].Pitch_P == ProfileList[3].Pitch_P &&
        ProfileList[0].Pitch_P == ProfileList[4].Pitch_P)
      {
        _AllProfiles.Pitch_P = ProfileList[0].Pitch_P;
      }
      else
        _AllProfiles.Pitch_P = null;

      if (ProfileList[0].Pitch_I == ProfileList[1].Pitch_I &&
        ProfileList[0].Pitch_I == ProfileList[2].Pitch_I &&
        ProfileList[0].Pitch_I == ProfileList[3].Pitch_I &&
        ProfileList[0].Pitch_I == ProfileList[4].Pitch_I)
      {
        _AllProfiles.Pitch_I = ProfileList[0].Pitch_I;
      }
      else
        _AllProfiles.Pitch_I = null;

      if (ProfileList[0].Pitch_D == ProfileList[1].Pitch_D &&
        ProfileList[0].Pitch_D == ProfileList[2].Pitch_D &&
        ProfileList[0].Pitch_D == ProfileList[3].Pitch_D &&
        ProfileList[0].Pitch_D == ProfileList[4].Pitch_D)
      {
        _AllProfiles.Pitch_D = ProfileList[0].Pitch_D;
      }
      else
        _AllProfiles.Pitch_D = null;

      if (ProfileList[0].Yaw_P == ProfileList[1].Yaw_P &&
        ProfileList[0].Yaw_P == ProfileList[2].Yaw_P &&
        ProfileList[0].Yaw_P == ProfileList[3].Yaw_P &&
        ProfileList[0].Yaw_P == ProfileList[4].Yaw_P)
      {
        _AllProfiles.Yaw_P = ProfileList[0].Yaw_P;
      }
      else
        _AllProfiles.Yaw_P = null;

      if (ProfileList[0].Yaw_I == ProfileList[1].Yaw_I &&
        ProfileList[0].Yaw_I == ProfileList[2].Yaw_I &&
        ProfileList[0].Yaw_I == ProfileList[3].Yaw_I &&
        ProfileList[0].Yaw_I == ProfileList[4].Yaw_I)
      {
        _AllProfiles.Yaw_I = ProfileList[0].Yaw_I;
      }
      else
        _AllProfiles.Yaw_I = null;

      if (ProfileList[0].Yaw_D == ProfileList[1].Yaw_D &&
        ProfileList[0].Yaw_D == ProfileList[2].Yaw_D &&
        ProfileList[0].Yaw_D == ProfileList[3].Yaw_D &&
        ProfileList[0].Yaw_D == ProfileList[4].Yaw_D)
      {
        _AllProfiles.Yaw_D = ProfileList[0].Yaw_D;
      }
      else
        _AllProfiles.Yaw_D = null;

      // The three power values follow the PID gains under the same rule.
      if (ProfileList[0].Roll_Power == ProfileList[1].Roll_Power &&
        ProfileList[0].Roll_Power == ProfileList[2].Roll_Power &&
        ProfileList[0].Roll_Power == ProfileList[3].Roll_Power &&
        ProfileList[0].Roll_Power == ProfileList[4].Roll_Power)
      {
        _AllProfiles.Roll_Power = ProfileList[0].Roll_Power;
      }
      else
        _AllProfiles.Roll_Power = null;

      if (ProfileList[0].Pitch_Power == ProfileList[1].Pitch_Power &&
        ProfileList[0].Pitch_Power == ProfileList[2].Pitch_Power &&
        ProfileList[0].Pitch_Power == ProfileList[3].Pitch_Power &&
        ProfileList[0].Pitch_Power == ProfileList[4].Pitch_Power)
      {
        _AllProfiles.Pitch_Power = ProfileList[0].Pitch_Power;
      }
      else
        _AllProfiles.Pitch_Power = null;

      if (ProfileList[0].Yaw_Power == ProfileList[1].Yaw_Power &&
        ProfileList[0].Yaw_Power == ProfileList[2].Yaw_Power &&
        ProfileList[0].Yaw_Power == ProfileList[3].Yaw_Power &&
        ProfileList[0].Yaw_Power == ProfileList[4].Yaw_Power)
      {
        _AllProfiles.Yaw_Power = ProfileList[0].Yaw_Power;
      }
      else
        _AllProfiles.Yaw_Power = null;
      #endregion

      #region RC ROLL
      // Remote control settings for roll, pitch and yaw follow under the same rule.
      if (ProfileList[0].RC_Roll_Inverse == ProfileList[1].RC_Roll_Inverse &&
        ProfileList[0].RC_Roll_Inverse == ProfileList[2].RC_Roll_Inverse &&
        ProfileList[0].RC_Roll_Inverse == ProfileList[3].RC_Roll_Inverse &&
        ProfileList[0].RC_Roll_Inverse == ProfileList[4].RC_Roll_Inverse)
      {
        _AllProfiles.RC_Roll_Inverse = ProfileList[0].RC_Roll_Inverse;
      }
      else
        _AllProfiles.RC_Roll_Inverse = null;

      if (ProfileList[0].RC_Roll_Angle_mode == ProfileList[1].RC_Roll_Angle_mode &&
        ProfileList[0].RC_Roll_Angle_mode == ProfileList[2].RC_Roll_Angle_mode &&
        ProfileList[0].RC_Roll_Angle_mode == ProfileList[3].RC_Roll_Angle_mode &&
        ProfileList[0].RC_Roll_Angle_mode == ProfileList[4].RC_Roll_Angle_mode)
      {
        _AllProfiles.RC_Roll_Angle_mode = ProfileList[0].RC_Roll_Angle_mode;
      }
      else
        _AllProfiles.RC_Roll_Angle_mode = null;

      if (ProfileList[0].RC_Roll_Speed == ProfileList[1].RC_Roll_Speed &&
        ProfileList[0].RC_Roll_Speed == ProfileList[2].RC_Roll_Speed &&
        ProfileList[0].RC_Roll_Speed == ProfileList[3].RC_Roll_Speed &&
        ProfileList[0].RC_Roll_Speed == ProfileList[4].RC_Roll_Speed)
      {
        _AllProfiles.RC_Roll_Speed = ProfileList[0].RC_Roll_Speed;
      }
      else
        _AllProfiles.RC_Roll_Speed = null;
      #endregion
      #region RC PITCH
      if (ProfileList[0].RC_Pitch_Inverse == ProfileList[1].RC_Pitch_Inverse &&
        ProfileList[0].RC_Pitch_Inverse == ProfileList[2].RC_Pitch_Inverse &&
        ProfileList[0].RC_Pitch_Inverse == ProfileList[3].RC_Pitch_Inverse &&
        ProfileList[0].RC_Pitch_Inverse == ProfileList[4].RC_Pitch_Inverse)
      {
        _AllProfiles.RC_Pitch_Inverse = ProfileList[0].RC_Pitch_Inverse;
      }
      else
        _AllProfiles.RC_Pitch_Inverse = null;

      if (ProfileList[0].RC_Pitch_Angle_mode == ProfileList[1].RC_Pitch_Angle_mode &&
        ProfileList[0].RC_Pitch_Angle_mode == ProfileList[2].RC_Pitch_Angle_mode &&
        ProfileList[0].RC_Pitch_Angle_mode == ProfileList[3].RC_Pitch_Angle_mode &&
        ProfileList[0].RC_Pitch_Angle_mode == ProfileList[4].RC_Pitch_Angle_mode)
      {
        _AllProfiles.RC_Pitch_Angle_mode = ProfileList[0].RC_Pitch_Angle_mode;
      }
      else
        _AllProfiles.RC_Pitch_Angle_mode = null;

      if (ProfileList[0].RC_Pitch_Speed == ProfileList[1].RC_Pitch_Speed &&
        ProfileList[0].RC_Pitch_Speed == ProfileList[2].RC_Pitch_Speed &&
        ProfileList[0].RC_Pitch_Speed == ProfileList[3].RC_Pitch_Speed &&
        ProfileList[0].RC_Pitch_Speed == ProfileList[4].RC_Pitch_Speed)
      {
        _AllProfiles.RC_Pitch_Speed = ProfileList[0].RC_Pitch_Speed;
      }
      else
        _AllProfiles.RC_Pitch_Speed = null;
      #endregion
      #region RC YAW
      if (ProfileList[0].RC_Yaw_Inverse == ProfileList[1].RC_Yaw_Inverse &&
        ProfileList[0].RC_Yaw_Inverse == ProfileList[2].RC_Yaw_Inverse &&
        ProfileList[0].RC_Yaw_Inverse == ProfileList[3].RC_Yaw_Inverse &&
        ProfileList[0].RC_Yaw_Inverse == ProfileList[4].RC_Yaw_Inverse)
      {
        _AllProfiles.RC_Yaw_Inverse = ProfileList[0].RC_Yaw_Inverse;
      }
      else
        _AllProfiles.RC_Yaw_Inverse = null;

      if (ProfileList[0].RC_Yaw_Angle_mode == ProfileList[1].RC_Yaw_Angle_mode &&
        ProfileList[0].RC_Yaw_Angle_mode == ProfileList[2].RC_Yaw_Angle_mode &&
        ProfileList[0].RC_Yaw_Angle_mode == ProfileList[3].RC_Yaw_Angle_mode &&
        ProfileList[0].RC_Yaw_Angle_mode == ProfileList[4].RC_Yaw_Angle_mode)
      {
        _AllProfiles.RC_Yaw_Angle_mode = ProfileList[0].RC_Yaw_Angle_mode;
      }
      else
        _AllProfiles.RC_Yaw_Angle_mode = null;

      if (ProfileList[0].RC_Yaw_Speed == ProfileList[1].RC_Yaw_Speed &&
        ProfileList[0].RC_Yaw_Speed == ProfileList[2].RC_Yaw_Speed &&
        ProfileList[0].RC_Yaw_Speed == ProfileList[3].RC_Yaw_Speed &&
        ProfileList[0].RC_Yaw_Speed == ProfileList[4].RC_Yaw_Speed)
      {
        _AllProfiles.RC_Yaw_Speed = ProfileList[0].RC_Yaw_Speed;
      }
      else
        _AllProfiles.RC_Yaw_Speed = null;
      #endregion

      #region sub trim RC
      // Deadband, expo and low-pass values for remote control follow under the same rule.
      if (ProfileList[0].RC_Deadband_Sub_Trim == ProfileList[1].RC_Deadband_Sub_Trim &&
        ProfileList[0].RC_Deadband_Sub_Trim == ProfileList[2].RC_Deadband_Sub_Trim &&
        ProfileList[0].RC_Deadband_Sub_Trim == ProfileList[3].RC_Deadband_Sub_Trim &&
        ProfileList[0].RC_Deadband_Sub_Trim == ProfileList[4].RC_Deadband_Sub_Trim)
      {
        _AllProfiles.RC_Deadband_Sub_Trim = ProfileList[0].RC_Deadband_Sub_Trim;
      }
      else
        _AllProfiles.RC_Deadband_Sub_Trim = null;

      if (ProfileList[0].RC_Expo_Curve_Sub_Trim == ProfileList[1].RC_Expo_Curve_Sub_Trim &&
        ProfileList[0].RC_Expo_Curve_Sub_Trim == ProfileList[2].RC_Expo_Curve_Sub_Trim &&
        ProfileList[0].RC_Expo_Curve_Sub_Trim == ProfileList[3].RC_Expo_Curve_Sub_Trim &&
        ProfileList[0].RC_Expo_Curve_Sub_Trim == ProfileList[4].RC_Expo_Curve_Sub_Trim)
      {
        _AllProfiles.RC_Expo_Curve_Sub_Trim = ProfileList[0].RC_Expo_Curve_Sub_Trim;
      }
      else
        _AllProfiles.RC_Expo_Curve_Sub_Trim = null;

      if (ProfileList[0].RC_Pitch_Lpf == ProfileList[1].RC_Pitch_Lpf &&
        ProfileList[0].RC_Pitch_Lpf == ProfileList[2].RC_Pitch_Lpf &&
        ProfileList[0].RC_Pitch_Lpf == ProfileList[3].RC_Pitch_Lpf &&
        ProfileList[0].RC_Pitch_Lpf == ProfileList[4].RC_Pitch_Lpf)
      {
        _AllProfiles.RC_Pitch_Lpf = ProfileList[0].RC_Pitch_Lpf;
      }
      else
        _AllProfiles.RC_Pitch_Lpf = null;


      if (ProfileList[0].RC_Yaw_Lpf == ProfileList[1].RC_Yaw_Lpf &&
        ProfileList[0].RC_Yaw_Lpf == ProfileList[2].RC_Yaw_Lpf &&
        ProfileList[0].RC_Yaw_Lpf == ProfileList[3].RC_Yaw_Lpf &&
        ProfileList[0].RC_Yaw_Lpf == ProfileList[4].RC_Yaw_Lpf)
      {
        _AllProfiles.RC_Yaw_Lpf = ProfileList[0].RC_Yaw_Lpf;
      }
      else
        _AllProfiles.RC_Yaw_Lpf = null;
      #endregion

      #region FOLLOW FLAGS
      if (ProfileList[0].Follow_Roll_Pitch == ProfileList[1].Follow_Roll_Pitch &&
        ProfileList[0].Follow_Roll_Pitch == ProfileList[2].Follow_Roll_Pitch &&
        ProfileList[0].Follow_Roll_Pitch == ProfileList[3].Follow_Roll_Pitch &&
        ProfileList[0].Follow_Roll_Pitch == ProfileList[4].Follow_Roll_Pitch)
      {
        _AllProfiles.Follow_Roll_Pitch = ProfileList[0].Follow_Roll_Pitch;
      }
      else
        _AllProfiles.Follow_Roll_Pitch = null;
      #endregion

      // The remaining follow and mix fields use the same all-equal-or-null rule.
      if (ProfileList[0].Follow_Yaw == ProfileList[1].Follow_Yaw &&
        ProfileList[0].Follow_Yaw == ProfileList[2].Follow_Yaw &&
        ProfileList[0].Follow_Yaw == ProfileList[3].Follow_Yaw &&
        ProfileList[0].Follow_Yaw == ProfileList[4].Follow_Yaw)
      {
        _AllProfiles.Follow_Yaw = ProfileList[0].Follow_Yaw;
      }
      else
        _AllProfiles.Follow_Yaw = null;

      if (ProfileList[0].Follow_Pitch_Speed == ProfileList[1].Follow_Pitch_Speed &&
        ProfileList[0].Follow_Pitch_Speed == ProfileList[2].Follow_Pitch_Speed &&
        ProfileList[0].Follow_Pitch_Speed == ProfileList[3].Follow_Pitch_Speed &&
        ProfileList[0].Follow_Pitch_Speed == ProfileList[4].Follow_Pitch_Speed)
      {
        _AllProfiles.Follow_Pitch_Speed = ProfileList[0].Follow_Pitch_Speed;
      }
      else
        _AllProfiles.Follow_Pitch_Speed = null;

      if (ProfileList[0].Follow_Yaw_Speed == ProfileList[1].Follow_Yaw_Speed &&
        ProfileList[0].Follow_Yaw_Speed == ProfileList[2].Follow_Yaw_Speed &&
        ProfileList[0].Follow_Yaw_Speed == ProfileList[3].Follow_Yaw_Speed &&
        ProfileList[0].Follow_Yaw_Speed == ProfileList[4].Follow_Yaw_Speed)
      {
        _AllProfiles.Follow_Yaw_Speed = ProfileList[0].Follow_Yaw_Speed;
      }
      else
        _AllProfiles.Follow_Yaw_Speed = null;

      if (ProfileList[0].Follow_Deadband == ProfileList[1].Follow_Deadband &&
        ProfileList[0].Follow_Deadband == ProfileList[2].Follow_Deadband &&
        ProfileList[0].Follow_Deadband == ProfileList[3].Follow_Deadband &&
        ProfileList[0].Follow_Deadband == ProfileList[4].Follow_Deadband)
      {
        _AllProfiles.Follow_Deadband = ProfileList[0].Follow_Deadband;
      }
      else
        _AllProfiles.Follow_Deadband = null;

      if (ProfileList[0].Follow_Expo_Curve == ProfileList[1].Follow_Expo_Curve &&
        ProfileList[0].Follow_Expo_Curve == ProfileList[2].Follow_Expo_Curve &&
        ProfileList[0].Follow_Expo_Curve == ProfileList[3].Follow_Expo_Curve &&
        ProfileList[0].Follow_Expo_Curve == ProfileList[4].Follow_Expo_Curve)
      {
        _AllProfiles.Follow_Expo_Curve = ProfileList[0].Follow_Expo_Curve;
      }
      else
        _AllProfiles.Follow_Expo_Curve = null;

      if (ProfileList[0].FOLLOW_ROLL_MIX_START == ProfileList[1].FOLLOW_ROLL_MIX_START &&
        ProfileList[0].FOLLOW_ROLL_MIX_START == ProfileList[2].FOLLOW_ROLL_MIX_START &&
        ProfileList[0].FOLLOW_ROLL_MIX_START == ProfileList[3].FOLLOW_ROLL_MIX_START &&
        ProfileList[0].FOLLOW_ROLL_MIX_START == ProfileList[4].FOLLOW_ROLL_MIX_START)
      {
        _AllProfiles.FOLLOW_ROLL_MIX_START = ProfileList[0].FOLLOW_ROLL_MIX_START;
      }
      else
        _AllProfiles.FOLLOW_ROLL_MIX_START = null;

      if (ProfileList[0].FOLLOW_ROLL_MIX_RANGE == ProfileList[1].FOLLOW_ROLL_MIX_RANGE &&
        ProfileList[0].FOLLOW_ROLL_MIX_RANGE == ProfileList[2].FOLLOW_ROLL_MIX_RANGE &&
        ProfileList[0].FOLLOW_ROLL_MIX_RANGE == ProfileList[3].FOLLOW_ROLL_MIX_RANGE &&
        ProfileList[0].FOLLOW_ROLL_MIX_RANGE == ProfileList[4].FOLLOW_ROLL_MIX_RANGE)
      {
        _AllProfiles.FOLLOW_ROLL_MIX_RANGE = ProfileList[0].FOLLOW_ROLL_MIX_RANGE;
      }
      else
        _AllProfiles.FOLLOW_ROLL_MIX_RANGE = null;

      // The merged entry is selected again only if it was selected at the start. Otherwise the
      // selection is left as found.
      if (NeedToChange)
      {
        SelectedProfile = _AllProfiles;
      }
    }
    /// <summary>
    /// Selects an entry by ID from the profile buttons. Negative IDs pick the pseudo-profiles, and
    /// the merged entry is rebuilt before it is selected. In Standard mode, switching to a
    /// different entry first recalculates its PID values through Calculate_PID. Selecting the
    /// current entry again does not.
    /// </summary>
    private void SetProfile(int profile_id)
    {
      // The device and sensors entries are selected as they are, with no PID recalculation.
      if (profile_id == DEVICE_PROFILE_ID)
      {
        SelectedProfile = _DeviceProfile;
        return;
      }
      if (profile_id == SENSORS_PROFILE_ID)
      {
        SelectedProfile = _SensorsProfile;
        return;
      }
      // The merge runs before the mode check, so Calculate_PID works on the values the five
      // profiles currently share.
      if (profile_id == ALL_PROFILES_ID)
      {
        this.PrepareAllProfiles();
        // Calculate_PID runs only when the selection actually changes and the mode is Standard.
        if (SelectedProfile.ProfileId != profile_id && SelectedApplicationMode == COMConnection.GlobalEnum.ApplicationMode.Standard)
          _AllProfiles.Calculate_PID();
        SelectedProfile = _AllProfiles;
        return;
      }
      // IDs below 5 select a device profile by its ID.
      if (profile_id < 5)
      {
        // The profile is looked up by ID, not by index, so list order does not matter here.
        ProfileData item = ProfileList.Where(w => { return w.ProfileId == profile_id; }).FirstOrDefault();
        if (SelectedProfile.ProfileId != profile_id && SelectedApplicationMode == COMConnection.GlobalEnum.ApplicationMode.Standard)
          item.Calculate_PID();
        SelectedProfile = item;
      }
    }
    #endregion

    // смена режима если сделано нажатие расширенный или обычный 
    private void ChangeApplicationMode()
    {
      // Toggles between Standard and Advanced. Any other stored value becomes Standard.
      if (SelectedApplicationMode == COMConnection.GlobalEnum.ApplicationMode.Standard)
      {
        SelectedApplicationMode = COMConnection.GlobalEnum.ApplicationMode.Advanced;
      }
      else if (SelectedApplicationMode == COMConnection.GlobalEnum.ApplicationMode.Advanced)
      {
        SelectedApplicationMode = COMConnection.GlobalEnum.ApplicationMode.Standard;
      }
      else
      {
        // An unknown stored value falls back to Standard.
        SelectedApplicationMode = COMConnection.GlobalEnum.ApplicationMode.Standard;
      }
        // обновляем заголовок окна и видимость элементов режима
        NotifyPropertyChanged(() => MainWindowName);
        NotifyPropertyChanged(() => VisibilityAdvanced);
        NotifyPropertyChanged(() => IsBackupEEPROMButtonVisible);
    }

    public string IconPath
    {
      get
      {
        // A pack URI into this assembly's resources, returned unchanged on every read.
        return @"/ZenviTia Control;component/ZenviTia Control.ico";
      }
    }

    public string IsBackupEEPROMButtonVisible
    {
      get
      {
        // Visible only in Advanced mode while GlobalSettings reports Config mode.
        // ChangeApplicationMode raises its notification after each switch.
        if (this.SelectedApplicationMode == COMConnection.GlobalEnum.ApplicationMode.Advanced
          && GlobalSettings.CurrentZenviTiaMode == GlobalSettings.ZenviTiaMode.Config)
        {
          return Visibility.Visible.ToString();
        }
        else
        {
          return Visibility.Collapsed.ToString();
        }
      }
      set
      {
        if (value != null)
        {
          NotifyPropertyChanged(() => IsBackupEEPROMButtonVisible);
        }
      }
    }

    #region == Calibration Motors ==
    /// <summary>
    /// Plain auto-properties without change notification. They are written from the view and passed
    /// unchanged to CalibrateMotors and DeleteMotorCalibration, and they start at 0.
    /// </summary>
    public int CalibtationMotorsTiltRangeAngle
    {
      get; set;
    }

    public int CalibtationMotorsPanRangeAngle
    {
      get; set;
    }

    // удаление калибровки моторов
    private void DeleteMotorCalibration()
    {
      // Removes the motor calibration with polling paused, passing the two range properties to the
      // data service.
      IsReadReadlTimeData = false;
      IsReadRealAngles = false;
      IsReadDebugEnv3 = false;

      #region Начало подготовки
      App.ActivateSplashWindow();
      App.splashScreen.AddMessage("The removal of motor calibration has been started...");
      #endregion

      // The tilt and pan ranges are passed in this order.
      _dataService.DeleteMotorCalibration(CalibtationMotorsTiltRangeAngle, CalibtationMotorsPanRangeAngle, (item, e) =>
      {
        // On a false result the exception text is shown for three seconds.
        if (item == false)
        {
          App.splashScreen.AddMessage(e.Message, 3000);
        }

        App.splashScreen.LoadComplete();
        // после удаления калибровки снова можно читать
        IsReadReadlTimeData = true;
        IsReadRealAngles = true;
        IsReadDebugEnv3 = true;
        IsEnabled = true;
      });
    }

    // калибровка моторов
    private void CalibrateMotors()
    {
      // Starts the motor calibration with polling paused, using the same range properties as
      // DeleteMotorCalibration.
      IsReadReadlTimeData = false;
      IsReadRealAngles = false;
      IsReadDebugEnv3 = false;

      #region Начало подготовки
      App.ActivateSplashWindow();
      App.splashScreen.AddMessage("The motors calibration has been started...");
      #endregion

      // The callback resumes polling and enables the tabs whatever the result.
      _dataService.CalibrateMotors(CalibtationMotorsTiltRangeAngle, CalibtationMotorsPanRangeAngle, (item, e) =>
      {
        if (item == false)
        {
          App.splashScreen.AddMessage(e.Message, 3000);
        }

        App.splashScreen.LoadComplete();
        // после калибровки снова можно читать
        IsReadReadlTimeData = true;
        IsReadRealAngles = true;
        IsReadDebugEnv3 = true;
        IsEnabled = true;
      });
    }
    #endregion

    #region == Loaded Window ==

    // функция срабатывает при загрузке окна
    public void RibbonWindow_Loaded(object sender, RoutedEventArgs e)
    {
      // Called when the window has loaded. It resets the displayed data to the disconnected state,
      // closes the splash and restores the saved window size.
      try
      {
        // закрытие порта
        Disconnect();

        App.splashScreen.LoadComplete();
        // Only a WPF Window can be resized. Any other sender skips the size step.
        Window window = sender as Window;
        if (window != null)
        {
          // все это ширина и высота из Settings
          if (setting.TabletWidth > 0)
          {
            window.Width = setting.TabletWidth;
          }
          if (setting.TabletHeight > 0)
          {
            window.Height = setting.TabletHeight;
          }
        }
      }
      catch (Exception ex)
      {
        App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
      }
    }
    #endregion
    #region == Close Main Window ==

    // функция срабатывает при закрытии приложения
    public void RibbonWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Called when the window is closing. Keeping unsaved changes cancels the close. Otherwise
      // the window size and settings are saved before the port is closed, so the settings are
      // stored even if closing fails.
      try
      {
        // Answering No sets e.Cancel, so the window stays open and nothing is saved.
        if (!this.CheckAnyUnsavedChanges("There are unsaved changes. Do you want to discard your changes and close the application?"))
        {
          e.Cancel = true;
          return;
        }
        // сохраняем размеры окна
        Window window = sender as Window;
        if (window != null)
        {
          // Width and height are stored in the settings object before it is saved below.
          setting.TabletWidth = window.Width;
          setting.TabletHeight = window.Height;
        }
        // Saves port, style, color and window size in one call.
        setting.SaveSetting();
        // закрытие устройства
        _dataService.Close((result, error) =>
        {
          if (error != null)
          {
            return;
          }
          if (result)
          {
            Disconnect();
          }
        });
      }
      catch (Exception ex)
      {
        App.splashScreen.MessageErrorShow("An unknown error has occurred.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error, ex.ToString());
      }
    }
    #endregion

    #region == ComboBoxThemes выбор цветовой темы controls ==

    // чтобы при загрузке окно вернуло себя в выбранную тему
    public void cmbThemes_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
      // Writes the chosen theme index straight into setting, bypassing SelectedStyleIndex, so no
      // change notification is raised. Both the ribbon combo box and a plain combo box are
      // handled.
      if (sender is Fluent.ComboBox)
      {
        // записывается выбранная тема
        if (setting != null)
        {
          setting.StyleIndex = (sender as Fluent.ComboBox).SelectedIndex;
        }
      }
      // The second check is a separate if, so a sender matching both types writes the same index
      // twice.
      if (sender is ComboBox)
      {
        // записывается выбранная тема
        if (setting != null)
        {
          setting.StyleIndex = (sender as ComboBox).SelectedIndex;
        }
      }
    }
    #endregion
    #region == ComboBoxPortName - взять значения выбранного порта
    /// <summary>
    /// When a refresh of the port list removes the selected port from the combo box, the name is
    /// parked in _parkedPortName and the selection is blanked. PortsName restores it once a later list
    /// contains that port again.
    /// </summary>
    public void cbPortName_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
      // if case when the device is no longer the hard drive, str equals null
      if (SelectedPortName == null)
        return;

      // RemovedItems holds the entries that left the selection. Finding the current name there
      // means a list refresh dropped the selected port.
      if (e.RemovedItems.Contains(SelectedPortName))
      {
        // _parkedPortName - keeps the connected port at the moment
        _parkedPortName = SelectedPortName;
        // Blanking the selection also blanks setting.MaximaPort, so CheckConnection_Tick does not
        // bring the name back before the port reappears.
        SelectedPortName = string.Empty;
      }
    }
    #endregion
    #region == TabControl - on change tab == 
    /// <summary>
    /// Tracks the active tab and swaps SelectedProfile. The Device and Sensors tabs show their
    /// pseudo-profiles, and going back to the Profile tab restores the profile remembered in
    /// LastProfileId.
    /// </summary>
    public void TabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
      System.Windows.Controls.TabControl tabControl = sender as System.Windows.Controls.TabControl;
      if (tabControl != null)
      {
        System.Windows.Controls.TabItem tab_item = tabControl.SelectedItem as System.Windows.Controls.TabItem;
        if (tab_item != null)
        {
          // Tab headers must match these strings exactly. Any other header leaves
          // CurrentlySelectedTab unchanged.
          switch (tab_item.Header.ToString()) 
          {
            case "Profile":
              CurrentlySelectedTab = AvailableTabs.Profile;
              break;

            case "Device":
              CurrentlySelectedTab = AvailableTabs.Device;
              break;

            case "Sensors":
              CurrentlySelectedTab = AvailableTabs.Sensors;
              break;

            case "Settings":
              CurrentlySelectedTab = AvailableTabs.Settings;
              break;

            case "Help":
              // The Help tab is never kept selected. It shows the help text on the main page and
              // switches back to the previous tab.
              e.Handled = true;
              System.Windows.Controls.Grid grid = tabControl.Parent as System.Windows.Controls.Grid;
              if (grid != null)
              {
                MaximaTabletMainPage MainPage = grid.Parent as MaximaTabletMainPage;
                if (MainPage != null)
                {
                  MainPage.TransparentGrid.FullTextToDisplay = "Main_InformationTab";
                }
              }
              // The cast relies on AvailableTabs following the tab order. Setting SelectedIndex
              // raises this handler again for the restored tab.
              tabControl.SelectedIndex = (int)CurrentlySelectedTab;
              break;
          }

          if (CurrentlySelectedTab == AvailableTabs.Device)
          {
            // ProfileId >= -1 accepts the five profiles and the merged entry but not the -2 and -3
            // pseudo-profiles. Moving between Device and Sensors therefore keeps the profile
            // remembered from the Profile tab.
            if (IsEnabled && SelectedProfile.ProfileId >= ALL_PROFILES_ID)
              LastProfileId = SelectedProfile.ProfileId;
            SelectedProfile = _DeviceProfile;
          }
          else if (CurrentlySelectedTab == AvailableTabs.Sensors)
          {
            if (IsEnabled && SelectedProfile.ProfileId >= ALL_PROFILES_ID)
              LastProfileId = SelectedProfile.ProfileId;
            SelectedProfile = _SensorsProfile;
          }
          else if (CurrentlySelectedTab == AvailableTabs.Profile)
          {
            // чтобы можно было отменить смену вкладки
            if (LastProfileId == int.MinValue)
              return;

            // возвращаемся к выбранному профилю
            if (LastProfileId == ALL_PROFILES_ID)
            {
              // The merged entry is rebuilt before it is selected again, so edits made on other
              // tabs are reflected in it.
              this.PrepareAllProfiles();
              SelectedProfile = _AllProfiles;
            }
            else
            {
              SelectedProfile = ProfileList.Where(w => { return w.ProfileId == LastProfileId; }).FirstOrDefault();
            }
          }
        }
      }
    }
    #endregion

    #region == The necessary type of functions that must be called ==
    // выключение всех таймеров
    protected virtual void Dispose(bool disposing)
    {
      // The timers are disposed only once, and only when called from Dispose().
      if (!disposedValue)
      {
        if (disposing)
        {
          // disposes managed resources.
          CheckConnection.Dispose();
          ReadRealTimeData.Dispose();
          ReadRealAngles.Dispose();
          ReadDebugEnv3.Dispose();
          WaitForCalibrationResponse.Dispose();
        }

        // Set outside the disposing check, so a later call does nothing either way.
        disposedValue = true;
      }
    }

    // To detect redundant calls
    private bool disposedValue = false; 

    // Этот код добавлен для корректной реализации шаблона высвобождаемого класса.
    public void Dispose()
    {
      // The managed path disposes the timers. SuppressFinalize keeps the garbage collector from
      // finalizing this object afterwards.
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}
