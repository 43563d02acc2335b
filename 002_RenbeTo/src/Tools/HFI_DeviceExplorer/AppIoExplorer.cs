/*
 * Runs a fixed sequence of configuration services against a device through the driver, advanced by
 * the driver's periodic tick. Connect pings the device, sets the driver's connection strings and
 * enables it. OnEnable then sets the Start state, and each tick receives any incoming message into
 * the shared _mxData buffer before RunService acts on _actualState. SendService sends a request on
 * its first call and on later ticks looks in _mxData for the matching confirmation, so each state
 * repeats until it is answered, fails or times out. After the configuration is read it is parsed
 * into Module entries and published, the device's settings are written, and the driver is disabled
 * with ServiceReady set.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Net.NetworkInformation;
using RenbeTo.DDI;
using RenbeTo.Common.Ticker;

namespace RenbeTo.Tools.HFI_DeviceExplorer
{
  /// <summary>
  /// Zusammenfassung für AppIoExplorer.
  /// </summary>
  public class AppIoExplorer : IDisposable
  {
    private bool                      _disposed;
    private ServiceState              _actualState;
    /// <summary>
    /// Holds the last state that was not Error, Disconnect or Idle, so the error message can name
    /// the step that failed.
    /// </summary>
    private ServiceState              _lastState;
    private ArrayList                 _actualBusConfiguration;
    private	IBS_G4_Drv                _locDriver;
    /// <summary>
    /// The receive buffer. Each tick fills it, and SendService and CreateBusConfiguration read it.
    /// It is allocated in the Start state.
    /// </summary>
    private	byte[]                    _mxData;
    /// <summary>
    /// True from sending a request until its confirmation, a failure or the 2-second timeout. While
    /// it is set, SendService only polls and does not send.
    /// </summary>
    private	bool                      _waitForConfirmation;
    private	DateTime                  _sendTime;
    private Device                    _activeDevice;
    private	NewConfigurationHandler   _hdNewConfiguration;
    /// <summary>
    /// Cleared by Connect and Start. Set when the sequence ends through Disconnect or Error, or
    /// when the driver reports a diagnostic, so callers can poll it for completion.
    /// </summary>
    private	bool                      _serviceReady;

    public AppIoExplorer()
    {
      _actualState                 = ServiceState.Idle;
      _locDriver                   = new IBS_G4_Drv("HFI_DeviceExplorer");
      _locDriver.OnEnable         += new TickerHandler(_locDriver_OnEnable);
      _locDriver.OnTick           += new TickerHandler(_locDriver_OnTick);
      _locDriver.OnDisable        += new TickerHandler(_locDriver_OnDisable);
      _locDriver.OnDiagnostic     += new TickerDiagnosticHandler(_locDriver_OnDiagnostic);
    }

    public ArrayList BusConfig
    {
      get { return _actualBusConfiguration;}
      set { _actualBusConfiguration = value; }
    }

    public ServiceState ActualState
    {
      get { return _actualState;}
      set { _actualState = value; }
    }

    public bool ServiceReady
    {
      get { return _serviceReady; }
    }

    public event NewConfigurationHandler OnGetNewConfiguration
    {
      add
      {
        _hdNewConfiguration += value;
      }
      remove
      {
        if (_hdNewConfiguration != null) _hdNewConfiguration -= value;
      }
    }

    /// <summary>
    /// Returns false without enabling the driver if the address can't be resolved (GetIp has
    /// already shown a message) or the 2000 ms ping fails. Otherwise it returns the result of
    /// enabling the driver, and the services then run on the driver's ticks.
    /// </summary>
    public bool Connect (Device activeDevice)
    {       
      Ping     p               = new Ping();
      PingReply r;

      _serviceReady  = false;
      _activeDevice  = activeDevice;
      
      if (activeDevice.GetIp() == null) return false;
      
      r = p.Send(activeDevice.GetIp(), 2000);
      p.Dispose();
      if ((r != null) && (r.Status == IPStatus.Success))
      {
        // Both connection strings embed the resolved address and differ only in their suffix.
        _locDriver.ConnectionDTI  = String.Format("IBETHIP[{0}]N1_D",activeDevice.GetIp());
        _locDriver.ConnectionMXI  = String.Format("IBETHIP[{0}]N1_M",activeDevice.GetIp());
        _locDriver.IB_Sync        = false;
        _locDriver.Intervall      = 50;

        return _locDriver.Enable();
      }
      
      MessageBox.Show("Network error: " + r.Status.ToString(), Application.ProductName);
      
      return false;
  }
 
  public void Disconnect ()
  {
    if (_locDriver != null) _locDriver.Disable (true);
  }

  #region Event Handler

  private void _locDriver_OnEnable(object sender)
  {
    _actualState = ServiceState.Start;
    RunService();
  }
 
  private void _locDriver_OnDisable(object sender)
  {
    _actualState = ServiceState.Idle;
  }

  private void _locDriver_OnDiagnostic(Exception exceptionData)
  {
    // Marks the work as finished so a caller polling ServiceReady stops waiting, then disables the
    // driver.
    MessageBox.Show("The driver interface can't connect to device "+ _activeDevice.GetIp(), Application.ProductName);
    _serviceReady = true;
    if (_locDriver != null)_locDriver.Disable();
  }
 
  private void _locDriver_OnTick(object sender)		// TickerHandler object sender
  {
    int dataSize, dataDest, dataSource;

    // Holds _mxData while the driver writes into it. Only the low 16 bits of the return code are
    // tested: for example, 0x0001009B masks to 0x9B = 155, which is accepted like 0.
    lock(_mxData)
    {
      int returnCode = _locDriver.ReceiveMessage(out dataSize, out dataDest, out dataSource, ref _mxData);
      returnCode &= 0xFFFF;
      if ((returnCode != 155) && (returnCode != 0))
      {
        // Any other code aborts the sequence. The state becomes Error and RunService runs at once
        // to report and disconnect, and the normal call below is skipped.
        MessageBox.Show("ReceiveMessage returns: " + returnCode.ToString("X"), Application.ProductName);
        _actualState   = ServiceState.Error;
        _waitForConfirmation = false;
        RunService();
        return;
      }
    }
    // Runs once per tick, so a state that is waiting for a confirmation is checked again on the
    // next tick.
    RunService();
  }

  #endregion

  #region State Overview
 
  private void RunService()
  {
    int returnCode;
    byte[] mxSendData;
    // Error, Disconnect and Idle are not recorded, so _lastState names the last real service step
    // when an error is reported.
    if ((_actualState != ServiceState.Error) && (_actualState != ServiceState.Disconnect) && (_actualState != ServiceState.Idle))
    _lastState = _actualState;
    // Each service state builds its request and acts on SendService's result. A 0 keeps the state,
    // so the same request is polled next run. A 1 moves to the next step and -2 goes to Error. A
    // -1 (a negative confirmation) goes to Error, except in PlugPlayMode and WritePlugPlayMode,
    // where it switches to the Old path: ten-byte requests carrying a two-byte value instead of
    // four.
    switch (_actualState)
    {
      #region Start 
      // Start sends nothing. It resets the result list and the buffer, and the first request goes
      // out on the next run.
      case(ServiceState.Start):
        _serviceReady          = false;
        _actualBusConfiguration  = new ArrayList();              
        _mxData                  = new byte[1024];
        _actualState             = ServiceState.PlugPlayMode;
        break;
      #endregion

      #region PlugPlayMode
      case(ServiceState.PlugPlayMode):
          // Rebuilt on every run, but SendService sends it only the first time. On later runs only
          // its first two bytes are used to match the confirmation.
          mxSendData  = new byte[] { 0x07, 0x50, 0x00, 0x04, 0x00, 0x01, 0x22, 0x40, 0x00, 0x00, 0x00, 0x00 };
          returnCode  = SendService(mxSendData);
          // The path chosen here, current or Old, carries through the ExpertMode step, and both
          // paths join at AlarmStop.
          if (returnCode == 1) _actualState = ServiceState.ExpertMode;
          if (returnCode == -1) _actualState = ServiceState.PlugPlayModeOld;
          if (returnCode == -2) _actualState = ServiceState.Error;
        break;
      #endregion

      #region PlugPlayModeOld
      case(ServiceState.PlugPlayModeOld):
          mxSendData  = new byte[] { 0x07, 0x50, 0x00, 0x03, 0x00, 0x01, 0x22, 0x40, 0x00, 0x00 };
          returnCode  = SendService(mxSendData);
          if (returnCode == 1) _actualState = ServiceState.ExpertModeOld;
          if ((returnCode == -1) || (returnCode == -2)) _actualState = ServiceState.Error;
        break;
      #endregion

      #region ExpertMode
      case(ServiceState.ExpertMode):
          mxSendData = new byte[] { 0x07, 0x50, 0x00, 0x04, 0x00, 0x01, 0x22, 0x75, 0x00, 0x00, 0x00, 0x01 };
          returnCode = SendService(mxSendData);
          if (returnCode == 1) _actualState = ServiceState.AlarmStop;
        if ((returnCode == -1) || (returnCode == -2)) _actualState = ServiceState.Error;
        break;
      #endregion

      #region ExpertModeOld
      case (ServiceState.ExpertModeOld):
          mxSendData = new byte[] { 0x07, 0x50, 0x00, 0x03, 0x00, 0x01, 0x22, 0x75, 0x00, 0x01 };
          returnCode = SendService(mxSendData);
          if (returnCode == 1) _actualState = ServiceState.AlarmStop;
          if ((returnCode == -1) || (returnCode == -2)) _actualState = ServiceState.Error;
        break;
      #endregion

      #region AlarmStop
      case (ServiceState.AlarmStop):
          mxSendData = new byte[] { 0x13, 0x03, 0x00, 0x00 };
          returnCode = SendService(mxSendData);
          if (returnCode == 1) _actualState = ServiceState.CreateConfiguration;
          if ((returnCode == -1) || (returnCode == -2)) _actualState = ServiceState.Error;
        break;
      #endregion

      #region CreateConfiguration
      case (ServiceState.CreateConfiguration):
          mxSendData = new byte[] { 0x07, 0x10, 0x00, 0x01, 0x00, 0x01 };
          returnCode = SendService(mxSendData);
          if (returnCode == 1) _actualState = ServiceState.StartDataTransfer;
          if ((returnCode == -1) || (returnCode == -2)) _actualState = ServiceState.Error;
        break;
      #endregion

      #region StartDataTransfer
      case (ServiceState.StartDataTransfer):           
          mxSendData = new byte[] { 0x07, 0x01, 0x00, 0x00 };
          returnCode = SendService(mxSendData);
          if (returnCode == 1) _actualState = ServiceState.CompleteReadConfiguration;
          if ((returnCode == -1) || (returnCode == -2)) _actualState = ServiceState.Error;
        break;
      #endregion

      #region CompleteReadConfiguration
      case (ServiceState.CompleteReadConfiguration):
          mxSendData = new byte[] { 0x03, 0x0B, 0x00, 0x01, 0x00, 0x03 };
          returnCode = SendService(mxSendData);
          if (returnCode == 1)
          {
            _actualState = ServiceState.WritePlugPlayMode;
            // Parses _mxData while it still holds this confirmation, before the next request's
            // confirmation can overwrite it.
            CreateBusConfiguration(_mxData);
          }
          if ((returnCode == -1) || (returnCode == -2)) _actualState = ServiceState.Error;
        break;
      #endregion

      #region WritePlugPlayMode
      case (ServiceState.WritePlugPlayMode):
          // The last value byte is 1 or 0 according to PlugPlaySetting. The write sequence tries
          // the current format first again instead of reusing the path chosen while reading.
          if (_activeDevice.PlugPlaySetting) mxSendData = new byte[] { 0x07, 0x50, 0x00, 0x04, 0x00, 0x01, 0x22, 0x40, 0x00, 0x00, 0x00, 0x01 };
          else mxSendData =  new byte[] { 0x07, 0x50, 0x00, 0x04, 0x00, 0x01, 0x22, 0x40, 0x00, 0x00, 0x00, 0x00 };
          returnCode  = SendService(mxSendData);
          if (returnCode == 1) _actualState = ServiceState.WriteExpertMode;
          if (returnCode == -1) _actualState = ServiceState.WritePlugPlayModeOld;
          if (returnCode == -2) _actualState = ServiceState.Error;
        break;
      #endregion

      #region WritePlugPlayModeOld
      case(ServiceState.WritePlugPlayModeOld):
          if (_activeDevice.PlugPlaySetting) mxSendData = new byte[] { 0x07, 0x50, 0x00, 0x03, 0x00, 0x01, 0x22, 0x40, 0x00, 0x01 };
          else mxSendData = new byte[] { 0x07, 0x50, 0x00, 0x03, 0x00, 0x01, 0x22, 0x40, 0x00, 0x00 };
          returnCode  = SendService(mxSendData);
          if (returnCode == 1) _actualState = ServiceState.WriteExpertModeOld;
          if ((returnCode == -1) || (returnCode == -2)) _actualState = ServiceState.Error;
        break;      
      #endregion

      #region WriteExpertMode
      case(ServiceState.WriteExpertMode):
          // ExpertModeSetting picks the last value byte in the same way.
          if (_activeDevice.ExpertModeSetting) mxSendData = new byte[] { 0x07, 0x50, 0x00, 0x04, 0x00, 0x01, 0x22, 0x75, 0x00, 0x00, 0x00, 0x01 };
          else mxSendData = new byte[] { 0x07, 0x50, 0x00, 0x04, 0x00, 0x01, 0x22, 0x75, 0x00, 0x00, 0x00, 0x00 };
          returnCode  = SendService (mxSendData);
          if (returnCode == 1) _actualState = ServiceState.WriteProcessDataWatchdogTime;
          if ((returnCode == -1) || (returnCode == -2)) _actualState = ServiceState.Error;
        break;
      #endregion

      #region WriteExpertModeOld
      case(ServiceState.WriteExpertModeOld):
          if (_activeDevice.ExpertModeSetting) mxSendData = new byte[] { 0x07, 0x50, 0x00, 0x03, 0x00, 0x01, 0x22, 0x75, 0x00, 0x01 };
          else mxSendData = new byte[] { 0x07, 0x50, 0x00, 0x03, 0x00, 0x01, 0x22, 0x75, 0x00, 0x00 };
          returnCode = SendService (mxSendData);
          if (returnCode == 1) _actualState = ServiceState.WriteProcessDataWatchdogTimeOld;
          if ((returnCode == -1) || (returnCode == -2)) _actualState = ServiceState.Error;
        break;
      #endregion

      #region WriteProcessDataWatchdogTime
      case (ServiceState.WriteProcessDataWatchdogTime):
          mxSendData = new byte[] { 0x07, 0x50, 0x00, 0x04, 0x00, 0x01, 0x22, 0x93, 0x00, 0x00, 0x00, 0x00 };
          // Overwrites the four zero bytes at offset 8 with the watchdog time, most significant
          // byte first: 500 becomes 00 00 01 F4.
          Int32ToByteArray(_activeDevice.ProcessDataWatchdogTime, 4).CopyTo (mxSendData, 0x08);
          returnCode = SendService(mxSendData);
          // Success ends the sequence through Disconnect rather than Error.
          if(returnCode == 1) _actualState = ServiceState.Disconnect;
          if ((returnCode == -1) || (returnCode == -2)) _actualState = ServiceState.Error;
        break;
      #endregion

      #region WriteProcessDataWatchdogTimeOld
      case (ServiceState.WriteProcessDataWatchdogTimeOld):            
          mxSendData = new byte[] { 0x07, 0x50, 0x00, 0x03, 0x00, 0x01, 0x22, 0x93, 0x00, 0x00 };
          // Only two bytes fit here, so only the low 16 bits are sent: 500 becomes 01 F4, and
          // 70000 (0x11170) becomes 11 70.
          Int32ToByteArray(_activeDevice.ProcessDataWatchdogTime, 2).CopyTo (mxSendData, 0x08);
          returnCode = SendService (mxSendData);
          if(returnCode == 1) _actualState = ServiceState.Disconnect;
          if ((returnCode == -1) || (returnCode == -2)) _actualState = ServiceState.Error;
        break;
      #endregion
 
      #region Error / Disconnect
      case(ServiceState.Error):
      case(ServiceState.Disconnect):
          // Error and Disconnect share the shutdown, and only Error shows a message. Idle is set
          // last so that later ticks do nothing.
          if (_actualState == ServiceState.Error) MessageBox.Show("Service Error.\r\nLast Service : " + _lastState.ToString(), Application.ProductName);
          Disconnect();
          _serviceReady = true;
          _actualState = ServiceState.Idle;
        break;
      #endregion

      #region Idle
      case(ServiceState.Idle):            
        break;
      #endregion
        
      default:
          // An unknown state becomes Error, which is reported and shut down on the next run.
          _actualState = ServiceState.Error;
        break;
    }
  }

  /// <summary>
  /// Konvertiert zwei Bytes in einen int-Wert
  /// </summary>
  /// <param name="byte0">Erste Byte.</param>
  /// <param name="byte1">Zweite Byte.</param>
  /// <returns>Int-Wert der zwei Bytes.</returns>
  public static int ByteToInt32(byte byte0, byte byte1)
  {
    // Combines the bytes big-endian: 0x83 and 0x0B give 0x830B.
    return byte0 << 8 | byte1;
  }

  /// <summary>
  /// Konvertiert einen Int-Wert in ein Byte-Array
  /// </summary>
  /// <param name="integer">Zu konvertierejnder Int-Wert.</param>
  /// <param name="byteArrayLength">Länge des Byte-Arrays.</param>
  /// <returns>Konvertiertes Byte-Array.</returns>
  public byte[] Int32ToByteArray(int integer, int byteArrayLength)
  {
    byte[] byteArray = new byte[0];
    // A length outside 1 to 4 returns an empty array rather than throwing.
    if (byteArrayLength <= 0 || byteArrayLength > 4) return byteArray; 

    byteArray = new byte[byteArrayLength];

    for (int i = 0; i < byteArrayLength; i++)
    {
      // Fills from the end so the most significant byte comes first. For example, 0x1234 with
      // length 2 gives 12 34, and higher bytes that don't fit are dropped.
      byteArray[byteArrayLength - 1 - i] = (Convert.ToByte((integer >> (i * 8)) & 255));
    }
  
    return byteArray;
  }

  /// <summary>
  /// Konvertierung der Datenlängenangabe (lenCode) in eine 16*Byte Angabe. (16Bit)
  /// </summary>
  /// <param name="lenCode">Datenlängen.</param>
  /// <param name="usedlength">0=Real Length; 1=Used Length.</param>
  /// <returns></returns>
  private ushort GetLength(int lenCode, bool usedlength)
  {
    ushort StepSize=0;

    // The top two bits of the length code choose the step size and the low six bits give a count.
    // The real length is step times count.
    switch (((lenCode & 192) >> 6))
    {
      case 0: StepSize = 16;
        break;
      case 1: StepSize = 4;
        break;
      case 2: StepSize = 8;
        break;
      case 3: StepSize = 1;
        break;
      default: return 255;
    }

    // For example, 0x43 gives step 4 times count 3 = 12, and 0x03 gives 16 × 3 = 48.
    StepSize = (ushort)(StepSize * (lenCode &  63)); 

    // If Length is not necessary, give back
    if (usedlength == false) return StepSize;

    // Korrekter Mod von 16. 1, 2, 4 ,8 folgen auf 16. 12 und 24 folgen 32.
    if ((StepSize == 1) ||  (StepSize == 2) ||  (StepSize == 4) || (StepSize == 8)) StepSize = 16;
    // Together with the line above, this rounds small lengths up to 16-bit units: 1, 2, 4 and 8
    // become 16, and 12 and 24 become 32. So 0x43 yields 2 and 0x03 yields 48 / 16 = 3. Other
    // values are divided with truncation, so 20 gives 1.
    if ((StepSize == 12) ||  (StepSize == 24)) StepSize = 32;
    StepSize = (ushort)(StepSize / 16);
    return StepSize;
  }

  private int SendService (byte[] mxSendCmd)
  {         
    // On the first call for a request, sends it and starts the 2-second confirmation window. It
    // returns 0 after a successful send, so the caller stays in its state.
    if (!_waitForConfirmation)
    {
      _waitForConfirmation = true;
      int returnCode= _locDriver.SendMessage(0, mxSendCmd.Length, 0, mxSendCmd);
      _sendTime = DateTime.Now;
      if (returnCode!=0)
      {
        MessageBox.Show("SendMessage returns: " + returnCode.ToString("X"), Application.ProductName);
        _actualState   = ServiceState.Error;
        _waitForConfirmation = false;
        return -2;
      }
    }
    else
    {
      // On later calls, gives up with -2 once 2 seconds pass without a matching confirmation.
      if (DateTime.Now > _sendTime.AddSeconds(2))
      {
        _waitForConfirmation = false;
        return -2;
      }
      // The expected confirmation code is the request code with the top bit of its first byte set.
      // For example, the request 0x13 0x03 expects 0x93 0x03 in the first two bytes of _mxData.
      byte posResponse = (byte)(mxSendCmd[0] | 0x80);
      
      // Service Found uns Check Service
      if (ByteToInt32(_mxData[0],_mxData[1]) == ByteToInt32(posResponse, mxSendCmd[1])) 
      {
        // A match ends the wait. Bytes 4–5 of the confirmation then decide the result: zero gives
        // 1 and anything else gives -1.
        _waitForConfirmation = false;
        // Error or Ok
        if (ByteToInt32(_mxData[4], _mxData[5]) == 0x00) return 1;
        return -1;
      }
    }
    // Also returned when no matching confirmation has arrived yet.
    return 0;
  }

  private void CreateBusConfiguration (byte[] confirmationData)
  {
    ushort outputAddress = 0;
    ushort inputAddress  = 0;


    // The first two confirmation bytes are the response code, the next two the flags; 0x830B is
    // the positive response to the 0x030B read sent in CompleteReadConfiguration (0x03 | 0x80 =
    // 0x83).
    int  CreateResult = ByteToInt32(confirmationData[0], confirmationData[1]);
    int  CreateFlags  = ByteToInt32(confirmationData[2], confirmationData[3]);

    if (CreateResult != 0x830B) return;
    // Flags of exactly 0x02, or a buffer shorter than 16 bytes, leave the list as it is and raise
    // no event.
    if (CreateFlags == 0x02) return;
    if (confirmationData.Length < 16) return;

    // Bytes 14–15 hold the entry count. Each entry from offset 16 is four bytes: a two-byte
    // number, a length code and an id.
    int listCount   = ByteToInt32(confirmationData[14], confirmationData[15]);

    int crCounter=1;
    Module busModule;
    for (int i=16; i<16+listCount*4; i=i+4)
    {
      busModule        = new Module();
      busModule.Number = ByteToInt32(confirmationData[i], confirmationData[i+1]);
      busModule.Id     = confirmationData[i+3];
      int lenCode      = confirmationData[i+2];

      // A module whose id has both top bits set gets both directions and a counter, numbered from
      // 2 upward in list order.
      busModule.Pcp = (busModule.Id &192) == 192;

      if (busModule.Pcp)
      {
        busModule.InputData   = true;
        busModule.OutputData  = true;
        crCounter            = crCounter+1;
        busModule.Cr          = crCounter;
      }
      else
      {
        // Otherwise id bit 1 means input data and bit 0 means output data.
        busModule.InputData   = ((busModule.Id &2) == 2);
        busModule.OutputData  = ((busModule.Id   &1) == 1);
      }

      // Input and output addresses are separate running byte offsets, so each module starts where
      // the previous one in the same direction ended. For example, a first input module with code
      // 0xC8 spans 0–2, and a second with code 0x02 (32, so 2 words) spans 2–6.
      if (busModule.InputData)
      {
        busModule.InputAddress     = inputAddress;
        // GetLength with usedlength true returns 16-bit words, doubled here to bytes; e.g. a
        // length code of 0xC8 (8 bits) gives 1 word, so 2 bytes.
        inputAddress              += (ushort)( GetLength(lenCode,true)*2);
        busModule.InputEndAddress  = inputAddress;
      }

      if (busModule.OutputData)
      {
        busModule.OutputAddress     = outputAddress;
        outputAddress              += (ushort)(GetLength(lenCode,true)*2);
        busModule.OutputEndAddress  = outputAddress;
      }

      // Length keeps the unrounded product from GetLength, while Width is the rounded size in
      // bytes.
      busModule.Length  = GetLength(lenCode,false);
      busModule.Width   = (ushort)( GetLength(lenCode,true) * 2);
      
      _actualBusConfiguration.Add(busModule);
    }    
    // Handlers receive the same list that BusConfig returns.
    if (_hdNewConfiguration != null ) _hdNewConfiguration(_actualBusConfiguration);
  }
  #endregion

  ~AppIoExplorer()
  {
    // Only reached if Dispose was not called, because Dispose suppresses finalization.
    Dispose();
  }

  public void Dispose()
  {
    // _disposed makes repeated calls do nothing.
    if (!_disposed)
    {
      _disposed = true;
      if (_locDriver != null)
      {
        // Requests the disable, then busy-waits until the driver no longer reports Ready before
        // disposing it.
        if (_locDriver.Ready) _locDriver.Disable(true);
        while (_locDriver.Ready);
        _locDriver.Dispose();
        _locDriver = null;
      }
      GC.SuppressFinalize(this);
    }
  }
      
  }
}
