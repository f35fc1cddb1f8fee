/*
 * NowForClient returns DateTime.Now, the local time of this machine.
 */
using System;

namespace VALNEVIK.Huxley.BusinessLayer.TimeServices
{
    public static class DateUtility
    {
        public static DateTime NowForClient()
        {
            return DateTime.Now;
        }
    }
}
