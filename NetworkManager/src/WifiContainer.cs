/*
 * Lists nearby Wi-Fi access points by SSID and connects to them through a native Wi-Fi client.
 * Update clears the shared hashtable, then walks each interface's available networks and their BSS
 * entries. For each entry it turns the center frequency into a channel with FrequencyToChannel and
 * merges the result into the table, keyed by the SSID text that ApList exposes. Connect first
 * stores a profile built from the XML template when the network has no cipher, then connects by
 * profile name. The client is dropped on suspend and rebuilt on resume, and Update returns false
 * while it is null.
 */
using System;
using System.Collections;
using NativeWifi;
using System.Text;
using Microsoft.Win32;

namespace NetworkManager
{
	public class WifiContainer
    {
		//////////////////////////////////////////////////////////////////////////

		public Hashtable										ApList				{ get { return m_kWifiAPList; } }

		//////////////////////////////////////////////////////////////////////////

		public WlanClient										m_kClient;

		//////////////////////////////////////////////////////////////////////////

		private static uint[]									aChannelTable						=

		{
			36,5180,
			40,5200,
			44,5220,
			48,5240,
			52,5260,
			56,5280,
			60,5300,
			64,5320,
			100,5500,
			104,5520,
			108,5540,
			112,5560,
			116,5580,
			120,5600,
			124,5620,
			128,5640,
			132,5660,
			136,5680,
			140,5700,
			184,4920,
			188,4940,
			192,4960,
			196,4980,
			8,5040,
			12,5060,
			16,5080,
			34,5170,
			38,5190,
			42,5210,
			46,5230,
			149,5745,
			153,5765,
			157,5785,
			161,5805,
			165,5825
		};

		//////////////////////////////////////////////////////////////////////////

		private WlanClient.WlanInterface						m_kCurrentInterface;

		//////////////////////////////////////////////////////////////////////////

		private Hashtable										m_kWifiAPList						= new Hashtable();

		//////////////////////////////////////////////////////////////////////////

		private string											sOpenProfile						= 
@"<?xml version=""1.0""?><WLANProfile xmlns=""http://www.microsoft.com/networking/WLAN/profile/v1""><name>{0}</name><SSIDConfig><SSID><hex>{1}</hex><name>{0}</name></SSID></SSIDConfig><connectionType>ESS</connectionType><connectionMode>manual</connectionMode><MSM><security><authEncryption><authentication>open</authentication><encryption>none</encryption><useOneX>false</useOneX></authEncryption></security></MSM></WLANProfile>";

		//////////////////////////////////////////////////////////////////////////
    
		public struct WifiAP
		{
			public string										sSSID;
			public int											iStrength;
			public int											iChannel;
			/// <summary>
			/// Raw SSID buffer from the network entry; ToHexString reads it up to the first zero
			/// byte.
			/// </summary>
			public byte[]										aSSID;
            public Wlan.Dot11CipherAlgorithm                    eCipher;
			/// <summary>
			/// The interface and network entry are kept from the first sighting of the SSID; Update
			/// on the struct only changes strength and channel.
			/// </summary>
			public WlanClient.WlanInterface						kInterface;
			public Wlan.WlanAvailableNetwork					kNetwork;

			//////////////////////////////////////////////////////////////////////////

			public WifiAP
			(
				string											_sSSID,
				int												_iStrength,
				int												_iChannel,
				byte[]											_aSSID,
				Wlan.Dot11CipherAlgorithm						_eCipher,
				WlanClient.WlanInterface						_kInterface,
				Wlan.WlanAvailableNetwork						_kNetwork
			)
			{
				aSSID											= _aSSID;
				sSSID											= _sSSID;
				iStrength										= _iStrength;
				iChannel										= _iChannel;
                eCipher                                         = _eCipher;
				kInterface										= _kInterface;
				kNetwork										= _kNetwork;
			}

			//////////////////////////////////////////////////////////////////////////

			private bool IsOpen()
			{
				return eCipher == Wlan.Dot11CipherAlgorithm.None;
			}

