/*
 * Event arguments carrying one settable string, Data, which stays null until assigned.
 */
namespace ElbeRix.Flow.Client.CE
{
    using System;

    public class BarcodeScannedEventArgs : EventArgs
    {
        private String data;
        public String Data { get { return this.data; } set { this.data = value; } }
    }
}
