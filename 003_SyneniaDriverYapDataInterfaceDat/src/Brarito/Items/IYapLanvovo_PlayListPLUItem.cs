/*
 * Pairs an HTML file name and a video file name with a list of PLU entries. Each PLU is stored as
 * a string, not a number.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items {
    using System.Collections.Generic;

    /// <summary>
    /// Interfejs klasy YapLanvovo_PlayListPLUItem
    /// </summary>
    public interface IYapLanvovo_PlayListPLUItem {
        string HtmlFile {
            get;
            set;
        }

        List<string> PluList {
            get;
            set;
        }

        string VideoFile {
            get;
            set;
        }
    }
}