			//////////////////////////////////////////////////////////////////////////

            public string ToHexString()
            {
                // Each byte becomes two lowercase hex digits, e.g. bytes 0x41, 0x42, 0x00 give
                // "4142", because the loop stops at the zero.
                StringBuilder sb = new StringBuilder(aSSID.Length * 2);
                foreach(byte b in aSSID)
                {
                    if (b == 0)
                        break;
                    sb.AppendFormat("{0:x2}", b);
                }
                return sb.ToString();
            }

			//////////////////////////////////////////////////////////////////////////

			public void Update
			(
				int												_iStrength,
				int												_iChannel
			)
			{
				// WifiAP is a struct, so this changes only the caller's copy; the list code writes
				// the copy back into the hashtable.
				iStrength										= _iStrength;
				iChannel										= _iChannel;
			}
		}

		//////////////////////////////////////////////////////////////////////////

		public WifiContainer()
		{
			// If the WlanClient constructor throws, m_kClient stays null, and Update returns false
			// until a resume recreates it.
			try
			{
				m_kClient										= new WlanClient();
			}
			catch(Exception)
			{
				m_kClient										= null;
			}

			SystemEvents.PowerModeChanged						+= OnPowerModeChange;
		}

		//////////////////////////////////////////////////////////////////////////

		private void OnPowerModeChange
		(
			object												_kSender,
			PowerModeChangedEventArgs							_eArgs
		)
		{
			if (_eArgs.Mode == PowerModes.Suspend)
			{
				Log.QUARALORTrace.DMsg("====> WifiContainer::OnPowerModeChange - Suspend");
				if (m_kClient != null)
				{
					// Drops the client before sleep and asks for a garbage collection so the
					// dropped client can be reclaimed; resume builds a new one.
					m_kClient									= null;
					GC.Collect();
				}

				Log.QUARALORTrace.DMsg("<==== WifiContainer::OnPowerModeChange - Suspend");
			}
			else if (_eArgs.Mode == PowerModes.Resume)
			{
				Log.QUARALORTrace.DMsg("====> WifiContainer::OnPowerModeChange - Resume");
				// A new client is built only if suspend cleared the old one; if construction fails
				// here too, the field stays null.
				if (m_kClient == null)
				{
					try
					{
						m_kClient								= new WlanClient();
					}
					catch (Exception)
					{
						m_kClient								= null;
					}
					
				}

				Log.QUARALORTrace.DMsg("<==== WifiAnalyzer::OnPowerModeChange - Resume");
			}

		}

		//////////////////////////////////////////////////////////////////////////

		private void OnConnected
		(
			Wlan.WlanNotificationData							notifyData,
			Wlan.WlanConnectionNotificationData					connNotifyData
		)
		{
			System.Console.WriteLine("====> WIFI CONNECTED: " + notifyData.NotificationCode);
		}

		//////////////////////////////////////////////////////////////////////////

		private class MyShellOut
		{
			string												m_sSSD;
			string												m_sResult;
			
			public static void Connect
			(
				string											_sCommand
			)
			{
				// Quotes are stripped so the name cannot end the quoted netsh argument early; a
				// null command becomes an empty name.
				string											sName = (_sCommand ?? string.Empty).Replace("\"", "");
				System.Diagnostics.Process						cProcess;
				cProcess										= new System.Diagnostics.Process();
				cProcess.StartInfo.FileName						= "netsh";
				// The same text is passed as both the SSID and the profile name.
				cProcess.StartInfo.Arguments					= "wlan connect ssid=\"" + sName + "\" name=\"" + 
																	sName + "\"";
				cProcess.StartInfo.UseShellExecute				= false;
				cProcess.StartInfo.RedirectStandardOutput		= true;
				cProcess.StartInfo.RedirectStandardInput		= true;
                cProcess.StartInfo.CreateNoWindow               = true;
                cProcess.Start();
                cProcess.BeginOutputReadLine();
                // Blocks the caller until netsh exits.
                cProcess.WaitForExit();
			}

			//////////////////////////////////////////////////////////////////////////

