/*
 * Exposes the e-mail report settings through ApplicationSettingsBase: a send flag, sender address
 * and topic, SMTP address, login, password and port, and two admin addresses. None of them has a
 * setter.
 */
using System.Configuration;

namespace Synenia.Driver.YapDataInterface.InterfaceConfig
{
    /// <summary>
    /// Ustawienia PelroRo (raport e-mail), czytane z pliku .config programu (applicationSettings).
    /// Bez wpisów EmailSendStatus = False, więc nic nie jest wysyłane.
    /// </summary>
    internal sealed class YapPelroRo : ApplicationSettingsBase
    {
        /// <summary>
        /// One synchronized instance is built at type initialization and shared by all callers
        /// through Default.
        /// </summary>
        private static readonly YapPelroRo _Default = (YapPelroRo)Synchronized(new YapPelroRo());

        public static YapPelroRo Default
        {
            get { return _Default; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("False")]
        public bool EmailSendStatus
        {
            // The cast unboxes the stored bool. The string key must match a declared setting name,
            // or the indexer throws SettingsPropertyNotFoundException, so renaming a property
            // means renaming its key too.
            get { return (bool)this["EmailSendStatus"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string Sender_EmailAddress
        {
            get { return (string)this["Sender_EmailAddress"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string Sender_EmailTopic
        {
            get { return (string)this["Sender_EmailTopic"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string SMTP_Address
        {
            get { return (string)this["SMTP_Address"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string SMTP_Login
        {
            get { return (string)this["SMTP_Login"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string SMTP_Pass
        {
            get { return (string)this["SMTP_Pass"]; }
        }

        /// <summary>
        /// The port is a string setting that defaults to "25", so code that needs a number must
        /// parse it and handle text that is not numeric.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("25")]
        public string SMTP_Port
        {
            get { return (string)this["SMTP_Port"]; }
        }

        /// <summary>
        /// The two admin addresses are separate fixed settings, so adding a third recipient needs a
        /// new property with its own attribute and key.
        /// </summary>
        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string Admin1_EmailAddress
        {
            get { return (string)this["Admin1_EmailAddress"]; }
        }

        [ApplicationScopedSetting, DefaultSettingValue("")]
        public string Admin2_EmailAddress
        {
            get { return (string)this["Admin2_EmailAddress"]; }
        }
    }
}
