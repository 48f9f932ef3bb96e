/*
 * Imports data for a batch send to a set of devices and reports how the run went. The constructor
 * picks the mode from the argument count. Three arguments mean a device XML file, a reference list
 * and an article list, which are joined into PLU records. Two arguments mean the device file plus
 * a file handed to YapNETController for flexi barcodes. Importuj fills the shared YapPelroRo_File,
 * and each failing or doubtful step adds text to _MessageOut instead of stopping the run.
 * RaportGeneruj, given the send failures, turns _MessageOut and those failures into event log
 * entries and an optional email to two administrators.
 */
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.YapTools;
using Synenia.YapTools.Email;
using Synenia.YapTools.NET;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Synenia.YapLog;
using System.Diagnostics;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;


namespace Synenia.Driver.YapDataInterface.DataObjects.PelroRo
{
	internal class YapPelroRoControler : IYapDataObjectKontroler
	{
		YapToolsController _YapToolsKontroler;
		YapLogController _YapLogController;
		IYapEmailKontroler _YapEmailKontroler;
		XmlDocument _XMLKontroler;
		/// <summary>
		/// Keyed by the 8-character reference string from the reference file. ImportujReferencje
		/// fills it, and ImportujArticle only updates entries already in it, so it must run after
		/// ImportujReferencje.
		/// </summary>
		Hashtable _PluListTmp;
		YapArgs _YapArgs;

		// dane ogólne
		YapPelroRo_File _Dane_Obiekt;
		/// <summary>
		/// Collects the import problems of every step, and the error of a step that failed;
		/// RaportGeneruj treats any non-empty value as an error run.
		/// </summary>
		String _MessageOut="";

		public YapPelroRoControler(YapArgs Parametry)
		{
			// ARGS[0] is always the device file. ARGS[1] is the reference list in PLU mode or the
			// flexi barcode file in the other mode, and ARGS[2] is the article list.
			if (Parametry.ARGS.Length != 3 && Parametry.ARGS.Length != 2)
				throw new Exception("Zła ilość parametrów");

			_YapArgs = Parametry;

			// inicjalizacja YapTools
			_YapToolsKontroler = new YapToolsController();
			_YapLogController = new YapLogController();
			// The email controller is configured once here from the PelroRo settings;
			// RaportGeneruj only supplies the recipient, subject and body.
			_YapEmailKontroler = _YapToolsKontroler.EmailKontroler();
			EmailControllerInit();

			_Dane_Obiekt = new YapPelroRo_File();
			if( Parametry.ARGS.Length == 3)
				_Dane_Obiekt.Type = YapDataTypes.PLU;
			else if (Parametry.ARGS.Length == 2)
				_Dane_Obiekt.Type = YapDataTypes.FlexiBarcode;
			_PluListTmp = new Hashtable();
		}

		private void EmailControllerInit()
		{
			// konfiguracja email
			_YapEmailKontroler.Sender_EmailAddress = YapDataInterface.InterfaceConfig.YapPelroRo.Default.Sender_EmailAddress;

			_YapEmailKontroler.SMTP_Address = YapDataInterface.InterfaceConfig.YapPelroRo.Default.SMTP_Address;
			_YapEmailKontroler.SMTP_Login = YapDataInterface.InterfaceConfig.YapPelroRo.Default.SMTP_Login;
			_YapEmailKontroler.SMTP_Pass = YapDataInterface.InterfaceConfig.YapPelroRo.Default.SMTP_Pass;
			_YapEmailKontroler.SMTP_Port = YapDataInterface.InterfaceConfig.YapPelroRo.Default.SMTP_Port;

			_YapEmailKontroler.Sender_EmailTopic = YapDataInterface.InterfaceConfig.YapPelroRo.Default.Sender_EmailTopic;
		}
		// ******************************************************
		// interface	

		public IYapDataObjectFile DaneObiekt
		{
			get
			{
				// Recreated on demand so callers never get null; the setter casts, so assigning
				// any other IYapDataObjectFile implementation throws InvalidCastException.
				if (_Dane_Obiekt == null)
				{
					_Dane_Obiekt = new YapPelroRo_File();
				}
				return _Dane_Obiekt;
			}
			set { _Dane_Obiekt = (YapPelroRo_File)value; }
		}

		public String DanePlik
		{
			// Reading gives an empty string and writing has no effect; file names come from the
			// constructor's arguments instead.
			get { return ""; }
			set { }
		}

