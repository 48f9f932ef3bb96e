/*
 * Sends one plain email over SMTP, using settings stored by write-only properties. Every setting
 * defaults to an empty string and is read only when Send runs, so all must be set beforehand. The
 * port string is parsed at that moment.
 */
using System;
using System.Net;

namespace Synenia.YapTools.Email
{
    internal sealed class YapEmailKontroler : IYapEmailKontroler
    {
        public YapEmailKontroler()
        {
        }

        private string _Sender_EmailAddress = "";
        private string _SMTP_Address = "";
        private string _SMTP_Port = "";
        private string _SMTP_Login = "";
        private string _SMTP_Pass = "";
        private string _Sender_EmailTopic = "";

        public string Sender_EmailAddress { set { this._Sender_EmailAddress = value; } }
        public string SMTP_Address { set { this._SMTP_Address = value; } }
        public string SMTP_Port { set { this._SMTP_Port = value; } }
        public string SMTP_Login { set { this._SMTP_Login = value; } }
        public string SMTP_Pass { set { this._SMTP_Pass = value; } }
        public string Sender_EmailTopic { set { this._Sender_EmailTopic = value; } }

        public void Send(string Client, string Title, string Message)
        {
            SendSmtpClient(Client, Title, Message);
        }
        private void SendSmtpClient(string Client, string Title, string Message)
        {
            try
            {
                // SSL is always on, and the timeout is 120000 ms, which is two minutes. The using
                // block disposes the client once the send ends or fails.
                using (System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient(_SMTP_Address)
                {
                    Port = int.Parse(_SMTP_Port),
                    Credentials = new NetworkCredential(_SMTP_Login, _SMTP_Pass),
                    EnableSsl = true,
                    Timeout = 120000
                })
                {
                    smtp.Send(_Sender_EmailAddress, Client, Title, Message);
                }
            }
            catch (Exception ex)
            {
                // Every failure comes out as a plain Exception whose message adds the original
                // text, with the original kept as the inner exception. This includes a non-numeric
                // or empty port rejected by int.Parse.
                throw new Exception("Błąd wysłania wiadomości: " + ex.Message, ex);
            }
        }
    }
}
