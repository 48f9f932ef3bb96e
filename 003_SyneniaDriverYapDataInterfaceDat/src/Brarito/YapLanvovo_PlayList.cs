/*
 * Holds playlist data for one DeviceID: two lists of screen items, ContextScreenPlayList and
 * FullScreenPlayList, and a list of PLU items. Each PLU item pairs an HTML file and a video file
 * with a PluList of strings. Every member is a field-backed property with a non-null default. No
 * code here orders, filters or checks the items, so timing and file use are left to whatever reads
 * these objects.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito {
    using Items;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Internal, while YapLanvovo_PlayListPLUItem below is public; outside code reaches the
    /// playlist only through IYapLanvovo_PlayList.
    /// </summary>
    internal class YapLanvovo_PlayList : IYapLanvovo_PlayList {
        /// <summary>
        /// The three lists are created by field initializers, so a new playlist has empty, not
        /// null, lists; the getters return the lists themselves.
        /// </summary>
        private List<Items.IYapLanvovo_PlayListScreenItem> _ContextScreenPlayList = new List<Items.IYapLanvovo_PlayListScreenItem>();
        public List<Items.IYapLanvovo_PlayListScreenItem> ContextScreenPlayList {
            get {
                return _ContextScreenPlayList;
            }

            set {
                _ContextScreenPlayList = value;
            }
        }

        /// <summary>
        /// Starts as ""; nothing here links it to IYapLanvovo_Device.DeviceID or checks it.
        /// </summary>
        private string _DeviceID = "";
        public string DeviceID {
            get {
                return _DeviceID;
            }

            set {
                _DeviceID = value;
            }
        }

        private List<IYapLanvovo_PlayListScreenItem> _FullScreenPlayList = new List<IYapLanvovo_PlayListScreenItem>();
        public List<Items.IYapLanvovo_PlayListScreenItem> FullScreenPlayList {
            get {
                return _FullScreenPlayList;
            }

            set {
                _FullScreenPlayList = value;
            }
        }

        private List<Items.IYapLanvovo_PlayListPLUItem> _PluPlayListList = new List<Items.IYapLanvovo_PlayListPLUItem>();
        public List<IYapLanvovo_PlayListPLUItem> PluPlayListList {
            get {
                return _PluPlayListList;
            }

            set {
                _PluPlayListList = value;
            }
        }
    }

    namespace Items {
        public class YapLanvovo_PlayListPLUItem : IYapLanvovo_PlayListPLUItem {
            /// <summary>
            /// HtmlFile and VideoFile start as "" and PluList as an empty list, so a new PLU item
            /// has no null members.
            /// </summary>
            private string _HtmlFile = "";
            public string HtmlFile {
                get {
                    return _HtmlFile;
                }

                set {
                    _HtmlFile = value;
                }
            }

            private List<string> _PluList = new List<string>();
            public List<string> PluList {
                get {
                    return _PluList;
                }

                set {
                    _PluList = value;
                }
            }

            private string _VideoFile = "";
            public string VideoFile {
                get {
                    return _VideoFile;
                }

                set {
                    _VideoFile = value;
                }
            }
        }

        internal class YapLanvovo_PlayListScreenItem : IYapLanvovo_PlayListScreenItem {
            /// <summary>
            /// Both times default to DateTime.MinValue; nothing in this class compares them or
            /// checks that StartDateTime comes before EndDateTime.
            /// </summary>
            private System.DateTime _EndDateTime = DateTime.MinValue;
            public System.DateTime EndDateTime {
                get {
                    return _EndDateTime;
                }

                set {
                    _EndDateTime = value;
                }
            }

            /// <summary>
            /// Starts at -1 rather than 0, so a default item can be told apart from one given file
            /// number 0.
            /// </summary>
            private int _FileNumber = -1;
            public int FileNumber {
                get {
                    return _FileNumber;
                }

                set {
                    _FileNumber = value;
                }
            }

            private string _HtmlFile = "";
            public string HtmlFile {
                get {
                    return _HtmlFile;
                }

                set {
                    _HtmlFile = value;
                }
            }

            private System.DateTime _StartDateTime = DateTime.MinValue;
            public System.DateTime StartDateTime {
                get {
                    return _StartDateTime;
                }

                set {
                    _StartDateTime = value;
                }
            }

            private string _VideoFile = "";
            public string VideoFile {
                get {
                    return _VideoFile;
                }

                set {
                    _VideoFile = value;
                }
            }

            /// <summary>
            /// Defaults to 1000 and is stored without any unit conversion or range check.
            /// </summary>
            private int _Delay = 1000;
            public int Delay {
                get {
                    return _Delay;
                }

                set {
                    _Delay = value;
                }
            }
        }
    }

}