		public void Importuj()
		{
			// Type was set by the constructor from the argument count.
			switch (_Dane_Obiekt.Type)
			{
				case YapDataTypes.PLU:
					ImportujPLU();
					break;
				case YapDataTypes.FlexiBarcode:
					ImportujFlexiBarcode();
					break;
				default:
					throw new Exception("Nieobsługiwany typ pliku: " + _Dane_Obiekt.Type.ToString());
			}
		}

		private void ImportujFlexiBarcode()
		{
			String ret_tmp = "";
			// odczyt danych z urządzeń
			try
			{
				// Each step has its own try, so a failure in one still lets the next run; the
				// error goes to _MessageOut and the event log.
				ret_tmp = ImportujUrzadzenia();
				_MessageOut += ret_tmp;
			}
			catch (Exception ex)
			{
				// log errors
				String _Message = "Błąd importu urządzeń: " + ex.Message;
				_MessageOut += _Message + Environment.NewLine;
				if (ret_tmp != "")
					_Message += ' ' + ret_tmp;
				_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", _Message);
			}
			// odczyt danych definicji flexi barcode
			try
			{
				// A failure here leaves FlexiBarcodeList as it was, which is the empty list from
				// YapPelroRo_File on a fresh instance.
				YapNETController _YapNETKontroler = new YapNETController();
				_YapNETKontroler.DanePlik = _YapArgs.ARGS[1].ToString();
				_YapNETKontroler.Importuj();
				_Dane_Obiekt.FlexiBarcodeList = ((YapNET.IYapNET_File)_YapNETKontroler.DaneObiekt).FlexiBarcodeList;
				_Dane_Obiekt.Type = YapDataTypes.FlexiBarcode;
			}
			catch (Exception ex)
			{
				// log errors
				String _Message = "Błąd importu flexibarcode: " + ex.Message;
				_MessageOut += _Message + Environment.NewLine;
				if (ret_tmp != "")
					_Message += ' ' + ret_tmp;
				_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", _Message);
			}
		}

		void ImportujPLU()
		{
			String ret_tmp="";

			// odczyt danych z urządzeń
			try{
				ret_tmp = ImportujUrzadzenia();
				_MessageOut += ret_tmp;
			}
			catch (Exception ex)
			{
				// log errors
				String _Message = "Błąd importu urządzeń: " + ex.Message;
				_MessageOut += _Message + Environment.NewLine;
				if(ret_tmp!="")
					_Message+=' '+ret_tmp;
				_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", _Message);
			}
			// odczyt referencji

			try
			{
				// Runs even if the device import failed, since references and articles do not
				// depend on the device list.
				ret_tmp = ImportujReferencje();
				_MessageOut += ret_tmp;
			}
			catch (Exception ex)
			{
				// log errors
				String _Message = "Błąd importu referencji: " + ex.Message;
				_MessageOut += _Message + Environment.NewLine;
				if(ret_tmp!="")
					_Message+=' '+ret_tmp;
				_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", _Message);
			}
			// odczyt artykułów
			try
			{
				// Only fills entries ImportujReferencje put in _PluListTmp; if that step threw
				// before clearing the table, articles can only match what the table already held.
				ret_tmp = ImportujArticle();
				_MessageOut += ret_tmp;
			}
			catch (Exception ex)
			{
				// log errors
				String _Message = "Błąd importu artykułów: " + ex.Message;
				_MessageOut += _Message + Environment.NewLine;
				_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", _Message);
			}
			// przepisz dane
			_Dane_Obiekt.PLUList.Clear();
		    // PLUList is rebuilt even when earlier steps failed. A record is kept only if an
		    // article line gave it a name and price. ImportujArticle always sets a 40-character
		    // name and a 10-character price, so only references matched by an article survive.
		    // Order follows Hashtable enumeration, which is unspecified.
		    foreach (DictionaryEntry PLU_record in _PluListTmp)
		    {
		        if (((IYapPelroRo_PLU)PLU_record.Value).Name != "" && ((IYapPelroRo_PLU)PLU_record.Value).Price != "")
		        {
		            _Dane_Obiekt.PLUList.Add((IYapPelroRo_PLU)PLU_record.Value);
		        }
		    }
		    _Dane_Obiekt.Type = YapDataTypes.PLU;
		}

		

