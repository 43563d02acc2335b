/*
 * Holds the settings for one device: display name, address text, the plug-and-play and expert mode
 * flags and a watchdog time. AppIoExplorer reads these when connecting and when writing settings.
 * GetIp turns the address text into an IP string: a literal address is parsed, and any other text
 * is looked up through DNS, taking the first address. If either step fails, a message box is shown
 * and null is returned.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace RenbeTo.Tools.HFI_DeviceExplorer
{
  /// <summary>
  /// Zusammenfassung für Device.
  /// </summary>
  [Serializable]
  public class Device
  {

    private string _name;
    private string _ipAddress;
    private bool   _expertModeSetting;
    private bool   _plugPlaySetting;
    private int    _processDataWatchdogTime;

	  public Device()
	  {
      _plugPlaySetting         = false;
      _expertModeSetting       = false;
	  }

    public string Name
    {
      get { return _name;}
      set { _name = value; }
    }

    public string IpAddress
    {
      get { return _ipAddress;}
      set { _ipAddress = value; }
    }

    public bool ExpertModeSetting
    {
      get { return _expertModeSetting;}
      set { _expertModeSetting = value; }
    }

    public bool PlugPlaySetting
    {
      get { return _plugPlaySetting;}
      set { _plugPlaySetting = value; }
    }

    public int ProcessDataWatchdogTime
    {
      get { return _processDataWatchdogTime;}
      set { _processDataWatchdogTime = value; }
    }
 
    public string GetIp ()
    {
      try
      {
        IPAddress address = null;
        try
        {
          address = IPAddress.Parse(_ipAddress);
          if (address != null) return address.ToString();
        }
        catch
        {
          // Text that is not an IP literal goes to DNS. If that lookup also throws, the outer
          // catch reports it.
          return Dns.GetHostEntry (_ipAddress).AddressList[0].ToString();
        }
      }
      catch(Exception ex)
      {
        MessageBox.Show(String.Format("IP-Address or DNS-Name \"{0}\" is wrong!\r\nException: {1} ", _ipAddress, ex.Message), Application.ProductName);        
      }

      return null;
    }

    /// <summary>
    /// Shows the name followed by the raw address text in parentheses, not the resolved IP.
    /// </summary>
    public override string ToString () => $"{Name} ({IpAddress})";

  }
}
