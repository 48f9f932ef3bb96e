/*
 * Routes data import, export, status reports and device online checks to one format-specific data
 * controller. That controller is chosen from the data file type, or, when the type is still
 * Unknown, from the DaneTyp string in the run arguments. It is created lazily on first need and
 * then reused for the life of this object. Import has the controller read the file, then logs and
 * validates the data type per format. Export logs the first device, builds a timestamped OUT_ file
 * name beside the input path and has the controller write there. ParametryOdczytaj reads an XML
 * request file itself and returns its data type, parameter strings and device objects built for
 * the current format.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito ;
using Synenia.Driver.YapDataInterface.DataObjects.PelroRo;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.YapLog;
using Synenia.YapTools;

using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDataInterface
{
  #region " Klasa YapDataInterfaceController"
  /// <summary>
  /// Klasa do obsługi interfejsu danych.
  /// </summary>
  public class YapDataInterfaceController:IYapDataInterfaceController
  {
    /// <summary>
    /// Current data object. Export, Import and the Dane setter assign it; the Dane getter fills it
    /// from the controller when it is still null.
    /// </summary>
    private IYapDataObjectFile _Dane;
    /// <summary>
    /// Path of the data file. For SM_ETH, PelroRo and Brarito formats, Import overwrites it with
    /// the controller's DanePlik after a successful read.
    /// </summary>
    private String _DanePlik;
    /// <summary>
    /// Data file format. If it is still Unknown when the controller is generated, it is parsed from
    /// _YapArgs.DaneTyp and the parsed value is kept.
    /// </summary>
    private YapDataFileTypes _DanePlikTyp;
    /// <summary>
    /// Format controller, created once by GenerujKontroler. Changing DaneTyp afterwards does not
    /// replace it, because generation only runs while this field is null.
    /// </summary>
    private IYapDataObjectKontroler _Kontroler;
    /// <summary>
    /// Writes application log entries for import, export and import errors.
    /// </summary>
    private YapLogController _LogKontroler;
    /// <summary>
    /// Run arguments. They are handed to every controller except the YapNET one and supply the
    /// format name when DaneTyp is Unknown.
    /// </summary>
    private YapArgs _YapArgs;
    /// <summary>
    /// Konstruktor obiektu
    /// </summary>
    /// <param name="Parametry">Parametry pracy.</param>
    public YapDataInterfaceController(YapArgs Parametry)
    {
      // Only the arguments and the logger are set up here. Controller creation waits until a
      // member first needs it, so DaneTyp can still be set in between.
      _YapArgs = Parametry;
      _LogKontroler = new YapLogController();
    }
    #region " Properties "
    /// <summary>
    /// Klasa plików.
    /// </summary>
    public IYapDataObjectFile Dane
    {
      // Returns the cached object when set. Otherwise it generates the controller if needed and
      // caches that controller's DaneObiekt, which later calls then reuse.
      get
      {
        if (_Dane == null)
        {
          if (_Kontroler == null)
          {
            GenerujKontroler();
          }
          _Dane = _Kontroler.DaneObiekt;
        }
        return _Dane;
      }
      set
      {
        // Replaces only the cached object. The controller's own DaneObiekt is not updated until
        // Export passes _Dane to it.
        _Dane = value;
      }
    }
    /// <summary>
    /// Ścieżka pliku danych.
    /// </summary>
    public String DanePlik
    {
      get
      {
        return _DanePlik;
      }
      set
      {
        _DanePlik = value;
      }
    }
    /// <summary>
    /// Typ pliku danych.
    /// </summary>
    public YapDataFileTypes DaneTyp
    {
      get
      {
        return _DanePlikTyp;
      }
      set
      {
        _DanePlikTyp = value;
      }
    }
    /// <summary>
    /// Kontroler danych wybranego typu.
    /// </summary>
    public IYapDataObjectKontroler DataControler
    {
      // Generates the controller on first access and returns it. The result is null when the
      // format resolves to Unknown, because that case creates nothing.
      get 
      {
        GenerujKontroler();
        return _Kontroler;
      }
    }
    #endregion
    /// <summary>
    /// Ekport danych.
    /// </summary>
    /// <param name="Dane">Dane do ekportu.</param>
    public void Eksport(IYapDataObjectFile Dane)
    {
      // Stored before anything else because UrzadzenieOdczytaj, called below, reads the device
      // list from _Dane.
      _Dane = Dane;
      // Generacja właściwego kontrolera
      GenerujKontroler();
      // log
      String tID;
      String tOpis;
      // Takes the first device's ID and name for the log entries. A PelroRo_V1 or Unknown format
      // throws at this point, before any file is written.
      this.UrzadzenieOdczytaj(out tID, out tOpis);
      _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, tID, tOpis, "Eksport danych.");
      _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, tID, tOpis, "Format danych: " + _DanePlikTyp.ToString());
      
      // generacja ścieżki docelowej
      String tPlikOut = NazwaPlikuOutGeneruj(_DanePlik);
      // ekport danych
      _Kontroler.DaneObiekt = _Dane;
      // The controller writes to the new OUT_ path. _DanePlik keeps the input path, so repeated
      // exports each get a fresh timestamped name.
      _Kontroler.DanePlik = tPlikOut;
      // The actual write is done by the format controller, using the data object and path set just
      // above.
      _Kontroler.Ekportuj();
    }
    /// <summary>
    /// Generacja obiektu danych.
    /// </summary>
    /// <param name="Typ">Typ danych.</param>
    public Object GenerujObiekt(Object Typ)
    {
      // Returns null when the argument is not a YapDataInterfaceObjectTypes value. A value of that
      // enum that is not listed throws instead.
      Object tObiekt = null;
      if (Typ is YapDataInterfaceObjectTypes)
      {
        switch ((YapDataInterfaceObjectTypes)Typ )
        {
          case YapDataInterfaceObjectTypes.TextAndFont:
            tObiekt = new YapDataTextAndFont();
            break;
          case YapDataInterfaceObjectTypes.TextAndFontLable:
            tObiekt = new YapDataTextAndFontLabel();
            break;
          case YapDataInterfaceObjectTypes.LogStatus:
            tObiekt = new YapLogStatus();
            break;
          default: 
            // Reached only for enum values outside the three handled object kinds.
            throw new Exception("Nieznany typ obiektu: " + Typ.ToString());
        }
      }
      return tObiekt;
    }
    /// <summary>
    /// Importuje dane
    /// </summary>
  
    public void Import()
    {
      
      // log
      _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Import danych.");
      // Both entries are logged before the controller is generated, so they appear even if parsing
      // the format name fails.
      _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Format danych: " + _DanePlikTyp.ToString());
      
      // Generacja właściwego kontrolera
      GenerujKontroler();
      // przekazanie nazwy pliku
      _Kontroler.DanePlik = _DanePlik;

      // import danych
      try
      {
        // The controller reads _DanePlik and fills its DaneObiekt. A failure is logged as an error
        // and rethrown with the message only; the original exception is not attached.
        _Kontroler.Importuj();
      }
      catch (Exception e)
      {
        String tErr = "Błąd importu pliku: " + e.Message;
        _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, _DanePlik, "", "", tErr);
        throw new Exception(tErr);
      }

      // Goes through the Dane setter, so _Dane holds the imported object even if the type checks
      // below throw.
      this.Dane = _Kontroler.DaneObiekt;
      // analiza typu 
      YapDataTypes tTyp = _Kontroler.DaneObiekt.Type;
      if (tTyp != YapDataTypes.Unknown)
      {
        _LogKontroler.LogAplikacjaDodaj (EventLogEntryType.Information, DateTime.Now, _DanePlik , "", "", "Typ danych: " + tTyp.ToString ());
        // Logs item counts for each format and type pair. Any pair not listed throws, but only
        // after the data has already been assigned.
        switch (_DanePlikTyp)
        {
          case  YapDataFileTypes.YapNET :
            switch (tTyp)
            {
              case YapDataTypes.PLU:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapNET_File)_Kontroler.DaneObiekt).PluList.Count.ToString() + " plu");
                break;
              case YapDataTypes.PresetKeys:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapNET_File)_Kontroler.DaneObiekt).PresetKeyList.Count.ToString () + " klawiszy");
                break;
              case YapDataTypes.Label:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapNET_File)_Kontroler.DaneObiekt).LabelList.Count.ToString () + " etykiet");
                break;
              case YapDataTypes.ConfigPrams:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano paramertry konfiguracji.");
                break;
              case YapDataTypes.Traceability:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano " + ((IYapNET_File)_Kontroler.DaneObiekt).TraceabilityList.Count.ToString () + " pozycji o pochodzeniu.");
                break;
              case YapDataTypes.PlayList:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapNET_File)_Kontroler.DaneObiekt).PlayList.Count.ToString() + " pozycji dla play listy");
                break;
              case YapDataTypes.PLUTexts:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapNET_File)_Kontroler.DaneObiekt).PluTextsList.Count.ToString() + " pozycji dla tekstów");
                break;
              case YapDataTypes.AiCode :
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapNET_File)_Kontroler.DaneObiekt).AiCodeList .Count.ToString() + " pozycji dla tekstów");
                break;
              case YapDataTypes.BarcodeFormat :
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapNET_File)_Kontroler.DaneObiekt).BarCodeList.Count.ToString() + " pozycji dla tekstów");
                break;
              case YapDataTypes.Clear:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Kasowanie danych: " + ((IYapNET_File)_Kontroler.DaneObiekt).ClearDataType .ToString() + " ");
                break;
              case YapDataTypes.FlexiBarcode :
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapNET_File)_Kontroler.DaneObiekt).FlexiBarcodeList.Count.ToString () + " ");
                break;

              case YapDataTypes.MultiBarcode:
                // MultiBarcode reports the size of FlexiBarcodeList, the same list used by the
                // FlexiBarcode case.
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano HARDCODE SYVADEX: " + ((IYapNET_File)_Kontroler.DaneObiekt).FlexiBarcodeList.Count.ToString() + " ");
                break;

              case YapDataTypes.Advertisement:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapNET_File)_Kontroler.DaneObiekt).AdvertisementList.Count.ToString () + " ");
                break;
              default:
                throw new Exception("Nieznanty typ danych: " + tTyp.ToString());
            }
            break;
          // From here on, the log entries and any later Export use the path reported by the
          // controller, not the path that was passed in.
          case YapDataFileTypes.SM_ETH :
            //Zmienna pomocnicza
            this._DanePlik = this._Kontroler.DanePlik;
            // Analiza obiektu
            switch (tTyp)
            {
              case YapDataTypes.PLU:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapSmEth_File)_Kontroler.DaneObiekt).PluList.Count.ToString() + " plu");
                break;
              case YapDataTypes.PlayList:
                // SM_ETH play lists come in three kinds: full screen, context screen and per-PLU
                // lists. The log shows the count of each, e.g. (FullScreen:2, ContextScreen:0,
                // PLU:5).
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowane playlisty (FullScreen:" + ((IYapSmEth_File)_Kontroler.DaneObiekt).PlayList.FullScreenPlayList.Count.ToString() + ", ContextScreen:" + ((IYapSmEth_File)_Kontroler.DaneObiekt).PlayList.ContextScreenPlayList.Count.ToString() + ", PLU:" + ((IYapSmEth_File)_Kontroler.DaneObiekt).PlayList.PluPlayListList.Count.ToString() + ").");
                break;
              case YapDataTypes.FlexiBarcode:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapSmEth_File)_Kontroler.DaneObiekt).FlexiBarcodeList.Count.ToString() + " definicji flexibarcodów");
                break;
              default:
                throw new Exception("Nieznanty typ danych: " + tTyp.ToString());
            }
            break;
          // PelroRo accepts only PLU, FlexiBarcode and MultiBarcode data. Both barcode cases count
          // FlexiBarcodeList.
          case YapDataFileTypes.PelroRo_V1:
            this._DanePlik = this._Kontroler.DanePlik;
            switch (tTyp)
            {
              case YapDataTypes.PLU:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapPelroRo_File)_Kontroler.DaneObiekt).PLUList.Count.ToString() + " plu");
                break;
              case YapDataTypes.FlexiBarcode:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapPelroRo_File)_Kontroler.DaneObiekt).FlexiBarcodeList.Count.ToString() + " definicji flexibarcode");
                break;
              case YapDataTypes.MultiBarcode:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano HARDCODE MULTIBARCODE: " + ((IYapPelroRo_File)_Kontroler.DaneObiekt).FlexiBarcodeList.Count.ToString() + " definicji flexibarcode");
                break;
              default:
                throw new Exception("Nieznanty typ danych: " + tTyp.ToString());
            }
            break;
          // Both DigiScales versions share one block and read DigiScalesPluList. The InScales
          // format below reads InScalesPluList instead.
          case YapDataFileTypes.Brarito_DigiScales_V1:
          case YapDataFileTypes.Brarito_DigiScales_V2 :

            //Zmienna pomocnicza
            this._DanePlik = this._Kontroler.DanePlik;
            switch (tTyp)
            {
              case YapDataTypes.PLU:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapLanvovo_File)_Kontroler.DaneObiekt).DigiScalesPluList.Count.ToString() + " plu");
                break;
              case YapDataTypes.PresetKeys:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapLanvovo_File)_Kontroler.DaneObiekt).PresetKeyList.Count.ToString() + " klawiszy");
                break;
              case YapDataTypes.Label:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapLanvovo_File)_Kontroler.DaneObiekt).LabelList.Count.ToString() + " etykiet");
                break;
              case YapDataTypes.ConfigPrams:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Odczytano parametry konfiguracyjne.");
                break;
              case YapDataTypes.Clear:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Kasowanie danych: " + ((IYapLanvovo_File)_Kontroler.DaneObiekt).ClearDataType.ToString() + " ");
                break;
              default:
                throw new Exception("Nieznanaty typ danych: " + tTyp.ToString());
            }
            break;
          // This format additionally accepts PlayList data, which it logs the same way as SM_ETH.
          case YapDataFileTypes.Brarito_InScalesInSklad_V1:
            //Zmienna pomocnicza
            this._DanePlik = this._Kontroler.DanePlik;
            switch (tTyp)
            {
              case YapDataTypes.PLU:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapLanvovo_File)_Kontroler.DaneObiekt).InScalesPluList.Count.ToString() + " plu");
                break;
              case YapDataTypes.PresetKeys:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapLanvovo_File)_Kontroler.DaneObiekt).PresetKeyList.Count.ToString() + " klawiszy");
                break;
              case YapDataTypes.Label:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowano: " + ((IYapLanvovo_File)_Kontroler.DaneObiekt).LabelList.Count.ToString() + " etykiet");
                break;
              case YapDataTypes.ConfigPrams:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Odczytano parametry konfiguracyjne.");
                break;
              case YapDataTypes.PlayList:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Zaimportowane playlisty (FullScreen:" + ((IYapLanvovo_File)_Kontroler.DaneObiekt).PlayList.FullScreenPlayList.Count.ToString() + ", ContextScreen:" + ((IYapLanvovo_File)_Kontroler.DaneObiekt).PlayList.ContextScreenPlayList.Count.ToString() + ", PLU:" + ((IYapLanvovo_File)_Kontroler.DaneObiekt).PlayList.PluPlayListList.Count.ToString() + ").");
                break;
              case YapDataTypes.Clear:
                _LogKontroler.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, _DanePlik, "", "", "Kasowanie danych: " + ((IYapLanvovo_File)_Kontroler.DaneObiekt).ClearDataType.ToString() + " ");
                break;
              default:
                throw new Exception("Nieznanaty typ danych: " + tTyp.ToString());
            }
            break;
          default:
            // Reached when the file format has no logging branch here, after the controller has
            // already imported.
            throw new Exception("Nieznanty typ danych: " + _DanePlikTyp.ToString());
        }
      }
      // przypisanie wygenerowanego obiektu
      _Dane = _Kontroler.DaneObiekt;
    }
    /// <summary>
    /// Generuje raport LOG Statusów.
    /// </summary>
    public void LogStatusGeneruj(List<IYapLogStatus> Dane)
    { 
      // Uses _Kontroler without generating it. An earlier call such as Import, Export,
      // DataControler or DeviceOnLineCheck must have created it.
      this._Kontroler.RaportGeneruj(Dane );
    }
    /// <summary>
    /// Odczyt parametruw komunikacji i typu danych.
    /// </summary>
    /// <param name="Parametry">Lista parametrów operacji.</param>
    /// <param name="Urzadzenia">Lista urządzeń wykorzystywana podczas operacji.</param>
    /// <returns>Typ danych.</returns>
    public YapDataTypes ParametryOdczytaj(out List<String> Parametry,out List<Object> Urzadzenia)
    {
      // tymczasowa lista parametrów wewnętrznych
      List<String> tParItern = new List<string>();
      // tymczasowa lista urządzeń
      List<Object> tUrzItern = new List<Object>();
      // typ danych
      YapDataTypes tRet = YapDataTypes.Unknown;
      // Every failure in the body is rethrown as "Błąd odczytu pliku" with the full exception
      // text, not just its message, and the original exception attached as inner.
      try
      {
        // sprawdzenie czy jest wskazany plik do odczytu
        if (this._DanePlik == String.Empty )
        {
          // Only an empty string is rejected here. A null path falls through to File.Exists, which
          // returns false, and so gives the missing REQ file message.
          throw new Exception ("Brak nazwy dla pliku wejściowego.");                 
        }
        // sprawdzenie czy istnieje plik odczytu
        if (!System.IO.File.Exists(this._DanePlik))
        {
          throw new Exception("Brak pliku REQ dla polecenia odczytu.");                   
        } 
        // odczyt pliku
        XmlDocument tPlik = new XmlDocument();
        // załadowanie pliku
        tPlik.Load(_DanePlik);
        // odczyt node File
        XmlNode tNodeFile = tPlik.SelectSingleNode("File");
        // odczyt nodu typu danych
        string tNodeFileTyp = tNodeFile.SelectSingleNode("Type").InnerText;
        // sprawdzenie typu danych
        try
        {
          // Expects a root node File with children Type, Data/Params/Item and Devices/Device. The
          // parse is case-sensitive, so "plu" does not match PLU.
          YapDataTypes tDaneTmp = (YapDataTypes)Enum.Parse(typeof(YapDataTypes), tNodeFileTyp);
          // Accepts only seven request types. Any other valid enum value throws in the default
          // branch.
          switch (tDaneTmp )
          {
              
            case YapDataTypes.RTReceipt :
              tRet = YapDataTypes.RTReceipt;
              break;
            case YapDataTypes.PLU:
              tRet = YapDataTypes.PLU;
              break;
            case YapDataTypes.PLUTexts:
              tRet = YapDataTypes.PLUTexts;
              break;
            case YapDataTypes.PresetKeys:
              tRet = YapDataTypes.PresetKeys;
              break;
            case YapDataTypes.Label:
              tRet = YapDataTypes.Label;
              break;
            case YapDataTypes.Image: 
              tRet = YapDataTypes.Image;
              break;
            case YapDataTypes.RTPlayList :
              tRet = YapDataTypes.RTPlayList;
              break;
            default:
              throw new Exception(tDaneTmp.ToString());
          }
        }
        catch 
        {
          // Catches both a failed parse and the default-branch throw, and reports the raw Type
          // text in either case.
          throw new Exception ("Nieznany polecenie do odczytuj danych: " + tNodeFileTyp);
        }              
        // odczyt nodu paramertów operacji
        foreach (XmlNode TTmpNode in tNodeFile.SelectSingleNode("Data").SelectSingleNode("Params").SelectNodes("Item"))
        {
          // Parameters are kept in document order as raw inner text, with no trimming or
          // conversion.
          tParItern.Add(TTmpNode.InnerText);               
        }
        // parametry urządzeń
        XmlNode tTmpItem = null;
        Object tTmpObiekt;
        try
        {
          // The device type depends on the file format, not on the request. SM_ETH and PelroRo
          // requests with devices throw here. A request with zero Device nodes succeeds for any
          // format.
          foreach (Object tTmpUrzObiekt in tNodeFile.SelectSingleNode("Devices").SelectNodes("Device"))
          {
            // Kept outside the loop so that the error message below can include the device node
            // that failed.
            tTmpItem = (XmlNode)tTmpUrzObiekt;
            switch (this._DanePlikTyp)
            {
              case YapDataFileTypes.YapNET :
                // A YapNET device takes seven text fields. If any child node is missing, the
                // lookup fails and the error is wrapped as a device list error.
                tTmpObiekt = new YapNETDevice();
                ((IYapNETDevice)tTmpObiekt).IP = tTmpItem.SelectSingleNode("Ip").InnerText;
                ((IYapNETDevice)tTmpObiekt).Model = tTmpItem.SelectSingleNode("Model").InnerText;
                ((IYapNETDevice)tTmpObiekt).Interface = tTmpItem.SelectSingleNode("Interface").InnerText;
                ((IYapNETDevice)tTmpObiekt).Firmware = tTmpItem.SelectSingleNode("Firmware").InnerText;
                ((IYapNETDevice)tTmpObiekt).Name = tTmpItem.SelectSingleNode("Name").InnerText;
                ((IYapNETDevice)tTmpObiekt).Manufacturer = tTmpItem.SelectSingleNode("Manufacturer").InnerText;
                ((IYapNETDevice)tTmpObiekt).GUID = tTmpItem.SelectSingleNode("GUID").InnerText;
                // Devices are added in document order, so index 0 is the first Device node.
                tUrzItern.Add(tTmpObiekt);
                break;
              case YapDataFileTypes.Brarito_DigiScales_V1:
              case YapDataFileTypes.Brarito_DigiScales_V2:
              case YapDataFileTypes.Brarito_InScalesInSklad_V1:
                // All three Brarito formats build the same device type. Ip is stored in Adres and
                // Name in Nazwa.
                tTmpObiekt = new YapLanvovo_Device();
                ((IYapLanvovo_Device)tTmpObiekt).Adres = tTmpItem.SelectSingleNode("Ip").InnerText;
                ((IYapLanvovo_Device)tTmpObiekt).Model = tTmpItem.SelectSingleNode("Model").InnerText;
                ((IYapLanvovo_Device)tTmpObiekt).Interface = (YapDeviceInterfaceType)Enum.Parse(typeof (YapDeviceInterfaceType), tTmpItem.SelectSingleNode("Interface").InnerText, true);
                ((IYapLanvovo_Device)tTmpObiekt).Firmware = tTmpItem.SelectSingleNode("Firmware").InnerText;
                ((IYapLanvovo_Device)tTmpObiekt).Nazwa = tTmpItem.SelectSingleNode("Name").InnerText;
                // Interface was parsed into YapDeviceInterfaceType ignoring case, so "lan" and
                // "LAN" both match, while an unknown name throws.
                tUrzItern.Add(tTmpObiekt);
                break;
              default:
                throw new Exception ("interfejs nie jest obługiwany.");
            }
          }
        }
        catch (Exception e)
        {
          // tTmpItem is null if the Devices node itself is missing; the message then has no
          // device text.
          throw new Exception("Błąd generowania listy urządzeń: " + e.Message + Environment.NewLine + (tTmpItem != null ? tTmpItem.InnerText : ""),e);
        }
      }
      catch (Exception e)
      {
        // Also wraps the device list and request type exceptions thrown above, so those messages
        // end up nested inside this one.
        throw new Exception("Błąd odczytu pliku: " + e, e);
      }
      // The out lists are assigned only on success. Every failure path throws before reaching
      // here.
      Parametry = tParItern;
      Urzadzenia = tUrzItern;
      return tRet;
    }
    #region Private
    /// <summary>
    /// Generazuje Kontroler danych.
    /// </summary>
    private void GenerujKontroler()
    {
      // Gnerecja obiektu Kontrolera danych jeżeli nie jest wygenerowany
      if (_Kontroler == null)
      {
        // Gnerowanie obiktu danych     
        if (this._DanePlikTyp == YapDataFileTypes.Unknown)
        {
          // The name from the arguments must match an enum member exactly, with case. An empty or
          // unknown name makes Enum.Parse throw, and no controller is created.
          this._DanePlikTyp = (YapDataFileTypes)Enum.Parse(typeof(YapDataFileTypes), _YapArgs.DaneTyp);
        }
        switch (this._DanePlikTyp)
        {
          // Leaves _Kontroler null. Callers that dereference it right after, such as Import or the
          // Dane getter, then fail.
          case YapDataFileTypes.Unknown:
            break;
          case YapDataFileTypes.YapNET :
            // The YapNET controller is the only one built without the run arguments.
            _Kontroler = new YapNETController();
            break;
          case YapDataFileTypes.SM_ETH:
            _Kontroler = new YapSMEthController(_YapArgs);
            break;
          case YapDataFileTypes.Brarito_DigiScales_V1:
          case YapDataFileTypes.Brarito_InScalesInSklad_V1:
          case YapDataFileTypes.Brarito_DigiScales_V2:
            _Kontroler = new YapLanvovoControler(_YapArgs);
            break;
          case YapDataFileTypes.PelroRo_V1:
            _Kontroler = new YapPelroRoControler(this._YapArgs);
            break;
          default:
            throw new Exception("Nieznany format danych: " + _DanePlikTyp.ToString());
        }
      }
    }
    /// <summary>
    /// Generacja nazwy pliku docelowego.
    /// </summary>
    /// <param name="Sciezka">Ścieżka pliku </param>
    /// <returns>Nazwa pliku do generacji.</returns>
    private String NazwaPlikuOutGeneruj(String Sciezka)
    {
      String tPlikOut = "";
      // Builds the prefix from the input's directory, "OUT_" and the file name without extension.
      // For example, C:\data\plu.xml gives C:\data\OUT_plu_ before the timestamp.
      tPlikOut += System.IO.Path.GetDirectoryName(Sciezka) + @"\OUT_" + System.IO.Path.GetFileNameWithoutExtension(Sciezka) + "_";
      tPlikOut += DateTime.Now.Year.ToString();
      tPlikOut += "_";
      // Month, day, hour, minute and second are padded to two digits. For example, 9:05:07 becomes
      // 09_05_07.
      if (DateTime.Now.Month < 10)
      {
        tPlikOut += "0";
      }
      tPlikOut += DateTime.Now.Month.ToString();
      tPlikOut += "_";
      if (DateTime.Now.Day < 10)
      {
        tPlikOut += "0";
      }
      tPlikOut += DateTime.Now.Day.ToString();
      tPlikOut += "_";
      if (DateTime.Now.Hour < 10)
      {
        tPlikOut += "0";
      }
      tPlikOut += DateTime.Now.Hour.ToString();
      tPlikOut += "_";
      if (DateTime.Now.Minute < 10)
      {
        tPlikOut += "0";
      }
      tPlikOut += DateTime.Now.Minute.ToString();
      tPlikOut += "_";
      if (DateTime.Now.Second < 10)
      {
        tPlikOut += "0";
      }
      tPlikOut += DateTime.Now.Second.ToString();
      tPlikOut += "_";
      // Milliseconds are padded only to two digits, so the width varies: 7 gives 07, 42 gives 42
      // and 123 gives 123.
      if (DateTime.Now.Millisecond < 10)
      {
        tPlikOut += "0";
      }
      tPlikOut += DateTime.Now.Millisecond.ToString();
      // The input extension is appended last, so plu.xml produces an OUT_ name ending in .xml.
      tPlikOut += System.IO.Path.GetExtension(Sciezka);
      return tPlikOut;
    }
    #endregion
    /// <summary>
    /// Pobiera identyfikator urządzenia
    /// </summary>
    /// <param name="ID">Identyfikator</param>
    /// <param name="Opis">Nazwa urządzenia.</param>
    private void UrzadzenieOdczytaj ( out String ID, out String Opis)
    {
      // Both out values start empty; every branch either assigns them or throws.
      ID = "";
      Opis = "";
      switch (_DanePlikTyp)
      {
        case  YapDataFileTypes.YapNET :
          // Reads the first device in the list, so the data object needs at least one device of
          // the format's own device type.
          ID = ((IYapNET_File)this._Dane).DeviceList[0].IP.ToString();
          Opis = ((IYapNET_File)this._Dane).DeviceList[0].Name.ToString();
          break;
        case YapDataFileTypes.SM_ETH :
          ID = ((IYapSmEth_File)this._Dane).DeviceList[0].Adres.ToString();
          Opis = ((IYapSmEth_File)this._Dane).DeviceList[0].Nazwa.ToString();
          break;
        case YapDataFileTypes.Brarito_DigiScales_V1:
        case YapDataFileTypes.Brarito_DigiScales_V2:
        case YapDataFileTypes.Brarito_InScalesInSklad_V1:
          ID = ((IYapLanvovo_File)this._Dane).DeviceList[0].Adres.ToString();
          Opis = ((IYapLanvovo_File)this._Dane).DeviceList[0].Nazwa.ToString();
          break;
        default:
          // PelroRo_V1 and Unknown have no branch here, which makes Export fail for them.
          throw new Exception("Nieznany typ pliku do ekportu danych: " + _DanePlikTyp.ToString());
      }
      return;
    }
    /// <summary>
    /// Sprawdza stan podłączenia i odpowiedzi wszystkich wybranych w Kontrolerze urządzeń.
    /// </summary>
    public void DeviceOnLineCheck()
    {
      // Gnerecja obiektu Kontrolera danych jeżeli nie jest wygenerowany
      GenerujKontroler();
      try
      {
        // Asks the format controller to check every device it holds. The controller is generated
        // just before, so this works even as the first call.
        this._Kontroler.DeviceOnLineCheck();
      }
      catch (Exception e)
      {
        // Only the inner message is kept; the original exception and its stack trace are dropped.
        throw new Exception("Bład ostawdzenia status urządzeń: " + e.Message);
      }
    }
  }
  #endregion
}
