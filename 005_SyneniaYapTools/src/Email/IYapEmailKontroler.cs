/*
 * Contract whose SMTP and sender settings have setters only, none readable, followed by Send
 * taking Client, Title and Message.
 */
namespace Synenia.YapTools.Email
{
    public interface IYapEmailKontroler
    {
        string Sender_EmailAddress { set; }
        string SMTP_Address { set; }
        string SMTP_Login { set; }
        string SMTP_Pass { set; }
        string SMTP_Port { set; }
        string Sender_EmailTopic { set; }

        void Send(string Client, string Title, string Message);
    }
}
