/*
 * A progress event raised by the company file service and the new company file helper. Handlers
 * receive the sender and a percent that cannot change after construction; the constructor accepts
 * any int.
 */
using System;

namespace VALNEVIK.Huxley.API.Services.Helpers.NewCompanyFileService
{
    public delegate void PercentCompleteEventHandler(object sender, PercentCompleteEventArgs e);

    public class PercentCompleteEventArgs : EventArgs
    {
        public PercentCompleteEventArgs(int percent)
        {
            Percent = percent;
        }

        public int Percent { get; private set; }
    }
}
