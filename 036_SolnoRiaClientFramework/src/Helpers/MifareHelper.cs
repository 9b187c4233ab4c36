/*
 * Wraps a PC/SC context to list smart-card readers, read a card's UID through the chosen reader,
 * and watch whether a card is present. The constructor establishes a system-scope context and
 * fills Readers. A caller then sets SelectedReader, which both RetrieveCardUId and the polling
 * loop use. StartAutoDetectionProcess starts a background task that, every 250 ms, connects to the
 * selected reader and writes IsCardInserted, whose setter raises PropertyChanged and CardInserted
 * only when the value flips. SetAutoDetectionCapability pauses that polling and Close ends the
 * loop, both through flags the task reads on each pass.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using PCSC.Iso7816;
using PCSC;
using System.Threading;

namespace SolnoRia.ClientFramework.Helpers
{
	public class MifareHelper : INotifyPropertyChanged
	{
		#region Private Implementation

		private static Logger _logger = LogManager.GetCurrentClassLogger();
		private object _lockObj;

		//Mifare Variables
		private SCardContext _context;
		private bool _isRunning;

		private List<string> _Readers;
		private string _SelectedReader;
		private bool _IsCardInserted;

		#endregion

		#region Public Implementation

		public event PropertyChangedEventHandler PropertyChanged;
		protected void RaisePropertyChanged(string propertyName)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public List<string> Readers
		{
			get => _Readers;
			set
			{
				// List<string> does not override Equals, so this is a reference test: assigning a
				// new list with the same reader names still raises PropertyChanged.
				if (_Readers != null && _Readers.Equals(value))
					return;

				_Readers = value;
				RaisePropertyChanged("Readers");
			}
		}

		public string SelectedReader
		{
			get => _SelectedReader;
			set
			{
				// Setting null over null still raises the event, because the check only runs when
				// the current value is non-null.
				if (_SelectedReader != null && _SelectedReader.Equals(value))
					return;

				_SelectedReader = value;
				RaisePropertyChanged("SelectedReader");
			}
		}

		public bool IsCardInserted
		{
			get => _IsCardInserted;
			set
			{
				if (_IsCardInserted == value)
					return;

				_IsCardInserted = value;

				RaisePropertyChanged("IsCardInserted");
				// CardInserted fires after PropertyChanged and only on a real change; when the
				// polling loop sets the value, both events run on its background thread.
				OnCardInserted(IsCardInserted);
			}
		}

		public delegate void CardInsertedHandler(object sender, bool inserted);
		public event CardInsertedHandler CardInserted;
		protected void OnCardInserted(bool inserted)
		{
			this.CardInserted?.Invoke(this, inserted);
		}

		#endregion

		private bool _canAutoDetection = true;

		/// <summary>
		/// Failures while creating or establishing the context are logged and swallowed, leaving
		/// Readers unset; failures while listing readers are handled inside RefreshReadersList
		/// instead.
		/// </summary>
		public MifareHelper()
		{
			try
			{
				_context = new SCardContext();
				_lockObj = new object();
				_context.Establish(SCardScope.System);

				RefreshReadersList();
			}
			catch (Exception ex)
			{
				_logger.Info(ex, "An error was reported because no card reader was inserted");
			}
		}

		private void AutoDetectBadgeEvent()
		{
			// The flag is set before the task starts, so a repeated StartAutoDetectionProcess call
			// does not launch a second loop.
			_isRunning = true;

			Task.Factory.StartNew(() =>
			{
				while (_isRunning)
				{
					// When detection is disabled or no reader is selected, the loop idles but
					// keeps sleeping, so it can resume without being restarted.
					if (_canAutoDetection && !string.IsNullOrEmpty(SelectedReader))
					{
						try
						{
							lock(_lockObj)
							{
								using (var reader = new SCardReader(_context))
								{
								var err = reader.Connect(SelectedReader, SCardShareMode.Shared,
									SCardProtocol.Any);
								if (err == SCardError.Success)
								{
									err = reader.Status(out string[] readernames,
												   out SCardState state,
												   out SCardProtocol protocol,
												   out byte[] atr);
									// A card counts as present only when both connect and status
									// succeed; the reported state and ATR are not inspected, and
									// any exception means absent.
									var push_service_running = err == SCardError.Success;
									IsCardInserted = push_service_running;
									reader.Disconnect(SCardReaderDisposition.Leave);

								}
								else
								{
									IsCardInserted = false;
								}
								}

							}
						}
						catch (Exception)
						{
							IsCardInserted = false;
						}
					}

					// Polling interval; a card change is noticed after roughly 250 ms plus the
					// time to connect.
					Thread.Sleep(250);
				}
			});
		}

		/// <summary>
		/// On failure the list becomes empty and the selection is cleared, so polling stops
		/// checking until a reader is chosen again.
		/// </summary>
		public bool RefreshReadersList()
		{
			try
			{
				Readers = _context.GetReaders().ToList();
				return true;
			}
			catch(Exception)
			{
				Readers = new List<string>();
				SelectedReader = null;
				return false;
			}
		}

		/// <summary>
		/// Sends a GET DATA APDU inside a transaction, with CLA 0xFF, P1 and P2 zero, and Le 0 to
		/// request the maximum length. The returned bytes become uppercase hex without separators,
		/// e.g. 04 A1 B2 becomes 04A1B2. Success depends only on the response carrying data, and
		/// the status words are just logged; uid stays empty on any failure.
		/// </summary>
		public bool RetrieveCardUId(out string uid)
		{
			using (var reader = new SCardReader(_context))
			{
				uid = "";
				var err = reader.Connect(SelectedReader, SCardShareMode.Shared, SCardProtocol.Any);
				if (err != SCardError.Success)
				{
					_logger.Warn("Could not connect to reader " + SelectedReader + ": " + SCardHelper.StringifyError(err));
					return false;
				}

				var apdu = new CommandApdu(IsoCase.Case2Short, reader.ActiveProtocol)
				{
					CLA = 0xff,
					Instruction = InstructionCode.GetData,
					P1 = 0x00,
					P2 = 0x00,
					Le = 0 // We don't know the ID tag size
				};

				err = reader.BeginTransaction();
				if (err != SCardError.Success)
				{
					_logger.Warn("Could not begin transaction.");
					return false;
				}

				var sendPci = SCardPCI.GetPci(reader.ActiveProtocol);

				var receivePci = new SCardPCI();   // IO returned protocol control information

				var receiveBuffer = new byte[256];
				var command = apdu.ToArray();

				err = reader.Transmit(
					sendPci,            // Protocol Control Information (T0, T1 or Raw)
					command,            // command APDU
					receivePci,         // returning Protocol Control Information
					ref receiveBuffer); // data buffer


				// A failed transmit is logged and the method returns without parsing the buffer.
				if (err != SCardError.Success)
				{
					_logger.Warn("Error: " + SCardHelper.StringifyError(err));
					reader.EndTransaction(SCardReaderDisposition.Leave);
					reader.Disconnect(SCardReaderDisposition.Reset);
					return false;
				}

				var response = new ResponseApdu(receiveBuffer, IsoCase.Case2Short, reader.ActiveProtocol);

				_logger.Info("SW1: {0:X2}, SW2: {1:X2}\nUid: {2}",
					response.SW1,
					response.SW2,
					response.HasData ? BitConverter.ToString(response.GetData()) : "No uid received");

				reader.EndTransaction(SCardReaderDisposition.Leave);
				// The Reset disposition resets the card after the read, unlike the Leave
				// disposition used by polling.
				reader.Disconnect(SCardReaderDisposition.Reset);

				if(response.HasData)
				{
					uid = BitConverter.ToString(response.GetData()).Replace("-", string.Empty).Trim();
					return true;
				}
				return false;
			}

		}

		/// <summary>
		/// Only clears the flag; the loop exits after finishing its current pass and sleep.
		/// </summary>
		public void Close()
		{
			_isRunning = false;
		}

		/// <summary>
		/// Pauses polling without ending the loop; IsCardInserted keeps its last value meanwhile.
		/// </summary>
		public void SetAutoDetectionCapability(bool canAutoDetection)
		{
			_canAutoDetection = canAutoDetection;
		}

		public void StartAutoDetectionProcess()
		{
			if (!_isRunning)
			{
				AutoDetectBadgeEvent();
			}
		}
	}
}