			void DataReceiver
			(
				object sender,
				System.Diagnostics.DataReceivedEventArgs e
			)
			{
				m_sResult										+= e.Data;
			}

		}

		//////////////////////////////////////////////////////////////////////////

		public bool Connect
		(
			WifiAP											_kAP
		)
		{
			Log.QUARALORTrace.DMsg("====> CONNECTING TO: " + _kAP.sSSID + "...");
			try
			{
                // Open profiles need to be fixed manually
                if (_kAP.kNetwork.dot11DefaultCipherAlgorithm == Wlan.Dot11CipherAlgorithm.None)
                {
                    // The hex form of the raw bytes fills the profile's hex element, while the
                    // readable name is escaped for XML so characters such as & or < keep the
                    // profile well formed.
                    string sHexString = _kAP.ToHexString();
                    // Only the first SSIDLength bytes are decoded, so trailing buffer bytes do not
                    // enter the profile name.
                    string sSSID =
                        Encoding.ASCII.GetString(_kAP.kNetwork.dot11Ssid.SSID, 0, (int)_kAP.kNetwork.dot11Ssid.SSIDLength);
                    string sProfile = string.Format(sOpenProfile, System.Security.SecurityElement.Escape(sSSID), sHexString);
                    // Stored for all users, with overwrite set so an existing profile of the same
                    // name is replaced.
                    _kAP.kInterface.SetProfile(Wlan.WlanProfileFlags.AllUser, sProfile, true);
                }


                m_kCurrentInterface = _kAP.kInterface;

                // Connects in profile mode using sSSID as the profile name; for secured networks a
                // matching profile must already exist.
                _kAP.kInterface.Connect(Wlan.WlanConnectionMode.Profile, Wlan.Dot11BssType.Any, _kAP.sSSID);
				// True means only that the connect request was issued without throwing, not that
				// the link is up.
				return true;
			}
			catch(Exception)
			{
			}

			return false;
		}

		//////////////////////////////////////////////////////////////////////////

		private void ConnectionCallback(Wlan.WlanNotificationData _notifyData, Wlan.WlanConnectionNotificationData _connNotifyData)
		{
			Log.QUARALORTrace.DMsg("====> WIFI CONNECTED: " + _connNotifyData.wlanConnectionMode);
		}

		//////////////////////////////////////////////////////////////////////////

		~WifiContainer
		(
		)
		{
			m_kClient										= null;;
		}

		//////////////////////////////////////////////////////////////////////////

		private string GetStringForSSID(Wlan.Dot11Ssid ssid)
		{
			// Decodes the first SSIDLength bytes as ASCII; bytes above 127 decode as '?', so
			// different SSIDs can map to the same hashtable key.
			return Encoding.ASCII.GetString(ssid.SSID, 0, (int)ssid.SSIDLength);
		}

		//////////////////////////////////////////////////////////////////////////
    
		public int FrequencyToChannel
		(
			UInt64												_freq
		)
		{
			// Divides by 1000 so the checks below work in MHz; e.g. 2437000 becomes 2437, and
			// (2437 - 2412) / 5 + 1 gives channel 6.
			_freq											/= 1000;
			if (_freq > 2400 && _freq < 3000)
			{
				// 2.4ghz; channel 14 (2484) is off the 5 MHz steps of channels 1 to 13
				if (_freq == 2484)
					return 14;
				return (int)((_freq - 2412) / 5) + 1;
			}

			int iFreqCount	=	aChannelTable.Length;

			// The table holds channel and frequency pairs, so odd indices are frequencies; 5180
			// matches index 1 and returns index 0, channel 36. A frequency not in the table
			// returns 0.
			for (int i=1;i<iFreqCount;i+=2)
			{
				if (aChannelTable[i] == _freq)
				{
					return (int)aChannelTable[i-1];
				}
			}

			return 0;
		}
		
		//////////////////////////////////////////////////////////////////////////
		
