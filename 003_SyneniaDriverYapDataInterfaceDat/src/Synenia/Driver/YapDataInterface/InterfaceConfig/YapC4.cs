/*
 * Reads four application-scoped settings through ApplicationSettingsBase and exposes them through
 * one shared instance.
 */
using System.Configuration;

namespace Synenia.Driver.YapDataInterface.InterfaceConfig
{
    /// <summary>
    /// Ustawienia Brarito (pochodzenie towaru i WMI), czytane z pliku .config programu (applicationSettings).
    /// </summary>
    internal sealed class YapC4 : ApplicationSettingsBase
    {
        /// <summary>
        /// The instance is built once when the type initializes. Synchronized wraps it so that
        /// access from several threads is serialized.
        /// </summary>
        private static readonly YapC4 _Default = (YapC4)Synchronized(new YapC4());

        public static YapC4 Default
        {
            get { return _Default; }
        }

        /// <summary>
        /// When the config file has no entry, the DefaultSettingValue applies, so
        /// TraceabilityEnable reads as false.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool TraceabilityEnable
        {
            get { return (bool)this["TraceabilityEnable"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string TraceabilityFilePath
        {
            get { return (string)this["TraceabilityFilePath"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string WMINumber
        {
            get { return (string)this["WMINumber"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("0")]
        public int WMILabelTextID
        {
            // The indexer returns object, and the unboxing cast works because the setting is typed
            // int. A key that matches no setting name makes the indexer throw
            // SettingsPropertyNotFoundException.
            get { return (int)this["WMILabelTextID"]; }
        }
    }
}
