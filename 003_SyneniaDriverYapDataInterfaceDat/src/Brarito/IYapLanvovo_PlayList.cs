/*
 * Groups a device ID with three playlists: context-screen and full-screen lists of screen items,
 * and a list of PLU items. Their types come from the Items namespace.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito {
    using System.Collections.Generic;
    using Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items;

    /// <summary>
    /// Interfejs klasy YapLanvovo_PlayList
    /// </summary>
    public interface IYapLanvovo_PlayList {
        List<IYapLanvovo_PlayListScreenItem> ContextScreenPlayList {
            get;
            set;
        }

        string DeviceID {
            get;
            set;
        }

        List<IYapLanvovo_PlayListScreenItem> FullScreenPlayList {
            get;
            set;
        }

        /// <summary>
        /// All three lists are settable and may be null unless the implementation creates them.
        /// </summary>
        List<IYapLanvovo_PlayListPLUItem> PluPlayListList {
            get;
            set;
        }
    }
}