		// odczyt danych z urządzeń
		String ImportujUrzadzenia()
		{
			IYapPelroRo_Device _UrzadzenieTmp;
			String ret = "";

			// Cleared before loading, so a failure in Load leaves an empty list, while a parse
			// failure inside the loop leaves the devices added so far.
			String plik = _YapArgs.ARGS[0];
			if (!File.Exists(plik))
				throw new Exception("Brak pliku z danymi urządzeń: " + plik);
			// wyczyść tablicę
			_Dane_Obiekt.DeviceList.Clear();
			// załaduj dane
			_XMLKontroler = new XmlDocument();
			_XMLKontroler.Load(plik);

			// Expects a Devices root with Device children, each holding ID, Model, Address,
			// OnLine, DeleteBlankLine, Description and Interface elements.
			XmlNodeList node_list = _XMLKontroler.SelectSingleNode("Devices").SelectNodes("Device");

			foreach (XmlNode node_list_node in node_list)
			{
				// inicjalizuj nowy obiekt
				_UrzadzenieTmp = new YapPelroRo_Device();

				// trzeba sprawdzić ID
				if (node_list_node.SelectSingleNode("ID").InnerText == null || node_list_node.SelectSingleNode("ID").InnerText == "")
				{
					String _Message = "Brak ID dla konfiguracji urządzenia: " + node_list_node.InnerText;
					ret += _Message;
					_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", _Message);
					continue;
				}

				// wczytaj nowe dane
				_UrzadzenieTmp.Id = int.Parse(node_list_node.SelectSingleNode("ID").InnerText);
				_UrzadzenieTmp.Model = node_list_node.SelectSingleNode("Model").InnerText;
				_UrzadzenieTmp.Address = node_list_node.SelectSingleNode("Address").InnerText;
				_UrzadzenieTmp.OnLine = bool.Parse(node_list_node.SelectSingleNode("OnLine").InnerText);
				_UrzadzenieTmp.DeleteBlankLine = bool.Parse(node_list_node.SelectSingleNode("DeleteBlankLine").InnerText);
				_UrzadzenieTmp.Description = node_list_node.SelectSingleNode("Description").InnerText;
				// The enum name is matched case-insensitively.
				_UrzadzenieTmp.Interface = (YapDeviceInterfaceType)Enum.Parse(typeof(YapDeviceInterfaceType), node_list_node.SelectSingleNode("Interface").InnerText,true);

				// jak jest dodane -> pomiń
				if (_Dane_Obiekt.DeviceList.Where(x => x.Id == _UrzadzenieTmp.Id).Count() > 0)
				{
					String _Message = "Zdublowane ID dla urządzenia: " + _UrzadzenieTmp.Description + ", IP: " + _UrzadzenieTmp.Address + " - urządzenie pominięte." + Environment.NewLine;
					ret += _Message;
					_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", _Message);
					continue;
				}
				// jak jest dodane adres -> pomiń
				else if (_Dane_Obiekt.DeviceList.Where(x => x.Address == _UrzadzenieTmp.Address).Count() > 0)
				{
					String _Message = "Zdublowane IP dla urządzenia: " + _UrzadzenieTmp.Description + ", ID: " + _UrzadzenieTmp.Id + " - urządzenie pominięte." + Environment.NewLine;
					ret += _Message;
					_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", _Message);
					continue;
				}
				// dodaj nowy obiekt
				_Dane_Obiekt.DeviceList.Add(_UrzadzenieTmp);
			}
			return ret;
		}
		// odczyt danych referencji
		String ImportujReferencje()
		{
			String ret = "";
			
			String plik = _YapArgs.ARGS[1];
			if (!File.Exists(plik))
				throw new Exception("Brak pliku z danymi referencj: " + plik);
			// faza próby odczytasz
			List<String> _DaneWejscioweTMP = new List<String>();
			String _Line;
			// The whole file is read in Windows-1250 and closed before any line is parsed.
			System.IO.StreamReader file = new System.IO.StreamReader(plik, Encoding.GetEncoding("Windows-1250"));
			while ((_Line = file.ReadLine()) != null)
			{
				_DaneWejscioweTMP.Add(_Line);
			}
			file.Close();

			// wyczyść dane wynikowe
			_PluListTmp.Clear();
			// transformacja danych wejściowych na dane wynikowe
			String ref_code = "";
			String plu_code = "";
			IYapPelroRo_PLU _PLU_Tmp;

			foreach (String wejscie in _DaneWejscioweTMP)
			{
				// Each line must be exactly 11 characters: the first 8 are the reference and the
				// last 3 the PLU. For example "12345678901" gives key "12345678", ReferenceCode
				// 12345678 and PLUCode 901. Other lengths are reported only in the returned text,
				// not in the event log.
				if (wejscie.Length != 11)
				{
					ret += "Zły numer referacji: " + wejscie + Environment.NewLine;
					continue;
				}
				ref_code = wejscie.Substring(0, wejscie.Length - 3);
				plu_code = wejscie.Substring(wejscie.Length - 3, 3);
				// The string key keeps leading zeros, matching the 8-character field of the
				// article file; the first line for a reference wins.
				if (!_PluListTmp.ContainsKey(ref_code)) {
					_PLU_Tmp = new YapPelroRo_PLU();
					// int.Parse throws on non-digits, which ends the loop while keeping the
					// entries added so far.
					_PLU_Tmp.PLUCode = int.Parse(plu_code);
					_PLU_Tmp.ReferenceCode = int.Parse(ref_code);
					_PluListTmp.Add(ref_code, _PLU_Tmp);
				} 
				else
				{
					String _Message = "Zdublowana referencja: " + ref_code + ". Import pominięty.";
					_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", _Message);
					ret += _Message + Environment.NewLine;
				}
			}
			return ret;
		}
		String ImportujArticle()
		{
			String ret = "";
			String plik = _YapArgs.ARGS[2];
			if (!File.Exists(plik))
				throw new Exception("Brak pliku z danymi artykułów: " + plik);
			// faza próby odczytasz
			List<String> _DaneWejscioweTMP = new List<String>();
			String _Line;
		    System.IO.StreamReader file = new System.IO.StreamReader(plik, Encoding.GetEncoding("Windows-1250"));
			while ((_Line = file.ReadLine()) != null)
			{
				_DaneWejscioweTMP.Add(_Line);
			}
			file.Close();
			// objekty danych
			String _RefID;
			String _Name;
			String _Price;
			String _Message = "";

			foreach (String _Dane in _DaneWejscioweTMP)
			{
				// An article line must be 58 characters: reference at 0–7, name at 8–47 and price
				// at 48–57.
				if (_Dane.Length != 58)
				{
					_Message = "Zła długość lini danych: " + _Dane;
					ret += _Message + Environment.NewLine;
					_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", _Message);
					continue;
				}
				// odczyt danych referencji
				_RefID = _Dane.Substring(0, 8);
				_Name = _Dane.Substring(8, 40);
				_Price = _Dane.Substring(48, 10);
				// obsluga złego formatowania
				if (_Price.TrimEnd(' ').Length != _Price.Length)
				{
					_Message = "Zła długość danych dla ceny towaru: " + _Dane;
					ret += _Message + Environment.NewLine;
					_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", _Message);
					continue;
				}
				// jeżeli jest referencja
				if (_PluListTmp.ContainsKey(_RefID))
				{
					// poprawka danych
					IYapPelroRo_PLU _PLU_Tmp = (IYapPelroRo_PLU)_PluListTmp[_RefID];
					_PLU_Tmp.Price = _Price;
					_PLU_Tmp.Name = _Name;
				}
			}
			return ret;
		}

