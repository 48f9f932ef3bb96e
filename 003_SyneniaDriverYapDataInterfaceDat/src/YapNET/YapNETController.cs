/*
 * Converts one data set between its in-memory data object and an XML file, in both directions, and
 * also writes transfer logs and checks whether devices answer pings. Export starts in Ekportuj,
 * which calls XMLEksport to build a File root with Type, GUID, CheckSum, a Devices section and one
 * type-specific section, then saves it to DanePlik; some section builders also save image files
 * next to it. Import starts in Importuj, which calls XMLImportuj to load DanePlik into a new data
 * object, reading Type and Devices first and then passing the Data section to one parser per type.
 * The path, the data object and the current XmlDocument are fields shared by every helper, so
 * DanePlik, and for export the data object, must be set before either entry point is called.
 * Import finds children by element name with case-sensitive XPath, so the order of elements inside
 * an item does not matter to it, but their exact names do.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.YapLog;
using Synenia.YapTools;
using Synenia.YapTools.NET;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// Holds one file path, one data object and one XmlDocument per instance. Every export or
    /// import replaces the document, and import also replaces the data object, so all helpers of
    /// one transfer work on the same three fields.
    /// </summary>
    class YapNETController : IYapDataObjectKontroler
    {
        /// <summary>
        /// Data object read by export and filled by import. The export methods use this field
        /// directly rather than the DaneObiekt property, so before Ekportuj runs it must have been
        /// assigned, or created by reading the property.
        /// </summary>
        private YapNET_File _DaneObiekt;
        /// <summary>
        /// Path of the XML file to write or read. Empty means no path has been set, and both
        /// Ekportuj and Importuj reject it. Image files written during export go into the directory
        /// taken from this path.
        /// </summary>
        private string _DanePlik;
        /// <summary>
        /// Document being built during export or loaded during import. Each section method creates
        /// its nodes from this document, because an XmlDocument accepts only nodes it created
        /// itself. These methods therefore work only after XMLEksport or XMLImportuj has assigned a
        /// new instance.
        /// </summary>
        private XmlDocument _XMLKontroler;
        /// <summary>
        /// Writes application log entries for RaportGeneruj and DeviceOnLineCheck. The constructor
        /// creates a second instance and replaces this one.
        /// </summary>
        private YapLogController _YapLogController = new YapLogController();
        public YapNETController()
        {
            // Starts the path as empty, so the empty-name checks in Ekportuj and Importuj reject a
            // controller whose path was never set.
            _DanePlik = string.Empty;
            this._YapLogController = new YapLogController();
        }

        /// <summary>
        /// Reading the property creates an empty YapNET_File on first use, so a caller can fill it
        /// in place before export. Reading it after Importuj returns the object that import built.
        /// </summary>
        public IYapDataObjectFile DaneObiekt
        {
            get
            {
                if (_DaneObiekt == null)
                {
                    _DaneObiekt = new YapNET_File();
                }

                return _DaneObiekt;
            }
            // The cast throws InvalidCastException for any other implementation of
            // IYapDataObjectFile. A null value passes the cast and clears the field, and the next
            // read of the property then creates a new empty object.
            set { _DaneObiekt = (YapNET_File)value; }
        }

        /// <summary>
        /// No check is made here. An empty path is rejected later by Ekportuj or Importuj, and
        /// whether the file exists is checked there as well.
        /// </summary>
        public string DanePlik
        {
            get { return _DanePlik; }
            set { _DanePlik = value; }
        }

		/// <summary>
		/// Eksport danych z Obiektu do pliku
		/// </summary>
		public void Ekportuj()
		{
			// Only an exactly empty string counts as missing, so a name made of spaces goes on to
			// the existence check. Both checks run before any node or image file is created, so a
			// rejected call leaves the disk untouched.
			if (_DanePlik == string.Empty)
            {
                throw new Exception("Brak nazwy dla pliku wyjściowego.");
            }

            // Export does not overwrite. An existing file with this name makes the call fail, so a
            // caller repeating an export to the same path must remove the old XML file first.
            // Image files saved beside it are not checked here.
            if (File.Exists(_DanePlik))
            {
                throw new Exception("Plik z danymi wyjściowymi istnieje.");
            }

            XMLEksport();
        }

        /// <summary>
        /// Import danych zPliku do Obiektu
        /// </summary>
        public void Importuj()
        {
            // Import requires a non-empty path to an existing file. All parsing, including format
            // errors, is left to XMLImportuj, and its exceptions reach the caller unchanged.
            if (_DanePlik == string.Empty)
            {
                throw new Exception("Brak nazwy dla pliku wejściowego.");
            }

            if (!File.Exists(_DanePlik))
            {
                throw new Exception("Brak pliku z danymi wejściowymi.");
            }

            XMLImportuj();
        }

        /// <summary>
        /// Builds the sibling ".tmp" name by keeping the directory and the base name and swapping
        /// the extension. For example, "C:\x\plu.xml" becomes "C:\x\plu.tmp". A bare file name with
        /// no directory stays in the working folder, such as "plu.tmp".
        /// </summary>
        private string GenerujPlikNazwaTmp()
        {
            // For a bare name such as "plu.xml", GetDirectoryName returns an empty string and
            // Path.Combine then returns just "plu". This is how a bare name ends up in the working
            // folder.
            string FilePath = Path.GetDirectoryName(_DanePlik);
            string FileExt = Path.GetExtension(_DanePlik);
            string FileName = Path.GetFileNameWithoutExtension(_DanePlik);

            string plik = String.Empty;
            plik += Path.Combine(FilePath, FileName);
            // The last extension is replaced, not appended. GetFileNameWithoutExtension removes
            // only the final extension, so "data.backup.xml" becomes "data.backup.tmp".
            plik += ".tmp";

            return plik;
        }

        #region EKSPORT

        /// <summary>
        /// Builds the whole document in memory before saving it. The root gets Type, GUID, CheckSum
        /// and Devices in that order, then one section chosen by the data object's type. The file
        /// is written only at the end.
        /// </summary>
        private void XMLEksport()
        {
            // A new document for each export, so nodes from an earlier export or import are not
            // carried into this one.
            _XMLKontroler = new XmlDocument();

            // Writes an XML declaration naming UTF-8. XmlDocument.Save to a path uses the encoding
            // from this declaration, so the bytes on disk match it.
            var xmlnode = _XMLKontroler.CreateXmlDeclaration("1.0", "UTF-8", null);
            _XMLKontroler.AppendChild(xmlnode);

            // Root element name that import looks up with SelectSingleNode("File"). If it is
            // renamed here, import gets a null node and fails.
            var nCurrentNode = _XMLKontroler.CreateElement("File");
            _XMLKontroler.AppendChild(nCurrentNode);

            var sNodeTypPliku = _XMLKontroler.CreateElement("Type");
            // The type is written as its enum name, for example "PLU", and import turns it back
            // with Enum.Parse. Renaming an enum member therefore stops files written before the
            // rename from being read.
            sNodeTypPliku.AppendChild(_XMLKontroler.CreateTextNode(_DaneObiekt.Type.ToString()));
            nCurrentNode.AppendChild(sNodeTypPliku);

            var sNodeFileGUID = _XMLKontroler.CreateElement("GUID");
            // A new GUID on every export, written as 32 hex digits with the hyphens removed.
            // Import does not read it and sets the object's GUID to an empty string.
            sNodeFileGUID.AppendChild(_XMLKontroler.CreateTextNode(Convert.ToString(Guid.NewGuid()).Replace("-", string.Empty)));
            nCurrentNode.AppendChild(sNodeFileGUID);

            var sNodeCheckSum = _XMLKontroler.CreateElement("CheckSum");
            // Written as an empty element. Import reads its text back into the object's CheckSum,
            // which is therefore an empty string for files produced here.
            sNodeCheckSum.AppendChild(_XMLKontroler.CreateTextNode(""));
            nCurrentNode.AppendChild(sNodeCheckSum);

            // Devices is written for every type, and import reads it before the type-specific
            // section for every type. A file with no devices still carries an empty Devices
            // element.
            var nSectionDevice = XMlEksportujSekcjeDevice();
            nCurrentNode.AppendChild(nSectionDevice);

            // Seven types can be exported. ConfigPrams, Traceability, PlayList, AiCode,
            // BarcodeFormat, Clear, FlexiBarcode and Advertisement are read by import but reach
            // the default branch here. RTReceipt, RTPlayList and Image are written here but fall
            // to import's default branch.
            switch (this._DaneObiekt.Type)
            {
                case YapDataTypes.PLU:
                    var nSectionPLU = XMlEksportujSekcjePLU();
                    nCurrentNode.AppendChild(nSectionPLU);
                    break;
                case YapDataTypes.PLUTexts:
                    var nSectionPLUText = XMlEksportujSekcjePLUTexts();
                    nCurrentNode.AppendChild(nSectionPLUText);

                    break;
                case YapDataTypes.RTReceipt:
                    var nSectionRTReceipt = XMlEksportujSekcjeRTReceipt();
                    nCurrentNode.AppendChild(nSectionRTReceipt);
                    break;

                case YapDataTypes.RTPlayList:
                    var nSectionRTPlayList = XMlEksportujSekcjeRTPlayList();
                    nCurrentNode.AppendChild(nSectionRTPlayList);
                    break;
                case YapDataTypes.PresetKeys:
                    var nSectionPresetKeys = XMlEksportujSekcjePresetKeys();
                    nCurrentNode.AppendChild(nSectionPresetKeys);
                    break;
                case YapDataTypes.Label:
                    var nSectionLabel = XMlEksportujSekcjeLabel();
                    nCurrentNode.AppendChild(nSectionLabel);
                    break;
                case YapDataTypes.Image:
                    var nSectionImage = XMlEksportujSekcjeImage();
                    nCurrentNode.AppendChild(nSectionImage);
                    break;
                default:
                    // Throwing here leaves no XML file, because Save has not run yet. The Devices
                    // section built so far exists only in memory.
                    throw new Exception("Brak obsługi eksportu danych dla danego typu: " + _DaneObiekt.Type.ToString());
            }

            // Saves to the path checked in Ekportuj. An exception in any section builder stops
            // before this line, but image files that builder already saved stay on disk.
            _XMLKontroler.Save(_DanePlik);
        }

        /// <summary>
        /// Writes the play log report as a Report element with one Item per log entry. ReportData
        /// must be a YapNETRTPlayListLogFile, otherwise the method throws before writing any item.
        /// Import has no case for this type, so this output is one-way.
        /// </summary>
        private XmlNode XMlEksportujSekcjeRTPlayList()
        {
            var returnNode = _XMLKontroler.CreateElement("Report");

            if (!(this._DaneObiekt.ReportData is YapNETRTPlayListLogFile))
            {
                throw new Exception("Błąd danych do eksportu pliku: YapNETRTPlayListLogFile ");
            }
            // Dane
            foreach (YapNetRTPlayListItemLogFileItem item in ((YapNETRTPlayListLogFile)this._DaneObiekt.ReportData).Items)
            {
                var nItems = _XMLKontroler.CreateElement("Item");
                returnNode.AppendChild(nItems);

                var nItem = _XMLKontroler.CreateElement("Count");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.Count.ToString()));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("Duration");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.Duration.ToString()));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("FileName");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.FileName));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("LogDateTime");
                // The log time uses a fixed pattern: four-digit year, month, day, then hours on a
                // 24-hour clock, minutes and seconds. The other values in this item use plain
                // ToString with the current culture.
                nItem.AppendChild(_XMLKontroler.CreateTextNode(String.Format("{0:yyyy-MM-dd HH:mm:ss}", item.LogDateTime)));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("LogNumber");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.LogNumber.ToString()));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("Result");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.Result.ToString()));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("ScaleNumber");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.ScaleNumber.ToString()));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("Screen");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.Screen.ToString()));
                nItems.AppendChild(nItem);
            }

            return returnNode;
        }

        /// <summary>
        /// Writes each entry of ImageList as an Image element holding its number and the path of a
        /// PNG file saved next to the XML file. The image files are saved while the document is
        /// still in memory, before Save runs in XMLEksport.
        /// </summary>
        private XmlNode XMlEksportujSekcjeImage()
        {
            var nDanePowrot = _XMLKontroler.CreateElement("Data");

            List<IYapNETImageItem> pDane = this._DaneObiekt.ImageList;

            var pElOption = _XMLKontroler.CreateElement("Image");
            var nValue = _XMLKontroler.CreateElement("ImageNumber");

            string FilePathCatalog = Path.GetDirectoryName(this._DanePlik);
            string ImageFile = "";

            foreach (var pEl in pDane)
            {
                pElOption = this._XMLKontroler.CreateElement("Image");

                nValue = this._XMLKontroler.CreateElement("ImageNumber");
                pElOption.AppendChild(nValue);
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.Numer.ToString()));

                // The file name is the image number plus ".png" in the XML file's directory, so
                // "C:\x\out.xml" and number 5 give "C:\x\5.png". For a bare XML file name the
                // directory is empty and the result is just "5.png", relative to the working
                // folder.
                ImageFile = Path.Combine(FilePathCatalog, pEl.Numer.ToString() + ".png");
                pEl.Obraz.Save(ImageFile);

                nValue = this._XMLKontroler.CreateElement("Image");
                pElOption.AppendChild(nValue);
                // The XML holds only the path written above, not the image bytes, so the PNG files
                // have to be kept together with the XML file.
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(ImageFile));

                nDanePowrot.AppendChild(pElOption);
            }

            return nDanePowrot;
        }

        /// <summary>
        /// Writes label layouts. Decimal sizes and coordinates are converted to use '.' whatever
        /// the current culture is. Import reads the item ones back with the invariant culture,
        /// after replacing ',' with '.'.
        /// </summary>
        private XmlNode XMlEksportujSekcjeLabel()
        {
            // Each layout becomes a Label element with LabelNumber, Width, Height and an Items
            // list of fields. Each field carries its position, frame, flags, fonts and text lines.
            var nDanePowrot = _XMLKontroler.CreateElement("Data");

            List<IYapNETLabel> pDane = this._DaneObiekt.LabelList;

            var pElLebel = _XMLKontroler.CreateElement("Label");
            var nValue = _XMLKontroler.CreateElement("LabelNumber");

            foreach (var pEl in pDane)
            {
                pElLebel = this._XMLKontroler.CreateElement("Label");

                nValue = this._XMLKontroler.CreateElement("LabelNumber");
                pElLebel.AppendChild(nValue);
                // LabelNumber is text and is written as is. Import reads it back as a string
                // without parsing.
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.LabelNumber));

                nValue = this._XMLKontroler.CreateElement("Width");
                pElLebel.AppendChild(nValue);
                // Width and Height are text. A ',' in them is written as '.', so "50,5" becomes
                // "50.5".
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.Width.Replace(',','.')));

                nValue = this._XMLKontroler.CreateElement("Height");
                pElLebel.AppendChild(nValue);
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.Height.Replace(',', '.')));

                // Field definitions sit under an Items element, and import reaches them through
                // Items/Item, so this nesting must stay.
                var pItems = _XMLKontroler.CreateElement("Items");
                pElLebel.AppendChild(pItems);

                foreach (IYapNETLabelItem pEle in pEl.ItemsList)
                {

                    var pElOption = _XMLKontroler.CreateElement("Item");
                    pItems.AppendChild(pElOption);

                    nValue = _XMLKontroler.CreateElement("FieldName");
                    pElOption.AppendChild(nValue);
                    nValue.AppendChild(_XMLKontroler.CreateTextNode(pEle.FieldName));

                    nValue = _XMLKontroler.CreateElement("X");
                    pElOption.AppendChild(nValue);
                    nValue.AppendChild(_XMLKontroler.CreateTextNode(pEle.X.ToString().Replace(',', '.')));

                    nValue = _XMLKontroler.CreateElement("Y");
                    pElOption.AppendChild(nValue);
                    nValue.AppendChild(_XMLKontroler.CreateTextNode(pEle.Y.ToString().Replace(',', '.')));

                    // The item's Width and Height elements come from FrameWidth and FrameHeight.
                    // Import maps the same element names back to those properties, while the
                    // label-level Width and Height hold the label's own size.
                    nValue = _XMLKontroler.CreateElement("Width");
                    pElOption.AppendChild(nValue);
                    nValue.AppendChild(_XMLKontroler.CreateTextNode(pEle.FrameWidth.ToString().Replace(',', '.')));

                    nValue = _XMLKontroler.CreateElement("Height");
                    pElOption.AppendChild(nValue);
                    nValue.AppendChild(_XMLKontroler.CreateTextNode(pEle.FrameHeight.ToString().Replace(',', '.')));

                    nValue = _XMLKontroler.CreateElement("Status");
                    pElOption.AppendChild(nValue);
                    nValue.AppendChild(_XMLKontroler.CreateTextNode(pEle.Status));

                    nValue = _XMLKontroler.CreateElement("Angle");
                    pElOption.AppendChild(nValue);
                    // Angle and FrameBorder are written with plain ToString. Import reads them
                    // with Convert.ToInt16, so their values must fit in a short, such as 90 or
                    // 270.
                    nValue.AppendChild(_XMLKontroler.CreateTextNode(pEle.Angle.ToString()));

                    nValue = _XMLKontroler.CreateElement("FrameBorder");
                    pElOption.AppendChild(nValue);
                    nValue.AppendChild(_XMLKontroler.CreateTextNode(pEle.FrameBorder.ToString()));

                    nValue = _XMLKontroler.CreateElement("CharSeparator");
                    pElOption.AppendChild(nValue);
                    nValue.AppendChild(_XMLKontroler.CreateTextNode(pEle.CharSeparator));

                    nValue = _XMLKontroler.CreateElement("WordWrap");
                    pElOption.AppendChild(nValue);
                    // Booleans are written as "True" or "False". Import's Convert.ToBoolean
                    // accepts either in any letter case.
                    nValue.AppendChild(_XMLKontroler.CreateTextNode(pEle.WordWrap.ToString()));

                    nValue = _XMLKontroler.CreateElement("PrintCharSeparatorAtLineEnd");
                    pElOption.AppendChild(nValue);
                    nValue.AppendChild(_XMLKontroler.CreateTextNode(pEle.PrintCharSeparatorAtLineEnd.ToString()));

                    nValue = _XMLKontroler.CreateElement("IgnoreLinefeed");
                    pElOption.AppendChild(nValue);
                    nValue.AppendChild(_XMLKontroler.CreateTextNode(pEle.IgnoreLinefeed.ToString()));

                    nValue = _XMLKontroler.CreateElement("ImageNumber");
                    pElOption.AppendChild(nValue);
                    nValue.AppendChild(_XMLKontroler.CreateTextNode(pEle.ImageNumber));

                    nValue = _XMLKontroler.CreateElement("Font");
                    pElOption.AppendChild(nValue);
                    nValue.AppendChild(_XMLKontroler.CreateTextNode(pEle.Font));

                    var pElItems = _XMLKontroler.CreateElement("Texts");
                    pElOption.AppendChild(pElItems);

                    // Each line under Texts carries Text and Font. Lines with empty text are not
                    // written, and import drops empty lines too, so after a round trip only the
                    // non-empty lines remain.
                    foreach (IYapDataTextAndFont pTextLine in pEle.TextList)
                    {
                        if (pTextLine.Text != "")
                        {

                            var pElItem = _XMLKontroler.CreateElement("Item");
                            pElItems.AppendChild(pElItem);

                            var nText = _XMLKontroler.CreateElement("Text");
                            var node = _XMLKontroler.CreateElement("Font");

                            pElItem.AppendChild(nText);
                            nText.AppendChild(_XMLKontroler.CreateTextNode(pTextLine.Text));
                            pElItem.AppendChild(node);
                            node.AppendChild(_XMLKontroler.CreateTextNode(pTextLine.Font));
                        }
                    }

                    nValue = _XMLKontroler.CreateElement("NumberOfDigits");
                    pElOption.AppendChild(nValue);
                    // Import reads NumberOfDigits and Alignment without a null check, so a file
                    // missing either element fails to import.
                    nValue.AppendChild(_XMLKontroler.CreateTextNode(pEle.NumberOfDigits));

                    nValue = _XMLKontroler.CreateElement("Alignment");
                    pElOption.AppendChild(nValue);
                    nValue.AppendChild(_XMLKontroler.CreateTextNode(pEle.Alignment));

					// Enum values are written by name. Import parses BarcodeSegmentType and
					// BarcodeSizesType with Enum.Parse, but only when the element is present and
					// not empty.
					var nItem = _XMLKontroler.CreateElement("BarcodeSegmentType");
					pElOption.AppendChild(nItem);
					nItem.AppendChild(_XMLKontroler.CreateTextNode(pEle.BarcodeSegmentType.ToString()));

					var BarcodeSizesType = _XMLKontroler.CreateElement("BarcodeSizesType");
					pElOption.AppendChild(BarcodeSizesType);
					BarcodeSizesType.AppendChild(_XMLKontroler.CreateTextNode(pEle.BarcodeSizesType.ToString()));

		            var CharMargin = _XMLKontroler.CreateElement("CharMargin");
					pElOption.AppendChild(CharMargin);
					CharMargin.AppendChild(_XMLKontroler.CreateTextNode(pEle.CharMargin.ToString()));

					var LineMargin = _XMLKontroler.CreateElement("LineMargin");
					pElOption.AppendChild(LineMargin);
					LineMargin.AppendChild(_XMLKontroler.CreateTextNode(pEle.LineMargin.ToString()));

					var FontPriority = _XMLKontroler.CreateElement("FontPriority");
					pElOption.AppendChild(FontPriority);
					FontPriority.AppendChild(_XMLKontroler.CreateTextNode(pEle.FontPriority.ToString()));

					var Linerless = _XMLKontroler.CreateElement("Linerless");
					pElOption.AppendChild(Linerless);
					Linerless.AppendChild(_XMLKontroler.CreateTextNode(pEle.Linerless.ToString()));

				}

                // Import reads GAP, Name, BackFeed, UseBackFeed and PrePrint on a label when they
                // are present, but this method writes none of them. After a round trip they keep
                // the values a new YapNETLabel starts with.
                nDanePowrot.AppendChild(pElLebel);
            }

            return nDanePowrot;
        }
        /// <summary>
        /// Writes one Item per preset key. Its settings are numbered, the keyboard type is written
        /// as a number, and an ImageFile element points at a PNG saved next to the XML file, or
        /// holds a message when the key has no image.
        /// </summary>
        private XmlNode XMlEksportujSekcjePresetKeys()
        {
            XmlNode nDanePowrot = _XMLKontroler.CreateElement("Data");

            List<IYapNETPresetKey> pDane = this._DaneObiekt.PresetKeyList;

            var pElOption = _XMLKontroler.CreateElement("Item");
            var nValue = _XMLKontroler.CreateElement("Number");

            string ImageFile = "";
            // Directory of the XML file, used below to build each key's image path. It is empty
            // when DanePlik is a bare file name.
            string FilePath = Path.GetDirectoryName(this._DanePlik);

            foreach (var pEl in pDane)
            {
                pElOption = _XMLKontroler.CreateElement("Item");

                nValue = _XMLKontroler.CreateElement("Number");
                pElOption.AppendChild(nValue);
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.PresetNumber.ToString()));

                nValue = _XMLKontroler.CreateElement("KeySwitch");
                pElOption.AppendChild(nValue);
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.PresetKeySwitch));

                nValue = _XMLKontroler.CreateElement("Status");
                pElOption.AppendChild(nValue);
                // The status enum is written as its numeric value through a short cast. Import
                // parses the number with Int32.Parse and casts it back, so any value that fits in
                // a short reads back unchanged.
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(((short)pEl.PresetStatus).ToString()));

                nValue = _XMLKontroler.CreateElement("CSize");
                pElOption.AppendChild(nValue);
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.PresetCSize.ToString()));

                nValue = _XMLKontroler.CreateElement("Name");
                pElOption.AppendChild(nValue);
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.PresetName));

                nValue = _XMLKontroler.CreateElement("RefererToFile");
                pElOption.AppendChild(nValue);
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.PresetRefererToFile.ToString()));

                nValue = _XMLKontroler.CreateElement("ButtonWidth");
                pElOption.AppendChild(nValue);
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.PresetButtonWidth.ToString()));

                nValue = _XMLKontroler.CreateElement("ButtonHeight");
                pElOption.AppendChild(nValue);
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.PresetButtonHeight.ToString()));

                nValue = _XMLKontroler.CreateElement("SystemFile");
                pElOption.AppendChild(nValue);
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.SystemFile));

                nValue = _XMLKontroler.CreateElement("Border");
                pElOption.AppendChild(nValue);
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.Border.ToString()));

                nValue = _XMLKontroler.CreateElement("ImageNumber");
                pElOption.AppendChild(nValue);
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.ImageNumber.ToString()));

                nValue = _XMLKontroler.CreateElement("DisplayNumber");
                pElOption.AppendChild(nValue);
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.DisplayNumber.ToString()));

                nValue = _XMLKontroler.CreateElement("PresetColor");
                pElOption.AppendChild(nValue);
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(((short)pEl.PresetColor).ToString()));

                nValue = _XMLKontroler.CreateElement("PositionX");
                pElOption.AppendChild(nValue);
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.PositionX.ToString()));

                nValue = _XMLKontroler.CreateElement("PositionY");
                pElOption.AppendChild(nValue);
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.PositionY.ToString()));

                nValue = _XMLKontroler.CreateElement("PageNumber");
                pElOption.AppendChild(nValue);
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.PageNumber.ToString()));

                nValue = _XMLKontroler.CreateElement("GroupNumber");
                pElOption.AppendChild(nValue);
                // GroupNumber is written for every key. Import reads it only for keys that are not
                // Mechanical, and only when the text is not empty.
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(pEl.GroupNumber.ToString()));


                nValue = _XMLKontroler.CreateElement("PresetType");
                pElOption.AppendChild(nValue);

                // The three known keyboard kinds all write the same numeric form. Import's
                // Enum.Parse accepts a numeric string as well as a member name, so the number
                // reads back to the same member. Any other value stops the export with an
                // exception naming it.
                switch (pEl.PresetType)
                {
                    case YapDataKeyboardTypeTypes.Additional:
                        nValue.AppendChild(this._XMLKontroler.CreateTextNode(((short)pEl.PresetType).ToString()));
                        break;
                    case YapDataKeyboardTypeTypes.Mechanical:
                        nValue.AppendChild(this._XMLKontroler.CreateTextNode(((short)pEl.PresetType).ToString()));
                        break;
                    case YapDataKeyboardTypeTypes.Normal:
                        nValue.AppendChild(this._XMLKontroler.CreateTextNode(((short)pEl.PresetType).ToString()));
                        break;
                    default:
                        throw new Exception("Nie znany typ klawiatury: " + pEl.PresetType.ToString());
                }

                // The path is built by string concatenation with a backslash. With "C:\x\keys.xml"
                // and image number 7 this gives "C:\x\7.png". With a bare file name the directory
                // is empty and the result is "\7.png".
                ImageFile = FilePath + @"\" + pEl.ImageNumber.ToString() + ".png";

                // When the key has no image data, no file is saved and ImageFile receives a
                // message containing the image number instead of a path. Import copies that text
                // into ImageFile unchanged.
                if (pEl.ImageData != null)
                {
                    pEl.ImageData.Save(ImageFile);
                }
                else
                {
                    ImageFile = "Brak obrazka na urządzeniu: " + pEl.ImageNumber.ToString();
                }
                nValue = _XMLKontroler.CreateElement("ImageFile");
                pElOption.AppendChild(nValue);
                nValue.AppendChild(this._XMLKontroler.CreateTextNode(ImageFile));

                nDanePowrot.AppendChild(pElOption);
            }

            return nDanePowrot;
        }
        /// <summary>
        /// Writes the receipt buffer report as Report/Item elements. ReportData must be a
        /// YapNETRTReceiptBufferFile, otherwise the method throws before writing any item. Import
        /// has no case for this type.
        /// </summary>
        private XmlNode XMlEksportujSekcjeRTReceipt()
        {
            var returnNode = _XMLKontroler.CreateElement("Report");

            if (!(this._DaneObiekt.ReportData is YapNETRTReceiptBufferFile))
            {
                throw new Exception("Błąd danych do eksportu pliku: YapNetRTReceiptBufferFile ");
            }
            // Dane
            foreach (YapNETRTReceiptBufferFileItem item in ((YapNETRTReceiptBufferFile)this._DaneObiekt.ReportData).Items)
            {
                var nItems = _XMLKontroler.CreateElement("Item");
                returnNode.AppendChild(nItems);

                var nItem = _XMLKontroler.CreateElement("TransactionDateTime");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(String.Format("{0:yyyy-MM-dd HH:mm:ss}", item.TransactionDateTime)));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("ActualPrice");
                // Amounts use "{0:0.00}" with the current culture and no ',' replacement follows.
                // So 12.5 gives "12.50" or "12,50" depending on the culture's decimal separator.
                // PLU prices, by contrast, are forced to '.'.
                nItem.AppendChild(_XMLKontroler.CreateTextNode(String.Format("{0:0.00}", item.ActualPrice)));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("ClerkNumber");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.ClerkNumber.ToString()));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("DepartmentNumber");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.DepartmentNumber.ToString()));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("EANData");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.EANData));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("GroupTotalAmount");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(String.Format("{0:0.00}", item.GroupTotalAmount)));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("IPAddress");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.IPAddress));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("ItemPriceAfterTotalRounding");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(String.Format("{0:0.00}", item.ItemPriceAfterTotalRounding)));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("ItemStatus");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.ItemStatus.ToString()));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("MainGroupNumber");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.MainGroupNumber.ToString()));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("NominalPrice");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(String.Format("{0:0.00}", item.NominalPrice)));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("PluNumber");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.PluNumber.ToString()));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("PriceAfterDiscountAndTax");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(String.Format("{0:0.00}", item.PriceAfterDiscountAndTax)));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("PriceAfterSubtotalDiscount");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(String.Format("{0:0.00}", item.PriceAfterSubtotalDiscount)));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("PriceAfterUpOverride");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(String.Format("{0:0.00}", item.PriceAfterUpOverride)));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("PrintingClerkNumber");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.PrintingClerkNumber.ToString()));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("Profit");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(String.Format("{0:0.00}", item.Profit)));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("Quantity");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.Quantity.ToString()));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("ReceiptOrLabel");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.ReceiptOrLabel.ToString()));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("RecordNumber");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.RecordNumber.ToString()));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("ScaleNumber");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.ScaleNumber.ToString()));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("StoreNumber");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.StoreNumber.ToString()));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("UnitPrice");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(String.Format("{0:0.00}", item.UnitPrice)));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("UnitPriceAfterDiscount");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(String.Format("{0:0.00}", item.UnitPriceAfterDiscount)));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("UnitPriceDiscountAmount");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(String.Format("{0:0.00}", item.UnitPriceDiscountAmount)));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("Weight");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.Weight.ToString()));
                nItems.AppendChild(nItem);
            }

            return returnNode;
        }
        /// <summary>
        /// Writes one Device element per entry in DeviceList. Import reads Ip, Model, Interface,
        /// Firmware, Name, Manufacturer and GUID without null checks, so those seven elements are
        /// required. The rest are optional on import.
        /// </summary>
        private XmlNode XMlEksportujSekcjeDevice()
        {
            var returnNode = _XMLKontroler.CreateElement("Devices");

            XmlNode nItems;

            foreach (YapNETDevice item in this._DaneObiekt.DeviceList)
            {
                nItems = _XMLKontroler.CreateElement("Device");

                XmlNode nItem = _XMLKontroler.CreateElement("Ip");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.IP));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("Model");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.Model));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("Interface");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.Interface));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("Firmware");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.Firmware));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("Name");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.Name));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("Manufacturer");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.Manufacturer));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("GUID");
                // Each device gets a new GUID in the hyphenated form, unlike the file-level GUID,
                // which drops the hyphens. Import stores this value as the device's GUID, so every
                // export gives the same device a different one.
                nItem.AppendChild(_XMLKontroler.CreateTextNode(Guid.NewGuid().ToString()));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("DeleteBlankLine");
                // Written as "True" or "False". Import uses bool.Parse, which accepts either in
                // any letter case but rejects "1" or "0".
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.DeleteBlankLine.ToString()));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("TCPPort");
                // Ports are stored as strings and written unchanged. No numeric or range check
                // happens here or in import.
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.TCPPort));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("FTPCommandPort");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.FTPCommandPort));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("FTPDataPortMIN");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.FTPDataPortMIN));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("FTPDataPortMAX");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.FTPDataPortMAX));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("FtpActiveModeGetExternalIPAddressUrl");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.FtpActiveModeGetExternalIPAddressUrl));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("FtpActiveModeIPAddress");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.FtpActiveModeIPAddress));
                nItems.AppendChild(nItem);

                nItem = _XMLKontroler.CreateElement("FtpActiveModeIPAddressAutoMode");
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.FtpActiveModeIPAddressAutoMode.ToString()));
                nItems.AppendChild(nItem);

                // Import also reads an optional Dpi element, which this method does not write.
                // After a round trip DPI keeps the value a new YapNETDevice starts with.
                returnNode.AppendChild(nItems);
            }

            return returnNode;
        }

        /// <summary>
        /// Writes PLU texts. Each Texts element holds its Number and, for each line, an Item
        /// element with its Text and Font.
        /// </summary>
        private XmlNode XMlEksportujSekcjePLUTexts()
        {
            // Mirrors XMlImportujSekcjePLUText, which reads Texts elements by the same names. The
            // element and child names here must match that parser.
            var returnNode = _XMLKontroler.CreateElement("Data");


            foreach (var item in this._DaneObiekt.PluTextsList)
            {
                XmlNode nItems = _XMLKontroler.CreateElement("Texts");
                returnNode.AppendChild(nItems);

                XmlNode nItem = _XMLKontroler.CreateElement("Number");
                // TextNumber is written with ToString. Import parses it with Convert.ToInt32, so
                // it round-trips as a whole number.
                nItem.AppendChild(_XMLKontroler.CreateTextNode(item.TextNumber.ToString()));
                nItems.AppendChild(nItem);

                foreach (var pTextLine in item.TextList)
                {
                    XmlNode nList = _XMLKontroler.CreateElement("Item");
                    nItems.AppendChild(nList);

                    XmlNode nText = _XMLKontroler.CreateElement("Text");
                    var nFont = _XMLKontroler.CreateElement("Font");

                    // One Item per line, as import reads them.
                    nText.AppendChild(_XMLKontroler.CreateTextNode(pTextLine.Text));
                    nList.AppendChild(nText);

                    nFont.AppendChild(_XMLKontroler.CreateTextNode(pTextLine.Font));
                    nList.AppendChild(nFont);
                }
            }
            return returnNode;
        }
        /// <summary>
        /// Writes one Plu element per entry in PluList. Flags become "1" or "0", the price becomes
        /// units with two decimals, times become four digits, and images are saved as BMP files in
        /// an Images folder next to the XML file. Any error inside one PLU is rethrown with its PLU
        /// number and ends the export.
        /// </summary>
        private XmlNode XMlEksportujSekcjePLU()
        {
            var returnNode = _XMLKontroler.CreateElement("Data");


            foreach (var item in this._DaneObiekt.PluList)
            {
                try
                {
                    var nItems = _XMLKontroler.CreateElement("Plu");
                    XmlNode nItem = _XMLKontroler.CreateElement("CheckSum");
                    // Each PLU carries a fixed "NotUsed" checksum. Import does not read this
                    // element.
                    nItem.AppendChild(_XMLKontroler.CreateTextNode("NotUsed"));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("PluNr");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.Plu.ToString()));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("BarcodeContent");
                    // The barcode content kind is written by enum name. Import parses it back with
                    // Enum.Parse and falls back to Weight when the element is missing or empty.
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.BarcodeRightSideContent.ToString()));
                    nItems.AppendChild(nItem);

                    // IsWeighted becomes "1" or "0". Import sets the flag only when the text is
                    // exactly "1", so "true" in a hand-edited file reads as not weighted.
                    int nUzWarzyony = 0;
                    if (item.IsWeighted)
                    {
                        nUzWarzyony = 1;
                    }

                    nItem = _XMLKontroler.CreateElement("IsWeighted");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(nUzWarzyony.ToString()));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("Label1Format");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.Label1Format));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("Label2Format");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.Label2Format));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("LabelSubTotal");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.LabelSubTotalFormat));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("LabelGrandTotal");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.LabelGrandTotalFormat));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("Labeler");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.Labeler));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("BarcodeFormat");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.BarcodeFormat));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("EAN");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.EAN));
                    nItems.AppendChild(nItem);

                    int nUsun = 0;
                    if (item.Delete)
                    {
                        nUsun = 1;
                    }

                    nItem = _XMLKontroler.CreateElement("Delete");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(nUsun.ToString()));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("Group");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.Group.ToString()));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("Price");
                    // Price holds hundredths. It is written in units with two decimals and a '.'
                    // separator, for example 1250 gives "12.50". On import XmlConvert parses it
                    // with '.' and multiplies by 100.
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(((item.Price / 100.0).ToString("0.00").Replace(",", "."))));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("Tare");
                    // Tare is written with ToString. Import converts non-empty text with
                    // XmlConvert.ToInt32, which accepts only a plain integer, and leaves Tare
                    // unchanged for an empty element.
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.Tare.ToString()));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("SellByDate");
                    // The date fields use plain ToString. Import reads SellByDate, UsedByDate and
                    // PackedDate with Convert.ToInt16, so they must fit in a short.
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.SellByDate.ToString()));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("SellByTime");
                    // Writes the time text with the colons removed, then takes the first four
                    // characters (HHmm), as import reads them.
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.SellByTime.ToString().Replace(":", "").Substring(0, 4)));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("UsedByDate");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.UsedByDate.ToString()));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("PackedDate");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.PackedDate.ToString()));
                    nItems.AppendChild(nItem);

                    // Same form as SellByTime. A packed time of 14:05 prints as "14:05:00", loses
                    // its colons to become "140500", and is cut to "1405"; import splits that back
                    // into 14 hours and 5 minutes.
                    nItem = _XMLKontroler.CreateElement("PackedTime");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.PackedTime.ToString().Replace(":", "").Substring(0, 4)));
                    nItems.AppendChild(nItem);

                    int nTraceability = 0;
                    if (item.Traceability)
                    {
                        nTraceability = 1;
                    }

                    nItem = _XMLKontroler.CreateElement("Traceability");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(nTraceability.ToString()));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("Quantity");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.Quantity.ToString()));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("QuantitySymbol");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.QuantitySymbol));
                    nItems.AppendChild(nItem);

                    // The helper writes each line as an Item with Text and FontSize.
                    // LinearlessStatus is then added to the same parent after the lines. Import's
                    // text helper selects only Item children, so it is not taken for a line.
                    XmlNode pElCommodityTexts = _XMLKontroler.CreateElement("CommodityTexts");
                    XMLEksportujTekstZCzcionka(item.CommodityTexts, pElCommodityTexts);
                    nItems.AppendChild(pElCommodityTexts);

                    // Written as "True" or "False". Import reads it with Convert.ToBoolean, and
                    // only when the element is present.
                    nItem = _XMLKontroler.CreateElement("LinearlessStatus");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.CommodityTextsLinearlessStatus.ToString()));
                    pElCommodityTexts.AppendChild(nItem);

                    XmlNode pElIngredients = _XMLKontroler.CreateElement("Ingredients");
                    XMLEksportujTekstZCzcionka(item.Ingredients, pElIngredients);
                    nItems.AppendChild(pElIngredients);

                    nItem = _XMLKontroler.CreateElement("LinearlessStatus");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.IngredientsLinearlessStatus.ToString()));
                    pElIngredients.AppendChild(nItem);

                    XmlNode pElSpecialMessages = _XMLKontroler.CreateElement("SpecialMessages");
                    XMLEksportujTekstZCzcionka(item.SpecialMessages, pElSpecialMessages);
                    nItems.AppendChild(pElSpecialMessages);

                    nItem = _XMLKontroler.CreateElement("LinearlessStatus");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.SpecialMessagesLinearlessStatus.ToString()));
                    pElSpecialMessages.AppendChild(nItem);

                    // Images holds one Item per entry of item.Image, each with its Number and the
                    // saved file path. An entry with number 0 or less gets an empty path and no
                    // file.
                    nItem = _XMLKontroler.CreateElement("Images");
                    nItems.AppendChild(nItem);

                    XmlNode pListaElement = null;
                    XmlNode pListElement = null;

                    string FilePathCatalog = "";

                    foreach (IYapNETImageItem pEl in item.Image)
                    {
                        // Nowy element listy
                        pListaElement = _XMLKontroler.CreateElement("Item");
                        nItem.AppendChild(pListaElement);

                        // Numer obrazka
                        pListElement = _XMLKontroler.CreateElement("Number");
                        pListaElement.AppendChild(pListElement);

                        pListElement.AppendChild(_XMLKontroler.CreateTextNode(pEl.Numer.ToString()));

                        // Reset for every image, so an image with number 0 or less does not
                        // inherit the previous image's path.
                        FilePathCatalog = "";

                        if (pEl.Numer > 0)
                        {
                            // BMP files go to an Images subfolder of the XML file's directory,
                            // created when missing. GetFullPath first resolves a relative XML path
                            // against the working directory. For PLU 12, image 3 and
                            // "C:\x\plu.xml" the file is "C:\x\Images\PLU12_3.bmp".
                            FilePathCatalog = Path.GetDirectoryName(Path.GetFullPath(this._DanePlik)) + @"\Images\";
                            if (!Directory.Exists(FilePathCatalog))
                            {
                                Directory.CreateDirectory(FilePathCatalog);
                            }
                            FilePathCatalog = FilePathCatalog + "PLU" + item.Plu.ToString() + "_" + pEl.Numer.ToString() + ".bmp";
                            pEl.Obraz.Save(FilePathCatalog);
                        }

                        // Nazwa obrazka 
                        pListElement = _XMLKontroler.CreateElement("Image");
                        pListaElement.AppendChild(pListElement);

                        pListElement.AppendChild(_XMLKontroler.CreateTextNode(FilePathCatalog));
                    }

                    // ImagePCScale is a name; the file gets the full saved path and the item keeps
                    // the name, so the same object can be exported again.
                    string ImagePcScalePlik = item.ImagePCScale;
                    if (item.ImagePCScale != "")
                    {
                        FilePathCatalog = Path.GetDirectoryName(Path.GetFullPath(this._DanePlik)) + @"\Images\";

                        if (!Directory.Exists(FilePathCatalog))
                        {
                            Directory.CreateDirectory(FilePathCatalog);
                        }
                        // With PLU 12 and the name "logo" this gives
                        // "...\Images\ImagePcScale_12_logo.bmp". The bitmap comes from
                        // ImagePCScaleBitmap, so it must be set whenever ImagePCScale is not
                        // empty, or Save is called on null.
                        FilePathCatalog = FilePathCatalog + "ImagePcScale_" + item.Plu.ToString() + "_" + item.ImagePCScale + ".bmp";
                        item.ImagePCScaleBitmap.Save(FilePathCatalog);
                        ImagePcScalePlik = FilePathCatalog;
                    }

                    nItem = _XMLKontroler.CreateElement("ImagePcScale");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(ImagePcScalePlik));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("VideoFileNamePCScale");
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.VideoFileNamePCScale));
                    nItems.AppendChild(nItem);

                    nItem = _XMLKontroler.CreateElement("HtmlFileNamePCScale");
                    // The HTML and video names are written as stored. No files are copied for
                    // them.
                    nItem.AppendChild(_XMLKontroler.CreateTextNode(item.HtmlFileNamePCScale));
                    nItems.AppendChild(nItem);

                    // Nutrition holds one Item per nutrient with Key, CustomName, Quantity,
                    // QuantityUnit and Percentage. Import reads the section only when its text is
                    // not empty, so a PLU without nutrients comes back with an empty list.
                    nItem = _XMLKontroler.CreateElement("Nutrition");
                    nItems.AppendChild(nItem);

                    foreach (IYapNETNutritionItem pEl in item.NutritionList)
                    {
                        // Nowy element listy
                        pListaElement = _XMLKontroler.CreateElement("Item");
                        nItem.AppendChild(pListaElement);

                        #region Klucz
                        pListElement = _XMLKontroler.CreateElement("Key");
                        pListaElement.AppendChild(pListElement);
                        // Key and QuantityUnit are written by enum name and parsed back with
                        // Enum.Parse, which is case-sensitive in that call.
                        pListElement.AppendChild(_XMLKontroler.CreateTextNode(pEl.Key.ToString()));

                        #endregion

                        #region Custom Name
                        pListElement = _XMLKontroler.CreateElement("CustomName");
                        pListaElement.AppendChild(pListElement);
                        pListElement.AppendChild(_XMLKontroler.CreateTextNode(pEl.CustomName));

                        #endregion

                        #region Quantity
                        pListElement = _XMLKontroler.CreateElement("Quantity");
                        pListaElement.AppendChild(pListElement);
                        // Quantity is forced to '.', matching import, which parses it with the
                        // invariant culture. Percentage below gets no such replacement and is
                        // parsed with the current culture.
                        pListElement.AppendChild(_XMLKontroler.CreateTextNode(pEl.Quantity.ToString().Replace(",", ".")));

                        #endregion

                        #region QuantityUnit
                        pListElement = _XMLKontroler.CreateElement("QuantityUnit");
                        pListaElement.AppendChild(pListElement);
                        pListElement.AppendChild(_XMLKontroler.CreateTextNode(pEl.QuantityUnit.ToString()));

                        #endregion

                        #region Percentage
                        pListElement = _XMLKontroler.CreateElement("Percentage");
                        pListaElement.AppendChild(pListElement);
                        pListElement.AppendChild(_XMLKontroler.CreateTextNode(pEl.Percentage.ToString()));

                        #endregion
                    }

                    XmlNode AdditionalBarcodeFormatsNode = _XMLKontroler.CreateElement("AdditionalBarcodeFormats");
                    nItems.AppendChild(AdditionalBarcodeFormatsNode);

                    XmlNode AdditionalBarcodeFormatsNodeItem = null;
                    XmlNode AdditionalBarcodeFormatsNodeItemNodeItem = null;
                    foreach (IYapNETAdditionalBarcodeFormatsItem pEl in item.AdditionalBarcodeFormatsList)
                    {
                        // Nowy element listy
                        AdditionalBarcodeFormatsNodeItem = _XMLKontroler.CreateElement("Item");
                        AdditionalBarcodeFormatsNode.AppendChild(AdditionalBarcodeFormatsNodeItem);

                        AdditionalBarcodeFormatsNodeItemNodeItem = _XMLKontroler.CreateElement("Type");
                        AdditionalBarcodeFormatsNodeItem.AppendChild(AdditionalBarcodeFormatsNodeItemNodeItem);
                        AdditionalBarcodeFormatsNodeItemNodeItem.AppendChild(_XMLKontroler.CreateTextNode(pEl.Type));


                        // Code128 and EAN128 entries carry only a Number. Any other type carries
                        // BarcodeFormat, BarcodeContent and EAN. Import makes the same split on
                        // Type, so both sides must agree on these two names.
                        if ((pEl.Type == "Code128") || (pEl.Type == "EAN128"))
                        {
                            AdditionalBarcodeFormatsNodeItemNodeItem = _XMLKontroler.CreateElement("Number");
                            AdditionalBarcodeFormatsNodeItem.AppendChild(AdditionalBarcodeFormatsNodeItemNodeItem);
                            AdditionalBarcodeFormatsNodeItemNodeItem.AppendChild(_XMLKontroler.CreateTextNode(pEl.Number.ToString()));
                        }
                        else
                        {

                            AdditionalBarcodeFormatsNodeItemNodeItem = _XMLKontroler.CreateElement("BarcodeFormat");
                            AdditionalBarcodeFormatsNodeItem.AppendChild(AdditionalBarcodeFormatsNodeItemNodeItem);
                            AdditionalBarcodeFormatsNodeItemNodeItem.AppendChild(_XMLKontroler.CreateTextNode(pEl.BarcodeFormat));

                            AdditionalBarcodeFormatsNodeItemNodeItem = _XMLKontroler.CreateElement("BarcodeContent");
                            AdditionalBarcodeFormatsNodeItem.AppendChild(AdditionalBarcodeFormatsNodeItemNodeItem);
                            AdditionalBarcodeFormatsNodeItemNodeItem.AppendChild(_XMLKontroler.CreateTextNode(pEl.BarcodeContent));

                            AdditionalBarcodeFormatsNodeItemNodeItem = _XMLKontroler.CreateElement("EAN");
                            AdditionalBarcodeFormatsNodeItem.AppendChild(AdditionalBarcodeFormatsNodeItemNodeItem);
                            AdditionalBarcodeFormatsNodeItemNodeItem.AppendChild(_XMLKontroler.CreateTextNode(pEl.EAN));
                        }
                    }

                    XmlNode TemperatureNode = null;
                    TemperatureNode = _XMLKontroler.CreateElement("TemperatureMin");
                    // Temperatures are written as text. On import they are swapped when both are
                    // set, differ, and Max parses lower than Min.
                    TemperatureNode.AppendChild(_XMLKontroler.CreateTextNode(item.TemperatureMin));
                    nItems.AppendChild(TemperatureNode);
                    TemperatureNode = _XMLKontroler.CreateElement("TemperatureMax");
                    TemperatureNode.AppendChild(_XMLKontroler.CreateTextNode(item.TemperatureMax));
                    nItems.AppendChild(TemperatureNode);

                    XmlNode TemptextNode = null;
                    // TemperatureText is written with Text and FontSize children, so
                    // item.TemperatureText must not be null here. The list form TemperaturesText,
                    // which import can read from a TemperatureTexts element, is not written.
                    TemperatureNode = _XMLKontroler.CreateElement("TemperatureText");
                    TemptextNode = _XMLKontroler.CreateElement("Text");
                    TemptextNode.AppendChild(_XMLKontroler.CreateTextNode(item.TemperatureText.Text));
                    TemperatureNode.AppendChild(TemptextNode);
                    TemptextNode = _XMLKontroler.CreateElement("FontSize");
                    TemptextNode.AppendChild(_XMLKontroler.CreateTextNode(item.TemperatureText.Font));
                    TemperatureNode.AppendChild(TemptextNode);
                    nItems.AppendChild(TemperatureNode);

                    returnNode.AppendChild(nItems);
                }
                catch (Exception e)
                {
                    // Only the message of the original exception is kept, prefixed with the PLU
                    // number, so the text says which PLU stopped the export. The remaining PLUs
                    // are not written and the XML file is not saved.
                    throw new Exception("Błąd w plu: "+ item.Plu.ToString() + ": "+ e.Message);
                }
            }

            return returnNode;
        }

        /// <summary>
        /// Writes each line as an Item with Text and FontSize, including lines with empty text.
        /// Import's text helper turns such lines into a single space.
        /// </summary>
        private void XMLEksportujTekstZCzcionka(List<IYapDataTextAndFont> Lista, XmlNode Sekcja)
        {
            foreach (var pTextLine in Lista)
            {
                XmlNode nItem = _XMLKontroler.CreateElement("Item");
                XmlNode nText = _XMLKontroler.CreateElement("Text");
                XmlNode nFont = _XMLKontroler.CreateElement("FontSize");

                nText.AppendChild(_XMLKontroler.CreateTextNode(pTextLine.Text));
                nFont.AppendChild(_XMLKontroler.CreateTextNode(pTextLine.Font));
                nItem.AppendChild(nText);
                nItem.AppendChild(nFont);

                Sekcja.AppendChild(nItem);
            }
        }

        #endregion

        #region IMPORT

        /// <summary>
        /// Reads the file into a new data object. Type, GUID, CheckSum and Devices are handled
        /// first for every file, then the Data section is passed to the parser for the type. All
        /// parsers look up children by name with XPath relative to the current node.
        /// </summary>
        private void XMLImportuj()
        {
            // Deletes a leftover sibling ".tmp" file before loading. This method only removes that
            // file and does not write one.
            string plikTmp = GenerujPlikNazwaTmp();

            if (File.Exists(plikTmp))
            {
                File.Delete(plikTmp);
            }



            // The old object is dropped before parsing starts. A failed import therefore leaves
            // DaneObiekt holding a partly filled object, not the previous data.
            this._DaneObiekt = new YapNET_File();


            _XMLKontroler = new XmlDocument();
            // Load throws XmlException for malformed XML before anything is read into the new
            // object.
            _XMLKontroler.Load(_DanePlik);

            // The root element must be named File. Otherwise nFile is null and the next line
            // throws NullReferenceException rather than a descriptive error.
            XmlNode nFile = _XMLKontroler.SelectSingleNode("File");

            string TypImportu = nFile.SelectSingleNode("Type").InnerText;

            try
            {
                // Enum.Parse is case-sensitive here and also accepts a numeric string. A number
                // that is not a defined member parses without error and then reaches the default
                // branch of the switch below.
                this._DaneObiekt.Type = (YapDataTypes)Enum.Parse(typeof(YapDataTypes), TypImportu);
            }
            catch
            {
                throw new Exception("Nieznany typ danych: " + TypImportu);
            }
            // The GUID written by export is ignored, so the object's GUID is empty after every
            // import.
            this._DaneObiekt.GUID = "";
            // CheckSum must be present. Otherwise SelectSingleNode returns null and reading
            // InnerText throws.
            this._DaneObiekt.CheckSum = nFile.SelectSingleNode("CheckSum").InnerText;

            YapDataTypes TypePlik = _DaneObiekt.Type;

            XmlNode pEl;

            XmlNode pNode = nFile.SelectSingleNode("Devices");
            List<IYapNETDevice> pDeviceList = new List<IYapNETDevice>();
            // Devices are read for every type. A missing Devices element makes the device parser
            // throw its wrapped error, so import fails even for types that do not use devices.
            pDeviceList = XMLImportujSekcjeDevice(pNode);
            this._DaneObiekt.DeviceList = pDeviceList;

            List<IYapNETPlu> pPluList = null;
            List<IYapNETPresetKey> pPresetKeyList = null;
            List<IYapNETLabel> pLabelList = null;
            IYapNETConfigParams pConfigParams = null;
            List<IYapNETTraceabilityItem> pTraceabilityList = null;
            List<IYapNETPlayList> pPlayList = null;
            List<IYapNETPluTexts> pPluTextsList = null;
            List<IYapNETAiCode> pAiCodeList = null;
            List<IYapNETBarcode> pBarCodeList = null;
            List<IYapNETFlexiBarcode> pFlexiBarCodeList = null;
            List<IYapNETAdvertisement> pAdvertisementList = null;

            // Twelve types are handled. Each reads the Data child of File and stores the parsed
            // result in the matching property. Types without a case, including RTReceipt,
            // RTPlayList and Image, throw in the default branch.
            switch (TypePlik)
            {
                case YapDataTypes.PLU:
                    pEl = nFile.SelectSingleNode("Data");
                    pPluList = this.XMlImportujSekcjePLU(pEl);
                    this._DaneObiekt.PluList = pPluList;

                    // After the PLU list is stored, each PLU's advertisement, second name and shop
                    // name, when present, is appended to the file-level lists in PLU order. Each
                    // of those lists holds one entry per PLU that had that section.
                    foreach (var pEl2 in _DaneObiekt.PluList)
                    {
                        if (pEl2.Advertisement != null)
                        {
                            _DaneObiekt.AdvertisementList.Add(pEl2.Advertisement);
                        }
                    }


                    foreach (var pEl2 in _DaneObiekt.PluList)
                    {
                        if (pEl2.SecondName != null)
                        {
                            _DaneObiekt.SecondNameList.Add(pEl2.SecondName);
                        }
                    }


                    foreach (var pEl2 in _DaneObiekt.PluList)
                    {
                        if (pEl2.ShopName != null)
                        {
                            _DaneObiekt.ShopNameList.Add(pEl2.ShopName);
                        }
                    }





                    break;
                case YapDataTypes.PLUTexts:
                    pEl = nFile.SelectSingleNode("Data");
                    pPluTextsList = this.XMlImportujSekcjePLUText(pEl);
                    this._DaneObiekt.PluTextsList = pPluTextsList;

                    break;
                case YapDataTypes.PresetKeys:
                    pEl = nFile.SelectSingleNode("Data");
                    pPresetKeyList = this.XMlImportujSekcjePresetKeys(pEl);
                    this._DaneObiekt.PresetKeyList = pPresetKeyList;
                    break;
                case YapDataTypes.Label:
                    pEl = nFile.SelectSingleNode("Data");
                    pLabelList = this.XMlImportujSekcjeLabel(pEl);
                    this._DaneObiekt.LabelList = pLabelList;
                    break;
                case YapDataTypes.ConfigPrams:
                    pEl = nFile.SelectSingleNode("Data");
                    pConfigParams = this.XMlImportujSekcjeConfigParams(pEl);
                    this._DaneObiekt.ConfigParams = pConfigParams;
                    break;
                case YapDataTypes.Traceability:
                    pEl = nFile.SelectSingleNode("Data");
                    pTraceabilityList = this.XMlImportujSekcjeTraceability(pEl);
                    this._DaneObiekt.TraceabilityList = pTraceabilityList;
                    break;
                case YapDataTypes.PlayList:
                    pEl = nFile.SelectSingleNode("Data");
                    pPlayList = this.XMlImportujSekcjePlayList(pEl);
                    this._DaneObiekt.PlayList = pPlayList;
                    break;
                case YapDataTypes.AiCode:
                    pEl = nFile.SelectSingleNode("Data");
                    pAiCodeList = this.XMlImportujSekcjeAiCode(pEl);
                    this._DaneObiekt.AiCodeList = pAiCodeList;
                    break;
                case YapDataTypes.BarcodeFormat:
                    pEl = nFile.SelectSingleNode("Data");
                    pBarCodeList = this.XMlImportujSekcjeBarCode(pEl);
                    this._DaneObiekt.BarCodeList = pBarCodeList;
                    break;
                case YapDataTypes.Clear:
                    pEl = nFile.SelectSingleNode("Data");
                    // Clear carries only the name of the data type to clear. It is parsed with
                    // Enum.Parse from Data/DataType, and a missing element throws.
                    this._DaneObiekt.ClearDataType = (YapDataTypes)Enum.Parse(typeof(YapDataTypes), pEl.SelectSingleNode("DataType").InnerText);
                    break;
                case YapDataTypes.FlexiBarcode:
                    pEl = nFile.SelectSingleNode("Data");
                    pFlexiBarCodeList = this.XMlImportujSekcjeFlexiBarCode(pEl);
                    this._DaneObiekt.FlexiBarcodeList = pFlexiBarCodeList;
                    break;
                case YapDataTypes.Advertisement:
                    pEl = nFile.SelectSingleNode("Data");
                    pAdvertisementList = this.XMlImportujSekcjeAdvertisement(pEl);
                    this._DaneObiekt.AdvertisementList = pAdvertisementList;
                    break;

                default:
                    throw new Exception("Nieznany typ pliku wejsciowego: " + this._DaneObiekt.Type.ToString());
            }
        }


        /// <summary>
        /// Generowanie listy komunikatów reklamowych
        /// </summary>
        /// <param name="_XMLSection">Sekcja danych komunikatów reklamowych</param>
        /// <returns>Lista komunikatów reklamowych</returns>
        private List<IYapNETAdvertisement> XMlImportujSekcjeAdvertisement(XmlNode _XMLSection)
        {
            // Each Item gives one advertisement with Number, LabelNumber and its Line children,
            // each line holding Font and Text. Any failure is rethrown with the text of the whole
            // section appended.
            XmlNode _XMLSectionTmp = _XMLSection;

            List<IYapNETAdvertisement> _ReturnData = new List<IYapNETAdvertisement>();

            try
            {
                IYapNETAdvertisement pAdvertisement;
                IYapDataTextAndFont pBaseDataTextAndFont;

                foreach (XmlNode pXNode in _XMLSectionTmp.SelectNodes("Item"))
                {
                    pAdvertisement = new YapNETAdvertisement();
                    // Convert.ToInt32 throws FormatException for empty or non-numeric Number text.
                    // The catch below turns that into the wrapped error and the whole import
                    // fails.
                    pAdvertisement.TextNumber = Convert.ToInt32(pXNode.SelectSingleNode("Number").InnerText);
                    pAdvertisement.LabelNumber = pXNode.SelectSingleNode("LabelNumber").InnerText;

                    foreach (XmlNode pCNode in pXNode.SelectNodes("Line"))
                    {
                        pBaseDataTextAndFont = new YapDataTextAndFont();
                        pBaseDataTextAndFont.Font = pCNode.SelectSingleNode("Font").InnerText;
                        pBaseDataTextAndFont.Text = pCNode.SelectSingleNode("Text").InnerText;
                        pAdvertisement.TextLineList.Add(pBaseDataTextAndFont);
                    }

                    _ReturnData.Add(pAdvertisement);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie listy komunikatów reklamowych z XML: " + e.Message + Environment.NewLine + (_XMLSectionTmp != null ? _XMLSectionTmp.InnerText : ""), e);
            }


            return _ReturnData;
        }

        /// <summary>
        /// Generuje listę FlexiBarCode
        /// </summary>
        /// <param name="XMLSekcja">Sekcja danych flexibarcode</param>
        /// <returns>Lista FlexiBarCode</returns>
        private List<IYapNETFlexiBarcode> XMlImportujSekcjeFlexiBarCode(XmlNode XMLSekcja)
        {

            // Parses one FlexiBarcode per Item. Pole is set to the element name before each read,
            // so a failure message names the field: a non-numeric ItemCodeDigitNumber, for
            // example, is reported with that field and the item's text.
            XmlNode _XMLSectionTmp = XMLSekcja;

            List<IYapNETFlexiBarcode> _ReturnData = new List<IYapNETFlexiBarcode>();

            IYapNETFlexiBarcode _FlexiBarcode = null;
            String Pole = string.Empty;
            XmlNode pElToDebug = null;
            try
            {
                foreach (XmlNode pElTmp in _XMLSectionTmp.SelectNodes("Item"))
                {
                    pElToDebug = pElTmp;
                    _FlexiBarcode = new YapNETFlexiBarcode();
                    Pole = "BarcodeNumber";
                    // The digit counts and the barcode number are read with Convert.ToInt32. The
                    // other fields, including CheckDigit and both shifts, are kept as text without
                    // validation.
                    _FlexiBarcode.BarcodeNumber = Convert.ToInt32(pElTmp.SelectSingleNode("BarcodeNumber").InnerText);
                    Pole = "FlagType";
                    _FlexiBarcode.FlagType = pElTmp.SelectSingleNode("FlagType").InnerText;
                    Pole = "ItemCodeDigitNumber";
                    _FlexiBarcode.ItemCodeDigitNumber = Convert.ToInt32(pElTmp.SelectSingleNode("ItemCodeDigitNumber").InnerText);
                    Pole = "ProgramData1DigitNumber";
                    _FlexiBarcode.ProgramData1DigitNumber = Convert.ToInt32(pElTmp.SelectSingleNode("ProgramData1DigitNumber").InnerText);
                    Pole = "ProgramData2DigitNumber";
                    _FlexiBarcode.ProgramData2DigitNumber = Convert.ToInt32(pElTmp.SelectSingleNode("ProgramData2DigitNumber").InnerText);
                    Pole = "ProgramData1";
                    _FlexiBarcode.ProgramData1 = pElTmp.SelectSingleNode("ProgramData1").InnerText;
                    Pole = "ProgramData2";
                    _FlexiBarcode.ProgramData2 = pElTmp.SelectSingleNode("ProgramData2").InnerText;
                    Pole = "FlexiBarcodeDigitNumber";
                    _FlexiBarcode.FlexiBarcodeDigitNumber = Convert.ToInt32(pElTmp.SelectSingleNode("FlexiBarcodeDigitNumber").InnerText);
                    Pole = "CheckDigit";
                    _FlexiBarcode.CheckDigit = pElTmp.SelectSingleNode("CheckDigit").InnerText;
                    Pole = "ProgramData1Shift";
                    _FlexiBarcode.ProgramData1Shift = pElTmp.SelectSingleNode("ProgramData1Shift").InnerText;
                    Pole = "ProgramData2Shift";
                    _FlexiBarcode.ProgramData2Shift = pElTmp.SelectSingleNode("ProgramData2Shift").InnerText;

                    _ReturnData.Add(_FlexiBarcode);
                }
            }
            catch (Exception e)
            {
                // pElToDebug is null if the failure happens before the first Item, which covers a
                // null section; the message then has no item text.
                throw new Exception("Błąd generowanie listy FlexiBarCode z XML: " + e.Message + " w polu: " + Pole + Environment.NewLine + (pElToDebug != null ? pElToDebug.InnerText : ""), e);
            }


            return _ReturnData;
        }

        /// <summary>
        /// Generuje listę BarCode
        /// </summary>
        /// <param name="XMLSekcja">Sekcja danych BarCode</param>
        /// <returns>Lista BarCode</returns>
        private List<IYapNETBarcode> XMlImportujSekcjeBarCode(XmlNode XMLSekcja)
        {

            // Reads BarcodeFormat elements, each with Number, Name, Type and a Fields list of
            // Field entries. For Code128 formats each Field may also carry an AiCode definition,
            // which the AiCode parser reads.
            XmlNode _XMLSectionTmp = XMLSekcja;

            List<IYapNETBarcode> _ReturnData = new List<IYapNETBarcode>();

            string Pole = string.Empty;

            IYapNETBarcode _BarCodeFormat;
            IYapNETBarcodeItem _BarCodeFormatItem;
            XmlNode pElToDebug = null;
            try
            {
                foreach (XmlNode pElTmp in _XMLSectionTmp.SelectNodes("BarcodeFormat"))
                {
                    pElToDebug = pElTmp;
                    _BarCodeFormat = new YapNETBarcode();
                    _BarCodeFormat.Number = Convert.ToInt32(pElTmp.SelectSingleNode("Number").InnerText);
                    _BarCodeFormat.Name = pElTmp.SelectSingleNode("Name").InnerText;
                    _BarCodeFormat.Type = pElTmp.SelectSingleNode("Type").InnerText;

                    foreach (XmlNode pElTmpField in pElTmp.SelectSingleNode("Fields").SelectNodes("Field"))
                    {
                        _BarCodeFormatItem = new YapNETBarcodeItem();

                        _BarCodeFormatItem.AiCodeLinkedNumber = Convert.ToInt32(pElTmpField.SelectSingleNode("AiCodeLinkedNumber").InnerText);
                        _BarCodeFormatItem.StatusField = pElTmpField.SelectSingleNode("StatusField").InnerText;

                        // The field is added to the list before the Code128 lookup, so it stays in
                        // the list even when no AiCode gets attached to it.
                        _BarCodeFormat.ItemList.Add(_BarCodeFormatItem);

                        if (_BarCodeFormat.Type == "Code128")
                        {
                            // The Field node is treated as an AiCode section, so its AiCode
                            // children are parsed. The result is attached only when exactly one is
                            // found; none or several leave Code128Field unset. A failure inside is
                            // wrapped by the AiCode parser and then again by this method.
                            var pAiCodeList = this.XMlImportujSekcjeAiCode(pElTmpField);
                            if (pAiCodeList.Count == 1)
                            {
                                _BarCodeFormatItem.Code128Field = pAiCodeList[0];
                            }
                        }
                    }
                    _ReturnData.Add(_BarCodeFormat);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie listy BarCode z XML: " + e.Message + Environment.NewLine + (pElToDebug != null ? pElToDebug.InnerText : ""), e);
            }


            return _ReturnData;
        }

        /// <summary>
        /// Generuje listę AiCode
        /// </summary>
        /// <param name="XMLSekcja">Sekcja danych AiCode</param>
        /// <returns>Lista AiCode</returns>
        private List<IYapNETAiCode> XMlImportujSekcjeAiCode(XmlNode XMLSekcja)
        {

            // Reads AiCode elements. Each has Number, Name, one default Field and a Fields list of
            // further Field entries, all with the same six values.
            XmlNode _XMLSectionTmp = XMLSekcja;

            List<IYapNETAiCode> _ReturnData = new List<IYapNETAiCode>();

            string Pole = string.Empty;

            IYapNETAiCode _AiCodeFormat;
            IYapNETAiCodeItem _AiCodeFormatItem;

            XmlNode pElToDebug = null;
            try
            {
                foreach (XmlNode pElTmp in _XMLSectionTmp.SelectNodes("AiCode"))
                {
                    pElToDebug = pElTmp;
                    _AiCodeFormat = new YapNETAiCode();
                    _AiCodeFormat.Number = Convert.ToInt32(pElTmp.SelectSingleNode("Number").InnerText);
                    _AiCodeFormat.Name = pElTmp.SelectSingleNode("Name").InnerText;


                    //DataDigits, DataFlag, DataSource, DataType,  DataPreset, DataSize

                    _AiCodeFormatItem = new YapNETAiCodeItem();
                    // SelectSingleNode("Field") matches only a direct child. The default is
                    // therefore the Field outside Fields, and the entries under Fields are not
                    // picked up here.
                    _AiCodeFormatItem.DataDigits = Convert.ToInt32(pElTmp.SelectSingleNode("Field").SelectSingleNode("DataDigits").InnerText);
                    _AiCodeFormatItem.DataFlag = Convert.ToInt32(pElTmp.SelectSingleNode("Field").SelectSingleNode("DataFlag").InnerText);
                    _AiCodeFormatItem.DataSource = pElTmp.SelectSingleNode("Field").SelectSingleNode("DataSource").InnerText;
                    _AiCodeFormatItem.DataType = pElTmp.SelectSingleNode("Field").SelectSingleNode("DataType").InnerText;
                    _AiCodeFormatItem.DataPreset = pElTmp.SelectSingleNode("Field").SelectSingleNode("DataPreset").InnerText;
                    _AiCodeFormatItem.DataSize = pElTmp.SelectSingleNode("Field").SelectSingleNode("DataSize").InnerText;

                    _AiCodeFormat.FieldDefault = _AiCodeFormatItem;

                    // Each Field under Fields becomes one item in ItemList, in document order. A
                    // missing Fields element makes SelectSingleNode return null and throws.
                    foreach (XmlNode pElTmpField in pElTmp.SelectSingleNode("Fields").SelectNodes("Field"))
                    {
                        _AiCodeFormatItem = new YapNETAiCodeItem();

                        _AiCodeFormatItem.DataDigits = Convert.ToInt32(pElTmpField.SelectSingleNode("DataDigits").InnerText);
                        _AiCodeFormatItem.DataFlag = Convert.ToInt32(pElTmpField.SelectSingleNode("DataFlag").InnerText);
                        _AiCodeFormatItem.DataSource = pElTmpField.SelectSingleNode("DataSource").InnerText;
                        _AiCodeFormatItem.DataType = pElTmpField.SelectSingleNode("DataType").InnerText;
                        _AiCodeFormatItem.DataPreset = pElTmpField.SelectSingleNode("DataPreset").InnerText;
                        _AiCodeFormatItem.DataSize = pElTmpField.SelectSingleNode("DataSize").InnerText;

                        _AiCodeFormat.ItemList.Add(_AiCodeFormatItem);
                    }

                    _ReturnData.Add(_AiCodeFormat);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie listy AiCode z XML: " + e.Message + Environment.NewLine + (pElToDebug != null ? pElToDebug.InnerText : ""), e);
            }


            return _ReturnData;
        }
        /// <summary>
        /// Reads the sections written by XMlEksportujSekcjePLUTexts: Texts elements with a Number
        /// and Item children holding Font and Text. Unlike the PLU text helper, the element here is
        /// Font, not FontSize, and empty lines are kept as empty strings.
        /// </summary>
        private List<IYapNETPluTexts> XMlImportujSekcjePLUText(XmlNode _XMLSection)
        {
            XmlNode _XMLSectionTmp = _XMLSection;

            List<IYapNETPluTexts> _ReturnData = new List<IYapNETPluTexts>();

            try
            {
                IYapNETPluTexts _PluTexts;
                IYapDataTextAndFont pBaseDataTextAndFont;

                foreach (XmlNode pXNode in _XMLSectionTmp.SelectNodes("Texts"))
                {
                    _PluTexts = new YapNETPluTexts();
                    _PluTexts.TextNumber = Convert.ToInt32(pXNode.SelectSingleNode("Number").InnerText);

                    foreach (XmlNode pCNode in pXNode.SelectNodes("Item"))
                    {
                        pBaseDataTextAndFont = new YapDataTextAndFont();
                        pBaseDataTextAndFont.Font = pCNode.SelectSingleNode("Font").InnerText;
                        pBaseDataTextAndFont.Text = pCNode.SelectSingleNode("Text").InnerText;
                        _PluTexts.TextList.Add(pBaseDataTextAndFont);
                    }

                    _ReturnData.Add(_PluTexts);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie listy tekstów z XML: " + e.Message + Environment.NewLine + (_XMLSectionTmp != null ? _XMLSectionTmp.InnerText : ""), e);
            }


            return _ReturnData;
        }

        /// <summary>
        /// Generuje listę playlist
        /// </summary>
        /// <param name="XMLSekcja">Sekcja danych playlist</param>
        /// <returns>Lista playlist</returns>
        private List<IYapNETPlayList> XMlImportujSekcjePlayList(XmlNode XMLSekcja)
        {

            // Each Item names a playlist, FullScreenPlayList or ContextScreenPlayList, which maps
            // to playlist number 1 or 2. It holds its own Item entries, and each entry becomes one
            // flat list element carrying that number and the playlist name.
            XmlNode _XMLSectionTmp = XMLSekcja;

            List<IYapNETPlayList> _ReturnData = new List<IYapNETPlayList>();

            string Pole = string.Empty;

            IYapNETPlayList playlist;
            XmlNode pElToDebug = null;
            string nazwaPlayList = "";
            int ilePlayList = -1;
            try
            {
                foreach (XmlNode pElTmp in _XMLSectionTmp.SelectNodes("Item"))
                {
                    pElToDebug = pElTmp;

                    nazwaPlayList = pElTmp.SelectSingleNode("Name").InnerText;
                    switch (nazwaPlayList)
                    {
                        case "FullScreenPlayList":
                            ilePlayList = 1;
                            // The goto jumps to the shared reading code under the PluPlayList
                            // case. An Item named PluPlayList reaches that code directly, but the
                            // check there skips it, so it adds no entries. Any other name throws
                            // and stops the whole import.
                            goto case "PluPlayList";

                        case "ContextScreenPlayList":
                            ilePlayList = 2;
                            goto case "PluPlayList";
                        default:
                            throw new Exception("Błędna nazwa playlisty (FullScreenPlayList / ContextScreenPlayList).");
                        case "PluPlayList":
                            if (nazwaPlayList != "PluPlayList")
                            {
                                foreach (XmlNode pElTmpField in pElTmp.SelectNodes("Item"))
                                {
                                    playlist = new YapNETPlayList();
                                    playlist.PlaylistNumber = ilePlayList;
                                    playlist.FileNumber = Convert.ToInt32(pElTmpField.SelectSingleNode("FileNumber").InnerText);
                                    playlist.HtmlFile = pElTmpField.SelectSingleNode("HtmlFile").InnerText;
                                    playlist.VideoFile = pElTmpField.SelectSingleNode("VideoFile").InnerText;
                                    // Start and end times are kept as text without parsing.
                                    playlist.StartDateTime = pElTmpField.SelectSingleNode("StartDateTime").InnerText;
                                    playlist.EndDateTime = pElTmpField.SelectSingleNode("EndDateTime").InnerText;
                                    // Delay is given in seconds and stored in milliseconds, so 5
                                    // becomes 5000.
                                    playlist.Delay = Convert.ToInt32(pElTmpField.SelectSingleNode("Delay").InnerText) * 1000;
                                    playlist.Name = nazwaPlayList;

                                    _ReturnData.Add(playlist);
                                }
                            }
                            break;
                    }

                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie playlisty z XML: " + e.Message + Environment.NewLine + (pElToDebug != null ? pElToDebug.InnerText : ""), e);
            }


            return _ReturnData;
        }
        /// <summary>
        /// Every child node of Data is read as one record, whatever its name. Each record needs all
        /// the elements read below, although CuttingHalls may be empty. A missing element throws
        /// and fails the whole import.
        /// </summary>
        private List<IYapNETTraceabilityItem> XMlImportujSekcjeTraceability(XmlNode XMLSekcja)
        {

            XmlNode _XMLSectionTmp = XMLSekcja;

            List<IYapNETTraceabilityItem> _ReturnData = new List<IYapNETTraceabilityItem>();

            string Pole = string.Empty;

            IYapNETTraceabilityItem traceability;
            XmlNode pElToDebug = null;
            try
            {
                foreach (XmlNode pElTmp in _XMLSectionTmp)
                {
                    pElToDebug = pElTmp;
                    traceability = new YapNETTraceabilityItem();
                    traceability.Number = pElTmp.SelectSingleNode("Number").InnerText;
                    // This constructor takes the font first and the text second.
                    traceability.BornCountry = (new YapDataTextAndFont(pElTmp.SelectSingleNode("BornCountry").SelectSingleNode("Font").InnerText, pElTmp.SelectSingleNode("BornCountry").SelectSingleNode("Text").InnerText));

                    // Each Item under FattenCountries adds one country line in document order. An
                    // empty FattenCountries adds none, but a missing one throws.
                    foreach (XmlNode item in pElTmp.SelectSingleNode("FattenCountries").SelectNodes("Item"))
                    {
                        traceability.FattenCountries.Add((new YapDataTextAndFont(item.SelectSingleNode("Font").InnerText, item.SelectSingleNode("Text").InnerText)));
                    }

                    traceability.SlaughterHouse.Font = pElTmp.SelectSingleNode("SlaughterHouse").SelectSingleNode("Font").InnerText;
                    traceability.SlaughterHouse.Text = pElTmp.SelectSingleNode("SlaughterHouse").SelectSingleNode("Text").InnerText;

                    // SlaughterHouse holds its own Font and Text plus a nested Country with Font
                    // and Text.
                    traceability.SlaughterHouseCountry.Font = pElTmp.SelectSingleNode("SlaughterHouse").SelectSingleNode("Country").SelectSingleNode("Font").InnerText;
                    traceability.SlaughterHouseCountry.Text = pElTmp.SelectSingleNode("SlaughterHouse").SelectSingleNode("Country").SelectSingleNode("Text").InnerText;

                    IYapNETCuttingHallsItem ZakladRozbioru = null;
                    // At most one cutting hall is read per record. An empty CuttingHalls element,
                    // or one whose descendants hold no text, adds no entry to CuttingHallsList.
                    if (pElTmp.SelectSingleNode("CuttingHalls").InnerText != "")
                    {
                        ZakladRozbioru = new YapNETCuttingHallsItem();
                        ZakladRozbioru.CuttingHall.Font = pElTmp.SelectSingleNode("CuttingHalls").SelectSingleNode("Font").InnerText;
                        ZakladRozbioru.CuttingHall.Text = pElTmp.SelectSingleNode("CuttingHalls").SelectSingleNode("Text").InnerText;

                        ZakladRozbioru.Country.Font = pElTmp.SelectSingleNode("CuttingHalls").SelectSingleNode("Country").SelectSingleNode("Font").InnerText;
                        ZakladRozbioru.Country.Text = pElTmp.SelectSingleNode("CuttingHalls").SelectSingleNode("Country").SelectSingleNode("Text").InnerText;

                        traceability.CuttingHallsList.Add(ZakladRozbioru);
                    }

                    traceability.ReferenceCode = pElTmp.SelectSingleNode("ReferenceCode").InnerText;

                    traceability.ReferenceDate = pElTmp.SelectSingleNode("ReferenceDate").InnerText;

                    traceability.CountryOfOrigin.Font = pElTmp.SelectSingleNode("CountryOfOrigin").SelectSingleNode("Font").InnerText;
                    traceability.CountryOfOrigin.Text = pElTmp.SelectSingleNode("CountryOfOrigin").SelectSingleNode("Text").InnerText;

                    traceability.GtinNumber = pElTmp.SelectSingleNode("GtinNumber").InnerText;

					traceability.LinkedGTINNumber = pElTmp.SelectSingleNode("LinkedGTINNumber").InnerText;

					traceability.Kind = pElTmp.SelectSingleNode("Kind").InnerText;
                    traceability.Category = pElTmp.SelectSingleNode("Category").InnerText;
                    traceability.Type = pElTmp.SelectSingleNode("Type").InnerText;
                    traceability.Breed.Font = pElTmp.SelectSingleNode("Breed").SelectSingleNode("Font").InnerText;
                    traceability.Breed.Text = pElTmp.SelectSingleNode("Breed").SelectSingleNode("Text").InnerText;
                    traceability.LotNumber = pElTmp.SelectSingleNode("LotNumber").InnerText;
                    traceability.EarTag = pElTmp.SelectSingleNode("EarTag").InnerText;
                    traceability.EatDate = pElTmp.SelectSingleNode("EatDate").InnerText;
                    // Weight must be a whole number. Convert.ToInt32 throws on decimals such as
                    // "1.5".
                    traceability.Weight = Convert.ToInt32(pElTmp.SelectSingleNode("Weight").InnerText);
                    traceability.ContactReference = pElTmp.SelectSingleNode("ContactReference").InnerText;
                    traceability.SupplierName = pElTmp.SelectSingleNode("SupplierName").InnerText;
                    traceability.SupplierAddress1 = pElTmp.SelectSingleNode("SupplierAddress1").InnerText;
                    traceability.SupplierAddress2 = pElTmp.SelectSingleNode("SupplierAddress2").InnerText;
                    traceability.SupplierCode = pElTmp.SelectSingleNode("SupplierCode").InnerText;

                    _ReturnData.Add(traceability);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie listy pochodzenia z XML: " + e.Message + Environment.NewLine + (pElToDebug != null ? pElToDebug.InnerText : ""), e);
            }


            return _ReturnData;
        }
        /// <summary>
        /// Reads a single configuration record rather than a list. DateTime, both shop name lines
        /// and Pass are required. The four mode passwords are read only when their elements exist,
        /// so missing ones keep their defaults.
        /// </summary>
        private IYapNETConfigParams XMlImportujSekcjeConfigParams(XmlNode _XMLSectionTmp)
        {
            XmlNode pEl = _XMLSectionTmp;
            IYapNETConfigParams _ReturnRecord = new YapNETConfigParams();
            string Pole = string.Empty;
            try
            {
                // Convert.ToBoolean accepts "true" or "false" in any letter case but throws on "1"
                // or "0".
                _ReturnRecord.DateTime = Convert.ToBoolean(pEl.SelectSingleNode("DateTime").InnerText);

                IYapDataTextAndFont pShopNameLine = new YapDataTextAndFont();
                pShopNameLine.Text = pEl.SelectSingleNode("ShopName").SelectSingleNode("Line1").SelectSingleNode("Text").InnerText;
                pShopNameLine.Font = pEl.SelectSingleNode("ShopName").SelectSingleNode("Line1").SelectSingleNode("Font").InnerText;
                _ReturnRecord.ShopNameLine1 = pShopNameLine;

                pShopNameLine = new YapDataTextAndFont();
                pShopNameLine.Text = pEl.SelectSingleNode("ShopName").SelectSingleNode("Line2").SelectSingleNode("Text").InnerText;
                pShopNameLine.Font = pEl.SelectSingleNode("ShopName").SelectSingleNode("Line2").SelectSingleNode("Font").InnerText;
                _ReturnRecord.ShopNameLine2 = pShopNameLine;

                _ReturnRecord.Password = pEl.SelectSingleNode("Pass").InnerText;

                if (pEl.SelectSingleNode("SModePassword") != null)
                {
                    _ReturnRecord.SModePassword = pEl.SelectSingleNode("SModePassword").InnerText;
                }

                if (pEl.SelectSingleNode("XModePassword") != null)
                {
                    _ReturnRecord.XModePassword = pEl.SelectSingleNode("XModePassword").InnerText;
                }

                if (pEl.SelectSingleNode("ZModePassword") != null)
                {
                    _ReturnRecord.ZModePassword = pEl.SelectSingleNode("ZModePassword").InnerText;
                }

                if (pEl.SelectSingleNode("PModePassword") != null)
                {
                    _ReturnRecord.PModePassword = pEl.SelectSingleNode("PModePassword").InnerText;
                }

            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie parametrów konfiguracyjnych: " + e.Message + Environment.NewLine + (_XMLSectionTmp != null ? _XMLSectionTmp.InnerText : ""), e);
            }

            return _ReturnRecord;
        }

        /// <summary>
        /// Generowanie listy etykiet
        /// </summary>
        /// <param name="XMLLabelSekcja">Sekcja danych etykiet</param>
        /// <returns>Lista etykiet</returns>
        private List<IYapNETLabel> XMlImportujSekcjeLabel(XmlNode XMLLabelSekcja)
        {
            // Reads Label elements. Optional settings are applied only when their element exists
            // and has text, so missing ones keep the defaults of a new YapNETLabel or
            // YapNETLabelItem. Required ones throw when missing.
            XmlNode _XMLSectionTmp = XMLLabelSekcja;

            List<IYapNETLabel> _ReturnData = new List<IYapNETLabel>();
            string Pole = string.Empty;
            try
            {
                IYapNETLabel pLabel;

                IYapNETLabelItem pPole;
                foreach (XmlNode pEl in _XMLSectionTmp.SelectNodes("Label"))
                {
                    pLabel = new YapNETLabel();
                    pLabel.LabelNumber = pEl.SelectSingleNode("LabelNumber").InnerText;
                    // Label Width and Height stay text, without the ',' to '.' change that the
                    // item coordinates get below.
                    pLabel.Width = pEl.SelectSingleNode("Width").InnerText;
                    pLabel.Height = pEl.SelectSingleNode("Height").InnerText;

                    if ((pEl.SelectSingleNode("GAP") != null) && (pEl.SelectSingleNode("GAP").InnerText != ""))
                    {
                        pLabel.GAP = pEl.SelectSingleNode("GAP").InnerText;
                    }

                    if ((pEl.SelectSingleNode("Name") != null) && (pEl.SelectSingleNode("Name").InnerText != ""))
                    {
                        pLabel.Name = pEl.SelectSingleNode("Name").InnerText;
                    }

                    if ((pEl.SelectSingleNode("BackFeed") != null) && (pEl.SelectSingleNode("BackFeed").InnerText != ""))
                    {
                        pLabel.BackFeed = pEl.SelectSingleNode("BackFeed").InnerText;
                    }

                    if ((pEl.SelectSingleNode("UseBackFeed") != null) && (pEl.SelectSingleNode("UseBackFeed").InnerText != ""))
                    {
                        pLabel.UseBackFeed = Convert.ToBoolean(pEl.SelectSingleNode("UseBackFeed").InnerText);
                    }

                    if ((pEl.SelectSingleNode("PrePrint") != null) && (pEl.SelectSingleNode("PrePrint").InnerText != ""))
                    {
                        pLabel.PrePrint = pEl.SelectSingleNode("PrePrint").InnerText;
                    }

                    if ((pEl.SelectSingleNode("GAP") != null) && (pEl.SelectSingleNode("GAP").InnerText != ""))
                    {
                        pLabel.GAP = pEl.SelectSingleNode("GAP").InnerText;
                    }

                    // Pola etykiety
                    foreach (XmlNode pEle in pEl.SelectSingleNode("Items").SelectNodes("Item"))
                    {
                        pPole = new YapNETLabelItem();

                        pPole.FieldName = pEle.SelectSingleNode("FieldName").InnerText;
                        // Replacing ',' before parsing with the invariant culture accepts both
                        // "12,5" and "12.5" as 12.5, whatever the current culture is.
                        pPole.X = Convert.ToDouble(pEle.SelectSingleNode("X").InnerText.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                        pPole.Y = Convert.ToDouble(pEle.SelectSingleNode("Y").InnerText.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                        pPole.FrameWidth = Convert.ToDouble(pEle.SelectSingleNode("Width").InnerText.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                        pPole.FrameHeight = Convert.ToDouble(pEle.SelectSingleNode("Height").InnerText.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);
                        pPole.Status = pEle.SelectSingleNode("Status").InnerText;
                        // Angle and FrameBorder are read with Convert.ToInt16 under the current
                        // culture and must be whole numbers that fit in a short.
                        pPole.Angle = Convert.ToInt16(pEle.SelectSingleNode("Angle").InnerText);
                        pPole.FrameBorder = Convert.ToInt16(pEle.SelectSingleNode("FrameBorder").InnerText);

                        if ((pEle.SelectSingleNode("CharSeparator") != null) && (pEle.SelectSingleNode("CharSeparator").InnerText != ""))
                        {
                            pPole.CharSeparator = pEle.SelectSingleNode("CharSeparator").InnerText;
                        }

                        if ((pEle.SelectSingleNode("WordWrap") != null) && (pEle.SelectSingleNode("WordWrap").InnerText != ""))
                        {
                            pPole.WordWrap = Convert.ToBoolean(pEle.SelectSingleNode("WordWrap").InnerText);
                        }

                        if ((pEle.SelectSingleNode("PrintCharSeparatorAtLineEnd") != null) && (pEle.SelectSingleNode("PrintCharSeparatorAtLineEnd").InnerText != ""))
                        {
                            pPole.PrintCharSeparatorAtLineEnd = Convert.ToBoolean(pEle.SelectSingleNode("PrintCharSeparatorAtLineEnd").InnerText);
                        }

                        if ((pEle.SelectSingleNode("IgnoreLinefeed") != null) && (pEle.SelectSingleNode("IgnoreLinefeed").InnerText != ""))
                        {
                            pPole.IgnoreLinefeed = Convert.ToBoolean(pEle.SelectSingleNode("IgnoreLinefeed").InnerText);
                        }

                        // ImageNumber and Font are required elements, even though export may write
                        // them empty.
                        pPole.ImageNumber = pEle.SelectSingleNode("ImageNumber").InnerText;
                        pPole.Font = pEle.SelectSingleNode("Font").InnerText;

                        // Tekst i czcionka
                        IYapDataTextAndFont Pole1;

                        foreach (XmlNode pEl2 in pEle.SelectSingleNode("Texts").SelectNodes("Item"))
                        {
                            Pole1 = new YapDataTextAndFont();

                            Pole1.Font = pEl2.SelectSingleNode("Font").InnerText;
                            Pole1.Text = pEl2.SelectSingleNode("Text").InnerText;

                            // Lines with empty text are dropped, so a field whose lines are all
                            // empty ends up with an empty TextList.
                            if (!(Pole1.Text == ""))
                            {
                                pPole.TextList.Add(Pole1);
                            }
                        }

                        pPole.NumberOfDigits = pEle.SelectSingleNode("NumberOfDigits").InnerText;
                        pPole.Alignment = pEle.SelectSingleNode("Alignment").InnerText;


                        // Fields with status NoPrint are parsed fully but not added to the label.
                        // Errors in them still fail the import, yet they do not appear in
                        // ItemsList.
                        if (pPole.Status != "NoPrint")
                        {
                            pLabel.ItemsList.Add(pPole);
                        }


                        // These optional values are set after the field was added to ItemsList.
                        // The list holds the same object, so the values still reach the label.
                        if ((pEle.SelectSingleNode("BarcodeSegmentType") != null) && (pEle.SelectSingleNode("BarcodeSegmentType").InnerText != ""))
                        {
                            pPole.BarcodeSegmentType = (YapBarcodeSegmentTypes)Enum.Parse(typeof(YapBarcodeSegmentTypes), pEle.SelectSingleNode("BarcodeSegmentType").InnerText);
                        }
                        if ((pEle.SelectSingleNode("BarcodeSizesType") != null)  && (pEle.SelectSingleNode("BarcodeSizesType").InnerText != ""))
						{ 
							pPole.BarcodeSizesType = (YapBarcodeSizesTypes)Enum.Parse(typeof(YapBarcodeSizesTypes), pEle.SelectSingleNode("BarcodeSizesType").InnerText);
                        }
                        if ((pEle.SelectSingleNode("CharMargin") != null) && (pEle.SelectSingleNode("CharMargin").InnerText != ""))
                        {
							pPole.CharMargin = Convert.ToInt32(pEle.SelectSingleNode("CharMargin").InnerText);
                        }
                        if ((pEle.SelectSingleNode("LineMargin") != null) && (pEle.SelectSingleNode("LineMargin").InnerText != ""))
                        {
                            pPole.LineMargin = Convert.ToInt32(pEle.SelectSingleNode("LineMargin").InnerText);
                        }
                        if ((pEle.SelectSingleNode("FontPriority") != null) && (pEle.SelectSingleNode("FontPriority").InnerText != ""))
                        {
                            pPole.FontPriority = pEle.SelectSingleNode("FontPriority").InnerText;
                        }
                        if ((pEle.SelectSingleNode("Linerless") != null) && (pEle.SelectSingleNode("Linerless").InnerText != ""))
                        {
                            pPole.Linerless = Convert.ToBoolean(pEle.SelectSingleNode("Linerless").InnerText);
                        }

                    }

                    _ReturnData.Add(pLabel);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie listy etykiet z XML: " + e.Message + Environment.NewLine + (_XMLSectionTmp != null ? _XMLSectionTmp.InnerText : ""), e);
            }


            return _ReturnData;
        }

        /// <summary>
        /// Reads preset keys from Item elements. Items with an empty Number are skipped before any
        /// other field is touched. Every other field except GroupNumber is required and parsed with
        /// Int32.Parse or Enum.Parse.
        /// </summary>
        private List<IYapNETPresetKey> XMlImportujSekcjePresetKeys(XmlNode XMLPresetKeysSekcja)
        {
            XmlNode _XMLSectionTmp = XMLPresetKeysSekcja;

            List<IYapNETPresetKey> _ReturnData = new List<IYapNETPresetKey>();
            string Pole = string.Empty;

            IYapNETPresetKey presetKey;
            XmlNode pElToDebug = null;
            try
            {
                foreach (XmlNode pElTmp in _XMLSectionTmp.SelectNodes("Item"))
                {
                    // If the Number element is missing, SelectSingleNode returns null and this
                    // check itself throws. At that point pElToDebug still points to the previous
                    // item.
                    if (pElTmp.SelectSingleNode("Number").InnerText == "")
                    {
                        continue;
                    }

                    pElToDebug = pElTmp;
                    presetKey = new YapNETPresetKey();
                    presetKey.PresetNumber = Int32.Parse(pElTmp.SelectSingleNode("Number").InnerText);
                    presetKey.PresetKeySwitch = pElTmp.SelectSingleNode("KeySwitch").InnerText;
                    presetKey.PresetStatus = (YapPresetStatusTypes)Int32.Parse(pElTmp.SelectSingleNode("Status").InnerText);
                    presetKey.PresetCSize = Int32.Parse(pElTmp.SelectSingleNode("CSize").InnerText);
                    presetKey.PresetName = pElTmp.SelectSingleNode("Name").InnerText;
                    presetKey.PresetRefererToFile = Int32.Parse(pElTmp.SelectSingleNode("RefererToFile").InnerText);
                    presetKey.PresetButtonWidth = Int32.Parse(pElTmp.SelectSingleNode("ButtonWidth").InnerText);
                    presetKey.PresetButtonHeight = Int32.Parse(pElTmp.SelectSingleNode("ButtonHeight").InnerText);
                    presetKey.SystemFile = pElTmp.SelectSingleNode("SystemFile").InnerText;
                    presetKey.Border = Int32.Parse(pElTmp.SelectSingleNode("Border").InnerText);
                    presetKey.ImageNumber = Int32.Parse(pElTmp.SelectSingleNode("ImageNumber").InnerText);
                    presetKey.ImageFile = pElTmp.SelectSingleNode("ImageFile").InnerText;
                    presetKey.DisplayNumber = Int32.Parse(pElTmp.SelectSingleNode("DisplayNumber").InnerText);
                    presetKey.PresetColor = (YapPresetColorTypes)Int32.Parse(pElTmp.SelectSingleNode("PresetColor").InnerText);
                    presetKey.PositionX = Int32.Parse(pElTmp.SelectSingleNode("PositionX").InnerText);
                    presetKey.PositionY = Int32.Parse(pElTmp.SelectSingleNode("PositionY").InnerText);
                    presetKey.PageNumber = Int32.Parse(pElTmp.SelectSingleNode("PageNumber").InnerText);
                    // Export writes the keyboard type as a number, and Enum.Parse accepts that
                    // numeric string as well as a member name.
                    presetKey.PresetType = (YapDataKeyboardTypeTypes)Enum.Parse(typeof(YapDataKeyboardTypeTypes), pElTmp.SelectSingleNode("PresetType").InnerText);

                    // Mechanical keys do not read GroupNumber at all, so their element may be
                    // missing. For other kinds an empty GroupNumber keeps the default and a
                    // missing one throws.
                    if (presetKey.PresetType != YapDataKeyboardTypeTypes.Mechanical)
                    {
                        if (pElTmp.SelectSingleNode("GroupNumber").InnerText != "")
                        {
                            presetKey.GroupNumber = Int32.Parse(pElTmp.SelectSingleNode("GroupNumber").InnerText);
                        }
                    }

                    _ReturnData.Add(presetKey);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie listy klawiatur funkcyjnych z XML: " + e.Message + Environment.NewLine + (pElToDebug != null ? pElToDebug.InnerText : ""), e);
            }


            return _ReturnData;
        }

        /// <summary>
        /// Generowanie listy urządzeń
        /// </summary>
        /// <param name="XMLDeviceSekcja">Sekcja danych urządzeń</param>
        /// <returns>Lista obiektów typu YapNETDevice</returns>
        private List<IYapNETDevice> XMLImportujSekcjeDevice(XmlNode XMLDeviceSekcja)
        {
            // Reads Device elements. Ip through GUID are required. The rest are read only when
            // present, and Dpi only when it also has text. Errors are rethrown with the failing
            // device's text.
            XmlNode _XMLSectionDeviceTmp = null;
            XmlNode _XMLSectionTmp = XMLDeviceSekcja;

            List<IYapNETDevice> _ReturnData = new List<IYapNETDevice>();

            try
            {
                YapNETDevice pDevice;
                foreach (var _XMLSectionDeviceTmpp in _XMLSectionTmp.SelectNodes("Device"))
                {
                    _XMLSectionDeviceTmp = (XmlNode)_XMLSectionDeviceTmpp;
                    pDevice = new YapNETDevice();
                    pDevice.IP = _XMLSectionDeviceTmp.SelectSingleNode("Ip").InnerText;
                    pDevice.Model = _XMLSectionDeviceTmp.SelectSingleNode("Model").InnerText;
                    pDevice.Interface = _XMLSectionDeviceTmp.SelectSingleNode("Interface").InnerText;
                    pDevice.Firmware = _XMLSectionDeviceTmp.SelectSingleNode("Firmware").InnerText;
                    pDevice.Name = _XMLSectionDeviceTmp.SelectSingleNode("Name").InnerText;
                    pDevice.Manufacturer = _XMLSectionDeviceTmp.SelectSingleNode("Manufacturer").InnerText;
                    pDevice.GUID = _XMLSectionDeviceTmp.SelectSingleNode("GUID").InnerText;

                    // An element that is present but empty makes bool.Parse throw, unlike Dpi,
                    // which also checks for empty text.
                    if (_XMLSectionDeviceTmp.SelectSingleNode("DeleteBlankLine") != null)
                    {
                        pDevice.DeleteBlankLine = bool.Parse(_XMLSectionDeviceTmp.SelectSingleNode("DeleteBlankLine").InnerText);
                    }

                    if (_XMLSectionDeviceTmp.SelectSingleNode("TCPPort") != null)
                    {
                        pDevice.TCPPort = _XMLSectionDeviceTmp.SelectSingleNode("TCPPort").InnerText;
                    }

                    if (_XMLSectionDeviceTmp.SelectSingleNode("FTPCommandPort") != null)
                    {
                        pDevice.FTPCommandPort = _XMLSectionDeviceTmp.SelectSingleNode("FTPCommandPort").InnerText;
                    }

                    if (_XMLSectionDeviceTmp.SelectSingleNode("FTPDataPortMIN") != null)
                    {
                        pDevice.FTPDataPortMIN = _XMLSectionDeviceTmp.SelectSingleNode("FTPDataPortMIN").InnerText;
                    }

                    if (_XMLSectionDeviceTmp.SelectSingleNode("FTPDataPortMAX") != null)
                    {
                        pDevice.FTPDataPortMAX = _XMLSectionDeviceTmp.SelectSingleNode("FTPDataPortMAX").InnerText;
                    }

                    if (_XMLSectionDeviceTmp.SelectSingleNode("FtpActiveModeIPAddressAutoMode") != null)
                    {
                        pDevice.FtpActiveModeIPAddressAutoMode = bool.Parse(_XMLSectionDeviceTmp.SelectSingleNode("FtpActiveModeIPAddressAutoMode").InnerText);
                    }

                    if (_XMLSectionDeviceTmp.SelectSingleNode("FtpActiveModeIPAddress") != null)
                    {
                        pDevice.FtpActiveModeIPAddress = _XMLSectionDeviceTmp.SelectSingleNode("FtpActiveModeIPAddress").InnerText;
                        if (pDevice.FtpActiveModeIPAddress == "")
                        {
                            // An empty active-mode address is replaced by the loopback address. A
                            // missing element leaves the property at its default.
                            pDevice.FtpActiveModeIPAddress = "127.0.0.1";
                        }
                    }

                    if (_XMLSectionDeviceTmp.SelectSingleNode("FtpActiveModeGetExternalIPAddressUrl") != null)
                    {
                        pDevice.FtpActiveModeGetExternalIPAddressUrl = _XMLSectionDeviceTmp.SelectSingleNode("FtpActiveModeGetExternalIPAddressUrl").InnerText;
                    }

                    if ((_XMLSectionDeviceTmp.SelectSingleNode("Dpi") != null)  && (_XMLSectionDeviceTmp.SelectSingleNode("Dpi").InnerText!=""))
                    {
                        // Int32.Parse uses the current culture and throws on non-numeric text such
                        // as "300dpi".
                        pDevice.DPI = Int32.Parse( _XMLSectionDeviceTmp.SelectSingleNode("Dpi").InnerText);
                    }

                    _ReturnData.Add(pDevice);
                }

                // The list is returned from inside the try, so every exception raised before it
                // passes through the catch below.
                return _ReturnData;
            }
            catch (Exception e)
            {
                // _XMLSectionDeviceTmp is still null if Devices is missing; the message then has no
                // device text.
                throw new Exception("Błąd generowania listy urządzeń: " + e.Message + Environment.NewLine + (_XMLSectionDeviceTmp != null ? _XMLSectionDeviceTmp.InnerText : ""), e);
            }



        }
        /// <summary>
        /// Reads each PLU. Every child node of Data is treated as a PLU, whatever its name.
        /// Required elements are read without null checks, and optional ones only when present and
        /// non-empty. One failure ends the whole import, with the failing PLU's text in the
        /// message.
        /// </summary>
        private List<IYapNETPlu> XMlImportujSekcjePLU(XmlNode XMLPluSekcja)
        {
            XmlNode _PluNode = XMLPluSekcja;

            List<IYapNETPlu> _ReturnData = new List<IYapNETPlu>();

            // Dodawanie listy danych do Dane/ReturnDane


            IYapNETPlu _PolePLU;
            XmlNode pElCommodityTexts;
            XmlNode pElIngredients;
            XmlNode pElSpecialMessages;

            string PluTimeHour = string.Empty;
            XmlNode pElToDebug = null;
            try
            {
                foreach (XmlNode pElTmp in _PluNode)
                {
                    pElToDebug = pElTmp;
                    // Tworzenie obiektu dla sekcji "PLU"
                    _PolePLU = new YapNETPlu();
                    _PolePLU.Plu = Int32.Parse(pElTmp.SelectSingleNode("PluNr").InnerText);

                    // Only the exact text "1" sets the flag. Anything else leaves the default of a
                    // new YapNETPlu.
                    if (pElTmp.SelectSingleNode("IsWeighted").InnerText == "1")
                    {
                        _PolePLU.IsWeighted = true;
                    }

                    _PolePLU.Label1Format = pElTmp.SelectSingleNode("Label1Format").InnerText;
                    _PolePLU.Label2Format = pElTmp.SelectSingleNode("Label2Format").InnerText;

                    if ((pElTmp.SelectSingleNode("LabelSubTotal") != null) && (pElTmp.SelectSingleNode("LabelSubTotal").InnerText != ""))
                    {
                        _PolePLU.LabelSubTotalFormat = pElTmp.SelectSingleNode("LabelSubTotal").InnerText;
                    }

                    if ((pElTmp.SelectSingleNode("LabelGrandTotal") != null) && (pElTmp.SelectSingleNode("LabelGrandTotal").InnerText != ""))
                    {
                        _PolePLU.LabelGrandTotalFormat = pElTmp.SelectSingleNode("LabelGrandTotal").InnerText;
                    }

                    if ((pElTmp.SelectSingleNode("Labeler") != null)  && (pElTmp.SelectSingleNode("Labeler").InnerText != ""))
                    {
						_PolePLU.Labeler = pElTmp.SelectSingleNode("Labeler").InnerText;
                    }

                    _PolePLU.BarcodeFormat = pElTmp.SelectSingleNode("BarcodeFormat").InnerText;
                    _PolePLU.EAN = pElTmp.SelectSingleNode("EAN").InnerText;

                    // Weight is the default barcode content. It is replaced only when
                    // BarcodeContent is present and has text, parsed by enum name.
                    _PolePLU.BarcodeRightSideContent = YapBarcodeRightSideContentType.Weight;
                    if ((pElTmp.SelectSingleNode("BarcodeContent") != null) && (pElTmp.SelectSingleNode("BarcodeContent").InnerText != ""))
                    {
                        _PolePLU.BarcodeRightSideContent = (YapBarcodeRightSideContentType)Enum.Parse(typeof(YapBarcodeRightSideContentType), pElTmp.SelectSingleNode("BarcodeContent").InnerText);
                    }

                    // Delete, like IsWeighted and Traceability, is a required element; only "1"
                    // sets it.
                    if (pElTmp.SelectSingleNode("Delete").InnerText == "1")
                    {
                        _PolePLU.Delete = true;
                    }

                    _PolePLU.Group = Convert.ToInt16(pElTmp.SelectSingleNode("Group").InnerText);

                    // XmlConvert.ToDecimal needs '.' as the separator, so "12,50" throws. The
                    // result is multiplied by 100 and cast to int, which drops any fraction:
                    // "12.50" gives 1250 and "12.505" gives 1250.
                    _PolePLU.Price = (int)((System.Xml.XmlConvert.ToDecimal(pElTmp.SelectSingleNode("Price").InnerText)) * 100);

                    if (pElTmp.SelectSingleNode("Tare").InnerText != string.Empty)
                    {
                        _PolePLU.Tare = XmlConvert.ToInt32(pElTmp.SelectSingleNode("Tare").InnerText);
                    }

                    _PolePLU.SellByDate = Convert.ToInt16(pElTmp.SelectSingleNode("SellByDate").InnerText);

                    PluTimeHour = pElTmp.SelectSingleNode("SellByTime").InnerText;
                    // Pads the time text on the left with '0' to 4 digits. The first two
                    // characters become hours and the next two minutes.
                    PluTimeHour = PluTimeHour.PadLeft(4, '0');
                    // For example "830" is padded to "0830" and becomes 8 hours 30 minutes. Longer
                    // text gives only its first four characters to the split, so "12345" gives
                    // 12:34. "99" becomes "0099", that is 0 hours and 99 minutes, which TimeSpan
                    // turns into 1:39.
                    _PolePLU.SellByTime = new TimeSpan(Int32.Parse(PluTimeHour.Substring(0, 2)), Int32.Parse(PluTimeHour.Substring(2, 2)), 0);

                    _PolePLU.UsedByDate = Convert.ToInt16(pElTmp.SelectSingleNode("UsedByDate").InnerText);

                    _PolePLU.PackedDate = Convert.ToInt16(pElTmp.SelectSingleNode("PackedDate").InnerText);

                    PluTimeHour = pElTmp.SelectSingleNode("PackedTime").InnerText;
                    PluTimeHour = PluTimeHour.PadLeft(4, '0');
                    // Packed time goes through the same padding and split as sell-by time.
                    _PolePLU.PackedTime = new TimeSpan(Int32.Parse(PluTimeHour.Substring(0, 2)), Int32.Parse(PluTimeHour.Substring(2, 2)), 0);

                    if (pElTmp.SelectSingleNode("Traceability").InnerText == "1")
                    {
                        _PolePLU.Traceability = true;
                    }

                    // Quantity is read with Convert.ToInt16 and must fit in a short.
                    _PolePLU.Quantity = Convert.ToInt16(pElTmp.SelectSingleNode("Quantity").InnerText);

                    _PolePLU.QuantitySymbol = pElTmp.SelectSingleNode("QuantitySymbol").InnerText;


                    pElCommodityTexts = pElTmp.SelectSingleNode("CommodityTexts");
					// A missing CommodityTexts makes the helper throw on a null node, so the
					// element is required even when it holds no lines.
					var lista = this.XMlImportujTekstZCzcianka(pElCommodityTexts);
					_PolePLU.CommodityTexts = lista;

					// LinearlessStatus sits inside the text section next to its Item lines, and is
					// read only when present.
					if (pElTmp.SelectSingleNode("CommodityTexts").SelectSingleNode("LinearlessStatus") != null)
                    {
						_PolePLU.CommodityTextsLinearlessStatus = Convert.ToBoolean(pElTmp.SelectSingleNode("CommodityTexts").SelectSingleNode("LinearlessStatus").InnerText);
                    }

                    pElIngredients = pElTmp.SelectSingleNode("Ingredients");
                    lista = this.XMlImportujTekstZCzcianka(pElIngredients);
                    _PolePLU.Ingredients = lista;
                    if (pElTmp.SelectSingleNode("Ingredients").SelectSingleNode("LinearlessStatus") != null)
                    {
                        _PolePLU.IngredientsLinearlessStatus = Convert.ToBoolean(pElTmp.SelectSingleNode("Ingredients").SelectSingleNode("LinearlessStatus").InnerText);
                    }

                    pElSpecialMessages = pElTmp.SelectSingleNode("SpecialMessages");
					lista = this.XMlImportujTekstZCzcianka(pElSpecialMessages);
					_PolePLU.SpecialMessages = lista;
					if (pElTmp.SelectSingleNode("SpecialMessages").SelectSingleNode("LinearlessStatus") != null)
                    {
                        _PolePLU.SpecialMessagesLinearlessStatus = Convert.ToBoolean(pElTmp.SelectSingleNode("SpecialMessages").SelectSingleNode("LinearlessStatus").InnerText);
                    }


                    XmlNode pImageNode = pElTmp.SelectSingleNode("Images");

                    int iligeObrazkow = 0;

                    IYapNETImageItem _PolePluImage;
                    // Each image Item is stored at the next index of Image, starting at 0. A parse
                    // error in Number or Image is swallowed, and the entry keeps the values of a
                    // new YapNETImageItem but still takes its slot.
                    foreach (XmlNode pListaEl in pImageNode.SelectNodes("Item"))
                    {
                        _PolePluImage = new YapNETImageItem();

                        try
                        {
                            Int32 _Numer = System.Convert.ToInt32(pListaEl.SelectSingleNode("Number").InnerText);
                            string _Image = pListaEl.SelectSingleNode("Image").InnerText;
                            
                            _PolePluImage.Numer = _Numer;
                            // Image receives the path text from the file, such as the BMP path
                            // written by export. The bitmap itself is not loaded here.
                            _PolePluImage.Image = _Image;
                        }
                        catch
                        {
                        }

                        _PolePLU.Image[iligeObrazkow] = _PolePluImage;

                        iligeObrazkow++;
                    }

                    // ImagePcScale, HtmlFileNamePCScale and VideoFileNamePCScale are required
                    // elements, even when empty. ImagePCScale receives the text as written, which
                    // for files from XMlEksportujSekcjePLU is the saved BMP path.
                    _PolePLU.ImagePCScale = pElTmp.SelectSingleNode("ImagePcScale").InnerText;
                    _PolePLU.HtmlFileNamePCScale = pElTmp.SelectSingleNode("HtmlFileNamePCScale").InnerText;
                    _PolePLU.VideoFileNamePCScale = pElTmp.SelectSingleNode("VideoFileNamePCScale").InnerText;

                    if ((pElTmp.SelectSingleNode("FreeCode") != null) && (pElTmp.SelectSingleNode("FreeCode").InnerText != ""))
                    {
                        _PolePLU.FreeCode = pElTmp.SelectSingleNode("FreeCode").InnerText;
                    }

                    if ((pElTmp.SelectSingleNode("MinWeight") != null) && (pElTmp.SelectSingleNode("MinWeight").InnerText != ""))
                    {
                        // MinWeight and MaxWeight map to WeightMin and WeightMax. Export does not
                        // write them.
                        _PolePLU.WeightMin = Convert.ToInt32(pElTmp.SelectSingleNode("MinWeight").InnerText);
                    }

                    if ((pElTmp.SelectSingleNode("MaxWeight") != null) && (pElTmp.SelectSingleNode("MaxWeight").InnerText != ""))
                    {
                        _PolePLU.WeightMax = Convert.ToInt32(pElTmp.SelectSingleNode("MaxWeight").InnerText);
                    }

                    // The InnerText test skips a Nutrition element with no text inside, such as
                    // the empty one export writes for a PLU without nutrients.
                    if ((pElTmp.SelectSingleNode("Nutrition") != null) && (pElTmp.SelectSingleNode("Nutrition").InnerText != ""))
                    {

                        IYapNETNutritionItem _NutritionItem = null;

                        foreach (XmlNode pListaEl in pElTmp.SelectSingleNode("Nutrition").SelectNodes("Item"))
                        {
                            _NutritionItem = new YapNETNutritionItem();

                            // Key and QuantityUnit must match enum member names exactly. An
                            // unknown name throws and fails the whole import.
                            _NutritionItem.Key = (YapNutritionFieldNames)Enum.Parse(typeof(YapNutritionFieldNames), pListaEl.SelectSingleNode("Key").InnerText);
                            _NutritionItem.CustomName = pListaEl.SelectSingleNode("CustomName").InnerText;
                            _NutritionItem.Percentage = System.Convert.ToDouble(pListaEl.SelectSingleNode("Percentage").InnerText);
                            // Quantity is read with a '.' or ',' decimal separator under any culture.
                            // Percentage is parsed with the current culture.
                            _NutritionItem.Quantity = System.Convert.ToDouble(pListaEl.SelectSingleNode("Quantity").InnerText.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
                            _NutritionItem.QuantityUnit = (YapNutritionUnitSymbolTypes)Enum.Parse(typeof(YapNutritionUnitSymbolTypes), (pListaEl.SelectSingleNode("QuantityUnit").InnerText));

                            _PolePLU.NutritionList.Add(_NutritionItem);
                        }
                    }

                    // The element name is PlutextStartIndex with a lower-case t, and name matching
                    // is case-sensitive.
                    if ((pElTmp.SelectSingleNode("PlutextStartIndex") != null) && (pElTmp.SelectSingleNode("PlutextStartIndex").InnerText != ""))
                    {
                        _PolePLU.PluTextStartIndex = System.Convert.ToInt32(pElTmp.SelectSingleNode("PlutextStartIndex").InnerText);
                    }

                    if ((pElTmp.SelectSingleNode("AdditionalBarcodeFormats") != null) && (pElTmp.SelectSingleNode("AdditionalBarcodeFormats").InnerText != ""))
                    {
                        XmlNode pAdditionalBarcodeFormatsNode = pElTmp.SelectSingleNode("AdditionalBarcodeFormats");

                        IYapNETAdditionalBarcodeFormatsItem _BarcodeFormatItem = null;
                        foreach (XmlNode pListaEl in pAdditionalBarcodeFormatsNode.SelectNodes("Item"))
                        {
                            _BarcodeFormatItem = new YapNETAdditionalBarcodeFormatsItem();

                            // The entry is added to the list before its fields are filled. The
                            // list holds the same object, so the values set below still appear in
                            // it.
                            _PolePLU.AdditionalBarcodeFormatsList.Add(_BarcodeFormatItem);

                            _BarcodeFormatItem.Type = pListaEl.SelectSingleNode("Type").InnerText;

                            if ((_BarcodeFormatItem.Type == "Code128") || (_BarcodeFormatItem.Type == "EAN128"))
                            {
                                _BarcodeFormatItem.Number = Convert.ToInt32(pListaEl.SelectSingleNode("Number").InnerText);
                            }
                            else
                            {
                                _BarcodeFormatItem.BarcodeFormat = pListaEl.SelectSingleNode("BarcodeFormat").InnerText;
                                _BarcodeFormatItem.BarcodeContent = pListaEl.SelectSingleNode("BarcodeContent").InnerText;
                                _BarcodeFormatItem.EAN = pListaEl.SelectSingleNode("EAN").InnerText;
                            }
                        }
                    }

                    if ((pElTmp.SelectSingleNode("TemperatureMin") != null) && (pElTmp.SelectSingleNode("TemperatureMin").InnerText != ""))
                    {
                        // Temperatures stay text here. They are parsed only for the swap check
                        // further down.
                        _PolePLU.TemperatureMin = pElTmp.SelectSingleNode("TemperatureMin").InnerText;
                    }
                    if ((pElTmp.SelectSingleNode("TemperatureMax") != null) && (pElTmp.SelectSingleNode("TemperatureMax").InnerText != ""))
                    {
                        _PolePLU.TemperatureMax = pElTmp.SelectSingleNode("TemperatureMax").InnerText;
                    }


                    //<TemperatureText>
                    //  <Text>Text</Text>
                    //  <FontSize>SmallFont</FontSize>
                    //</TemperatureText>
                    if ((pElTmp.SelectSingleNode("TemperatureText") != null) && (pElTmp.SelectSingleNode("TemperatureText").InnerText != ""))
                    {
                        YapDataTextAndFont _YapDataTextAndFont = new YapDataTextAndFont();

                        _YapDataTextAndFont.Text = pElTmp.SelectSingleNode("TemperatureText").SelectSingleNode("Text").InnerText;
                        _YapDataTextAndFont.Font = pElTmp.SelectSingleNode("TemperatureText").SelectSingleNode("FontSize").InnerText;
                        _PolePLU.TemperatureText = _YapDataTextAndFont;
                    }

                    //<TemperatureTexts>
                    //  <Item>
                    //      <Text>Text</Text>
                    //      <FontSize>SmallFont</FontSize>
                    //  </Item>
                    //  <Item>
                    //      <Text>Text</Text>
                    //      <FontSize>SmallFont</FontSize>
                    //  </Item>
                    //</TemperatureTexts>
                    if ((pElTmp.SelectSingleNode("TemperatureTexts") != null) && (pElTmp.SelectSingleNode("TemperatureTexts").InnerText != ""))
                    {
                        List<IYapDataTextAndFont> _YapDataTextAndFontList = new List<IYapDataTextAndFont>();
                        // TemperaturesText is replaced only when TemperatureTexts has text.
                        // Otherwise it keeps its default value.
                        _PolePLU.TemperaturesText = _YapDataTextAndFontList;

                        foreach (XmlNode pXNode in pElTmp.SelectSingleNode("TemperatureTexts").SelectNodes("Item"))
                        {
                            YapDataTextAndFont pTemperatureText = new YapDataTextAndFont();
                            _YapDataTextAndFontList.Add(pTemperatureText);
                            pTemperatureText.Text = pXNode.SelectSingleNode("Text").InnerText;
                            pTemperatureText.Font = pXNode.SelectSingleNode("FontSize").InnerText;
                        }
                    }


                    if ((pElTmp.SelectSingleNode("Advertisement") != null) && (pElTmp.SelectSingleNode("Advertisement").InnerText != ""))
                    {
                        //<Advertisement>
                        //<Item>
                        //<Text>test 1 rekalma plu </Text>
                        //<FontSize>NormalFont</FontSize>
                        //</Item>
                        //</Advertisement>
                        IYapNETAdvertisement pAdvertisement = null;
                        pAdvertisement = new YapNETAdvertisement();
                        // A PLU's own advertisement takes its label number from Label1Format and
                        // its text number from the PLU number. XMLImportuj then collects it into
                        // the file-level advertisement list.
                        pAdvertisement.LabelNumber = _PolePLU.Label1Format;
                        pAdvertisement.TextNumber = _PolePLU.Plu;

                        foreach (XmlNode pXNode in pElTmp.SelectSingleNode("Advertisement").SelectNodes("Item"))
                        {
                            YapDataTextAndFont pItem = new YapDataTextAndFont();
                            pItem.Text = pXNode.SelectSingleNode("Text").InnerText;
                            pItem.Font = pXNode.SelectSingleNode("FontSize").InnerText;
                            pAdvertisement.TextLineList.Add(pItem);
                        }
                        _PolePLU.Advertisement = pAdvertisement;
                    }

                    if ((pElTmp.SelectSingleNode("SecondNames") != null) && (pElTmp.SelectSingleNode("SecondNames").InnerText != ""))
                    {
                        IYapNETSecondName pSecondName = null;
                        pSecondName = new YapNetSecondName();
                        // Second names are numbered by the PLU number, like advertisements and
                        // shop names, and are collected into a file-level list by XMLImportuj.
                        pSecondName.SecondNameNumber = _PolePLU.Plu;

                        foreach (XmlNode pXNode in pElTmp.SelectSingleNode("SecondNames").SelectNodes("Item"))
                        {
                            YapDataTextAndFont pItem = new YapDataTextAndFont();
                            pItem.Text = pXNode.SelectSingleNode("Text").InnerText;
                            pItem.Font = pXNode.SelectSingleNode("FontSize").InnerText;
                            pSecondName.TextLineList.Add(pItem);
                        }
                        _PolePLU.SecondName = pSecondName;
                    }


                    // Min and Max are swapped when both are set, differ, and Max is numerically
                    // lower. For example Min "5" and Max "-2" become Min "-2" and Max "5".
                    // Int32.Parse throws on non-integers such as "4.5", which fails the whole
                    // import.
                    if ((_PolePLU.TemperatureMax != _PolePLU.TemperatureMin) && (_PolePLU.TemperatureMin != "") && (_PolePLU.TemperatureMax != ""))
                    {
                        if (Int32.Parse(_PolePLU.TemperatureMax) < Int32.Parse(_PolePLU.TemperatureMin))
                        {
                            string tempStr = _PolePLU.TemperatureMin;
                            _PolePLU.TemperatureMin = _PolePLU.TemperatureMax;
                            _PolePLU.TemperatureMax = tempStr;
                        }
                    }


                    if ((pElTmp.SelectSingleNode("ShopNames") != null) && (pElTmp.SelectSingleNode("ShopNames").InnerText != ""))
                    {
                        //<ShopNames>
                        //   <Item>
                        //      <Text>1111</Text>
                        //      <FontSize>SmallBoldFont</FontSize>
                        //   </Item>
                        //</ShopNames>
                        IYapNETShopName pShopName = null;
                        pShopName = new YapNETShopName();
                        // The shop name takes the PLU number, matching how XMLImportuj gathers
                        // shop names per PLU.
                        pShopName.ShopNameNumber = _PolePLU.Plu;

                        foreach (XmlNode pXNode in pElTmp.SelectSingleNode("ShopNames").SelectNodes("Item"))
                        {
                            YapDataTextAndFont pItem = new YapDataTextAndFont();
                            pItem.Text = pXNode.SelectSingleNode("Text").InnerText;
                            pItem.Font = pXNode.SelectSingleNode("FontSize").InnerText;
                            pShopName.TextLineList.Add(pItem);
                        }
                        _PolePLU.ShopName = pShopName;
                    }

                    _ReturnData.Add(_PolePLU);
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd generowanie listy plu z XML: " + e.Message + Environment.NewLine + (pElToDebug != null ? pElToDebug.InnerText : ""), e);
            }


            return _ReturnData;
        }

        /// <summary>
        /// Reads Item children with Text and FontSize. Empty texts become a single space, so a
        /// blank line keeps its place: lines "A", "", "B" come back as "A", " ", "B". A null
        /// section throws NullReferenceException.
        /// </summary>
        private List<IYapDataTextAndFont> XMlImportujTekstZCzcianka(XmlNode XMLSekcja)
        {
			var lista = new List<IYapDataTextAndFont>();

			IYapDataTextAndFont pDane;

            // Only direct Item children are taken, so a LinearlessStatus element in the same
            // section is ignored here.
            foreach (XmlNode pElData in XMLSekcja.SelectNodes("Item"))
            {
                pDane = new YapDataTextAndFont();
                pDane.Text = pElData.SelectSingleNode("Text").InnerText;
                pDane.Font = pElData.SelectSingleNode("FontSize").InnerText;

                lista.Add(pDane);
            }

            if (lista.Count > 0)
            {
                for (int i = 0; i < lista.Count; i++)
                {
                    pDane = lista[i];

                    if (pDane.Text == "")
                    {
                        pDane.Text = " ";
                    }
                }
            }

            return lista;
        }
        #endregion

        #region LOG - RAPORT

        /// <summary>
        /// Generwoanie pliku z logami do programu AlvirelErr
        /// </summary>
        /// <param name="Dane">Lista zdarzen do przetworzenia/zapisania</param>
        private void RaportPlikGeneruj(List<DataObjects.LogStatus.IYapLogStatus> Dane)
        {

            // Budowanie ścieżki do pliku
            var builder = new UriBuilder(Assembly.GetEntryAssembly().Location);
            // Writes the transfer log file into the directory of the entry assembly. Any existing
            // file is deleted, then one line is written per status entry. Errors here reach
            // RaportGeneruj, which logs them.
            string plik = "";
            // Location is passed through UriBuilder, and UnescapeDataString turns escapes such as
            // "%20" back into characters, so a directory containing spaces still gives a usable
            // path.
            plik += Path.GetDirectoryName(
                         System.Uri.UnescapeDataString(builder.Path));
            plik += @"\Synenia.Driver.YapNetDriverApp.Transfer.log";

            if (File.Exists(plik))
            {
                File.Delete(plik);
            }

            // The writer uses the code page 1250 encoding and replaces the file's contents.
            StreamWriter w = new StreamWriter(plik, false, System.Text.Encoding.GetEncoding(1250));

            String Napis = "";

            foreach (var pEle in Dane)
            {
                Napis = "";
                // Each line holds the message prefix and a tab, then the device ID and the error
                // description separated by " : " inside angle brackets.
                Napis += "Błąd transmisji nr FE\t<" + pEle.UrzadzenieID + " : " + pEle.BladOpis + ">";
                w.WriteLine(Napis);
            }

            w.Close();
        }


        /// <summary>
        /// Generowanie pliku LOGU. Logowanie statystyki pomiaru
        /// </summary>
        /// <param name="Dane">Lista zdarzen do przetworzenia/zapisania</param>
        public void RaportGeneruj(List<DataObjects.LogStatus.IYapLogStatus> Dane)
        {


            // Logs an overall result, each error, a note about file logging, the file step and a
            // closing marker, in that order. A non-empty list gives a Warning followed by one
            // Error entry per item, with file name, device ID, device name and description. An
            // empty list gives one Information entry instead. Dane must not be null.
            if (Dane.Count != 0)
            {
                this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "Komunikacja zakończona z błędami.");

                foreach (var pEle in Dane)
                {
                    this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, pEle.PlikNazwa, pEle.UrzadzenieID, pEle.UrzadzenieNazwa, pEle.BladOpis);
                }

            }
            else
            {
                this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Komunikacja zakończona bez błędów.");
            }

            this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", "", "", "Logowanie do pliku.");

            try
            {
                // Exceptions from the file step are caught and logged as errors, so this method
                // returns normally even when the file cannot be written.
                RaportPlikGeneruj(Dane);
            }
            catch (Exception e)
            {
                this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Error, DateTime.Now, "", "", "", "Błąd generowania pliku LOG: " + e.Message + ".");
            }

            // The closing marker is logged in every case, after the file step has succeeded or
            // failed.
            this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Warning, DateTime.Now, "", "", "", "#### Operacja zakończona.");
        }

        #endregion

        /// <summary>
        /// Creates an empty object for a type key. The key may belong to either of two enums. An
        /// unknown member of either enum throws, while any other object, including null, returns
        /// null.
        /// </summary>
        public object GenerujObiekt(object Typ)
        {
            object pItem = null;

            // The two checks test different enum types, so at most one of the switches runs for a
            // given key.
            if ((Typ is YapDataInterfaceObjectTypes))
            {
                switch ((YapDataInterfaceObjectTypes)Typ)
                {
                    case YapDataInterfaceObjectTypes.TextAndFont:
                        pItem = new YapDataTextAndFont();
                        break;

                    case YapDataInterfaceObjectTypes.TextAndFontLable:
                        pItem = new YapDataTextAndFontLabel();
                        break;
                    default:
                        throw new Exception("Nieznany typ obiektu: " + Typ.ToString());
                }
            }


            if ((Typ is YapNETObjectTypes))
            {
                switch ((YapNETObjectTypes)Typ)
                {
                    case YapNETObjectTypes.Device:
                        pItem = new YapNETDevice();
                        break;
                    case YapNETObjectTypes.CuttingHallsItem:
                        pItem = new YapNETCuttingHallsItem();
                        break;
                    case YapNETObjectTypes.File:
                        pItem = new YapNET_File();
                        break;
                    case YapNETObjectTypes.ImageItem:
                        pItem = new YapNETImageItem();
                        break;
                    case YapNETObjectTypes.Label:
                        pItem = new YapNETLabel();
                        break;
                    case YapNETObjectTypes.LabelItem:
                        pItem = new YapNETLabelItem();
                        break;
                    case YapNETObjectTypes.PLU:
                        pItem = new YapNETPlu();
                        break;
                    case YapNETObjectTypes.PresetKey:
                        pItem = new YapNETPresetKey();
                        break;
                    case YapNETObjectTypes.RTReceiptBufferFile:
                        pItem = new YapNETRTReceiptBufferFile();
                        break;
                    case YapNETObjectTypes.RTReceiptBufferFileItem:
                        pItem = new YapNETRTReceiptBufferFileItem();
                        break;
                    case YapNETObjectTypes.TraceabiltyItem:
                        pItem = new YapNETTraceabilityItem();
                        break;
                    case YapNETObjectTypes.PLUTexts:
                        pItem = new YapNETPluTexts();
                        break;
                    case YapNETObjectTypes.AICode:
                        pItem = new YapNETAiCode();
                        break;
                    case YapNETObjectTypes.AICodeItem:
                        pItem = new YapNETAiCodeItem();
                        break;
                    case YapNETObjectTypes.Barcode:
                        pItem = new YapNETBarcode();
                        break;
                    case YapNETObjectTypes.BarcodeItem:
                        pItem = new YapNETBarcodeItem();
                        break;
                    case YapNETObjectTypes.AdditionalBarcodeFormats:
                        pItem = new YapNETAdditionalBarcodeFormatsItem();
                        break;

                    default:
                        throw new Exception("Nieznany typ obiektu: " + Typ.ToString());


                }
            }

            return pItem;
        }

        /// <summary>
        /// Pings every device in the data object's list 10 times in a row and logs one Information
        /// entry per device with its IP and name. A device counts as online when at least 70
        /// percent of the pings answer: 8 of 10 gives 80 and ONLINE, 6 of 10 gives 60 and OFFLINE.
        /// Nothing is returned.
        /// </summary>
        public void DeviceOnLineCheck()
        {
            IYapNetKontroler netKontroler = new YapToolsController().NetKontroler();

            int i = 0;
            int count = 10;
            int okCount = 0;
            string itemMessage;


            // Uses the field directly, so the device list must have been set or imported before
            // this call.
            foreach (IYapNETDevice item in this._DaneObiekt.DeviceList)
            {
                okCount = 0;

                for (i = 0; i < count; i++)
                {
                    if (netKontroler.Ping(item.IP))
                    {
                        okCount++;
                    }
                }

                itemMessage = "";
                itemMessage += "Sprawdzenie status online: ";
                // The cast to double makes the division fractional. With integer division, 6 / 10
                // would give 0.
                if ((okCount / ((double)count) * 100) >= 70)
                {
                    itemMessage += "ONLINE";
                }
                else
                {
                    itemMessage += "OFFLINE";
                }

                this._YapLogController.LogAplikacjaDodaj(EventLogEntryType.Information, DateTime.Now, "", item.IP, item.Name, itemMessage);
            }


        }


    }
}
