namespace Synenia.Driver.YapDigiDevice.Enums
{
    /// <summary>
    /// Command byte written first in every TCP request; each value fits in one byte.
    /// </summary>
    public enum YapTcpCommandTypes : byte
    {
        SendRecord = 0x01,
        DeleteRecord = 0x02,
        DeleteAllRecords = 0x03,
        RetrieveRecord = 0x04,
        GetRecordsFromIndex = 0x05
    }
}