		public bool Update
		(
			bool												_bScan
		)
		{
			// Returns false without touching the list when the server interface is not running or
			// there is no client.
			if 
			(
				   NetworkManager.ServerAPI.QUARALORInterface.Instance.IsRunning() == false
				|| m_kClient == null
			)
			{
				return false;
			}

			try
			{
				// The list is rebuilt from scratch, so after an exception part way through it
				// holds only what was gathered before the failure.
				m_kWifiAPList.Clear();
				foreach (WlanClient.WlanInterface kInterface in m_kClient.Interfaces)
				{
					// A scan is requested only on the first interface; clearing the flag stops
					// later interfaces from scanning.
					if (_bScan == true)
					{
						_bScan								= false;
						try
						{
							kInterface.Scan();

							// After a successful scan request it returns at once with the list
							// left empty, so results appear only on a later Update(false) call.
							return false;
						}
						catch
						{
							// A failed scan does not stop the update; the current network list of
							// that interface is still read.
							Console.WriteLine("FAILED!");
						}
					}

					Wlan.WlanAvailableNetwork[] kAvailableNetworks	=
						kInterface.GetAvailableNetworkList(0);

					foreach (Wlan.WlanAvailableNetwork kNetwork in kAvailableNetworks)
					{
						// The BSS list is fetched once with the flag true and again with false
						// below, and entries from both calls are merged into the same table.
						Wlan.WlanBssEntry[] aNetworks				=
									kInterface.GetNetworkBssList(
										kNetwork.dot11Ssid, 
										kNetwork.dot11BssType,
										true
									);

						foreach (Wlan.WlanBssEntry kEntry in aNetworks)
						{
							byte[]	aSSID								= kNetwork.dot11Ssid.SSID;
							string	sSSID								= GetStringForSSID(kNetwork.dot11Ssid);

							int	iChannel							= FrequencyToChannel(kEntry.chCenterFrequency);
							int iSignalStrength						= (int) kEntry.linkQuality;
							Wlan.Dot11CipherAlgorithm eCipher		= kNetwork.dot11DefaultCipherAlgorithm;
							// The first BSS seen for an SSID creates the entry, with its cipher,
							// interface and network. Later BSS entries overwrite strength and
							// channel, so the last one wins: quality 80 on channel 1 followed by
							// quality 40 on channel 36 leaves 40 and 36.
							if (m_kWifiAPList.ContainsKey(sSSID) == false)
							{
								m_kWifiAPList[sSSID] = new WifiAP(sSSID, iSignalStrength, iChannel, aSSID, eCipher, kInterface, kNetwork);
							}
							else
							{
								// Unboxing yields a copy, so the updated struct has to be stored
								// back under the same key.
								WifiAP kAP	= (WifiAP) m_kWifiAPList[sSSID];
								kAP.Update(iSignalStrength, iChannel);
								m_kWifiAPList[sSSID] = kAP;
							}
						}

						aNetworks									=
									kInterface.GetNetworkBssList(
										kNetwork.dot11Ssid, 
										kNetwork.dot11BssType,
										false
									);

						foreach (Wlan.WlanBssEntry kEntry in aNetworks)
						{
							byte[]	aSSID								= kNetwork.dot11Ssid.SSID;
							string	sSSID								= GetStringForSSID(kNetwork.dot11Ssid);

							int	iChannel							= FrequencyToChannel(kEntry.chCenterFrequency);
							int iSignalStrength						= (int) kEntry.linkQuality;
							Wlan.Dot11CipherAlgorithm eCipher		= kNetwork.dot11DefaultCipherAlgorithm;
							if (m_kWifiAPList.ContainsKey(sSSID) == false)
							{
								m_kWifiAPList[sSSID] = new WifiAP(sSSID, iSignalStrength, iChannel, aSSID, eCipher, kInterface, kNetwork);
							}
							else
							{
								WifiAP kAP	= (WifiAP) m_kWifiAPList[sSSID];
								kAP.Update(iSignalStrength, iChannel);
								m_kWifiAPList[sSSID] = kAP;
							}
						}
					}
				}
			}
			catch(Exception)
			{
				return false;
			}

			// Reached only after every interface was read without an exception.
			return true;
		}
    }
}
