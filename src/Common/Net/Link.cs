/*
 * Opens a link through the shell with Process.Start; any text containing '@' is prefixed with
 * "mailto:" first. Failures are logged as warnings, not thrown.
 */
using Landevik.Common.Log;
using System;
using System.Diagnostics;

namespace Landevik.Common.Net
{
    public class Link
    {
        public static void Open(String RealLink)
        {
            try
            {
                if (RealLink.Contains("@"))
                    RealLink = "mailto:" + RealLink;

                Process.Start(RealLink);
            }
            catch (Exception ex)
            {
                LogManager.GetInstance(LogManager.DEFAULT_KEY).SetWarning("Link::Open", ex.ToString());
            }
        }
    }
}
