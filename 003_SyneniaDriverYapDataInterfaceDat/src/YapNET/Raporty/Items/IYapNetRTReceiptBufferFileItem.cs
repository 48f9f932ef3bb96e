using System;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items
{
    /// <summary>
    /// Interfejs klasy YapNETRTReceiptBufferFileItem
    /// </summary>
    public interface IYapNetRTReceiptBufferFileItem
    {
        double ActualPrice { get; set; }
        int ClerkNumber { get; set; }
        int DepartmentNumber { get; set; }
        string EANData { get; set; }
        double GroupTotalAmount { get; set; }
        string IPAddress { get; set; }
        double ItemPriceAfterTotalRounding { get; set; }
        int ItemStatus { get; set; }
        int MainGroupNumber { get; set; }
        double NominalPrice { get; set; }
        int PluNumber { get; set; }
        double PriceAfterDiscountAndTax { get; set; }
        double PriceAfterSubtotalDiscount { get; set; }
        double PriceAfterUpOverride { get; set; }
        int PrintingClerkNumber { get; set; }
        double Profit { get; set; }
        int Quantity { get; set; }
        int ReceiptOrLabel { get; set; }
        int RecordNumber { get; set; }
        int ScaleNumber { get; set; }
        int StoreNumber { get; set; }
        DateTime TransactionDateTime { get; set; }
        double UnitPrice { get; set; }
        double UnitPriceAfterDiscount { get; set; }
        double UnitPriceDiscountAmount { get; set; }
        int Weight { get; set; }
    }
}
