/*
 * Delegate signature for handlers receiving BarcodeScannedEventArgs from a sender.
 */
namespace ElbeRix.Flow.Client.CE
{
    public delegate void BarcodeScannedEventHandler(object sender, BarcodeScannedEventArgs e);
}