		// ******************************************************
		public void RaportGeneruj(List<IYapLogStatus> Dane)
		{
			// The report text is used only as the email body; each section is also written to the
			// event log.
			String raport = String.Empty;
			bool errors_status = false;
			raport += "Raport z transmisji danych do urządzeń ";
			raport += "z dnia: " + DateTime.Now.ToLongDateString() + " ";
			raport += "o godzinie " + DateTime.Now.ToLongTimeString() + " ";
			raport += Environment.NewLine + Environment.NewLine;
			// drukowanie fastów z importu
			if (_MessageOut != "")
			{
				errors_status = true;
				
				_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "---------------------------");

				_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Błędy z importu danych:");
				raport += "Błędy z importu danych:" + Environment.NewLine;
				raport += Environment.NewLine;
				_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", Environment.NewLine + _MessageOut);
				raport += _MessageOut + Environment.NewLine;
				
				_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "---------------------------");
				raport += "---------------------------" + Environment.NewLine;
				raport += Environment.NewLine;
			}
			// tworzenie raportu z exportu
			if (Dane.Count != 0)
			{
				errors_status = true;
				_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "---------------------------");
				
				foreach (IYapLogStatus Record in Dane)
				{
					_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, 
						Record.PlikNazwa, Record.UrzadzenieID, Record.UrzadzenieNazwa, "Błąd wysyłania lub odbioru danych.");
					raport += Record.PlikNazwa + "\t";
					raport += Record.UrzadzenieID + "\t";
					raport += Record.UrzadzenieNazwa + "\t";
					raport += Record.PlikNazwa + "\t";
					raport += "Błąd wysyłania lub odbioru danych" + "\t";
					raport += Environment.NewLine;
				}
				_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "---------------------------");
				raport += "---------------------------" + Environment.NewLine;
			}
			if (errors_status)
			{
				_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Komunikacja zakończona z błędami.");
				raport += "Komunikacja zakończona z błędami." + Environment.NewLine;
				raport += Environment.NewLine;
			}
			else
			{
				_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Komunikacja zakończona bez błędów.");
			}
			// wysłanie raportu email
			// sprawdzenie
			if (errors_status && YapDataInterface.InterfaceConfig.YapPelroRo.Default.EmailSendStatus)
			{
				bool Blad = false;
				// Each recipient has its own try, so a failure for the first still lets the second
				// be sent; the success entry is logged only when both sends succeed.
				try
				{
					_YapEmailKontroler.Send(YapDataInterface.InterfaceConfig.YapPelroRo.Default.Admin1_EmailAddress,
					YapDataInterface.InterfaceConfig.YapPelroRo.Default.Sender_EmailTopic + ' ' + DateTime.Now.ToLongDateString() + ' ' + DateTime.Now.ToLongTimeString(), raport);
				}
				catch (Exception ex)
				{
					Blad = true;
					_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now,
						"", "", "", "#### Błąd wysłania wiadomości do " + YapDataInterface.InterfaceConfig.YapPelroRo.Default.Admin1_EmailAddress + ".");
					_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now,
						"", "", "", "#### Błąd:" + ex.Message + ".");
				}
				try
				{
					_YapEmailKontroler.Send(YapDataInterface.InterfaceConfig.YapPelroRo.Default.Admin2_EmailAddress,
						YapDataInterface.InterfaceConfig.YapPelroRo.Default.Sender_EmailTopic + ' ' + DateTime.Now.ToLongDateString() + ' ' + DateTime.Now.ToLongTimeString(), raport);
				}
				catch (Exception ex)
				{
					Blad = true;
					_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now,
						"", "", "", "#### Błąd wysłania wiadomości do " + YapDataInterface.InterfaceConfig.YapPelroRo.Default.Admin2_EmailAddress + ".");
					_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now,
						"", "", "", "#### Błąd:" + ex.Message + ".");
				}
				if (!Blad)
					_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now,
						"", "", "", "Wysłano raport do administratora.");
			}
			_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now,
						"", "", "", "#### Operacja zakończona.");
		}

		void EmailSend()
		{}

		/// <summary>
		/// Eksport nie jest obsługiwany dla PelroRo
		/// </summary>
		public void Ekportuj()
		{
		}

		/// <summary>
		/// PelroRo nie generuje obiektów: zawsze null
		/// </summary>
		public object GenerujObiekt(object Typ)
		{
			return null;
		}

		/// <summary>
		/// Pings each device marked OnLine ten times and logs ONLINE when at least 70 percent
		/// answer: 7 of 10 gives 70 and passes, while 6 gives 60 and logs OFFLINE. It only logs and
		/// does not change the OnLine flag.
		/// </summary>
		public void DeviceOnLineCheck()
		{
			IYapNetKontroler _NetKontroler = (new YapToolsController()).NetKontroler();
			int NRProb= 10;
			int SuccessCount=0;

			foreach (IYapPelroRo_Device Urzadzenie in _Dane_Obiekt.DeviceList)
			{
				// Devices configured with OnLine false are skipped without a log entry.
				if (!Urzadzenie.OnLine)
				    continue;
				    
				SuccessCount = 0;
				for (int i = 0; i < NRProb; i++)
				{
					if (_NetKontroler.Ping(Urzadzenie.Address))
					{
						SuccessCount += 1;
					}
				}
				String OnLine = "";
				OnLine += "Sprawdzenie status online: ";
				// The cast to double avoids integer division, which would make 7/10 zero and
				// report every device OFFLINE.
				if (((double)SuccessCount / NRProb) * 100 >= 70)
				{
					OnLine += "ONLINE";
					
				}
				else
				{
					OnLine += "OFFLINE";
				}
				_YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, System.DateTime.Now,
						"", Urzadzenie.Address, Urzadzenie.Description, OnLine);
			}
		}

	}
}
