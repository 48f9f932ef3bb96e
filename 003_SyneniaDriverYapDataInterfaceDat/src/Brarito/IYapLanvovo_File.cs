/*
 * Declares the shape of one data file object as a set of read-write properties: configuration
 * parameters, lists of devices, PLUs, groups, preset keys and labels, a playlist with a per-PLU
 * playlist table, report data, and several type fields. Every member has both get and set, so an
 * implementer must let callers replace each list or value whole.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito {
    using System.Collections;
    using System.Collections.Generic;
    using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
    using Synenia.Driver.YapDataInterface.Enums;

    /// <summary>
    /// Interfejs klasy YapLanvovo_File
    /// </summary>
    public interface IYapLanvovo_File {
        IYapNETConfigParams ConfigParams {
            get;
            set;
        }

        List<IYapLanvovo_Device> DeviceList {
            get;
            set;
        }

        List<IYapLanvovo_DigiScales_Plu> DigiScalesPluList {
            get;
            set;
        }

        List<IYapLanvovo_Group> GroupsList {
            get;
            set;
        }

        List<IYapLanvovo_InScales> InScalesPluList {
            get;
            set;
        }

        YapDataActionTypes Polecenie {
            get;
            set;
        }

        List<IYapNETPresetKey> PresetKeyList {
            get;
            set;
        }

        YapDataTypes Type {
            get;
            set;
        }

        YapDataFileTypes DaneInterface {
            get;
            set;
        }

        List<IYapNETLabel> LabelList {
            get;
            set;
        }

        IYapLanvovo_PlayList PlayList {
            get;
            set;
        }

        /// <summary>
        /// A non-generic Hashtable, so the compiler checks neither keys nor values and readers must
        /// cast what they take out.
        /// </summary>
        Hashtable PlayListForPlu {
            get;
            set;
        }

        /// <summary>
        /// Typed as object, so a reader must know the concrete report type and cast to it.
        /// </summary>
        object ReportData {
            get;
            set;
        }

        /// <summary>
        /// Uses the same enum type as Type but is a separate value.
        /// </summary>
        YapDataTypes ClearDataType {
            get;
            set;
        }
    }
}
