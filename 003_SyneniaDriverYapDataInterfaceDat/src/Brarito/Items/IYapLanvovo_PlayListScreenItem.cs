/*
 * Describes one screen playlist entry with file names, a file number, a delay, and a start and end
 * time.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items {
    using System;

    /// <summary>
    /// Interfejs klasy YapLanvovo_PlayListScreenItem
    /// </summary>
    public interface IYapLanvovo_PlayListScreenItem {
        /// <summary>
        /// The start and end are System.DateTime values here. Nothing in the interface requires
        /// EndDateTime to come after StartDateTime.
        /// </summary>
        DateTime EndDateTime {
            get;
            set;
        }

        int FileNumber {
            get;
            set;
        }

        string HtmlFile {
            get;
            set;
        }

        DateTime StartDateTime {
            get;
            set;
        }

        string VideoFile {
            get;
            set;
        }

        int Delay {
            get;
            set;
        }
    }
}
