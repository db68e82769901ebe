/*
 * Defines small enums: a service start mode, X and Z report kinds, and selectors for result,
 * cookie and post-data formats.
 */
using System;
using System.Drawing.Imaging;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices.ComTypes;
using System.ServiceProcess;
using System.Windows.Forms;

namespace ObneTra
{
    /// <summary>
    /// Values 2, 3 and 4 match the Windows service start types; 99 lies outside that set.
    /// </summary>
    public enum ServiceStartModeEx
    {
        Automatic = 2,
        Manual = 3,
        Disabled = 4,
        DelayedAutomatic = 99
    }

    public enum ReportMode
    {
        XDaily = 0,
        XPlu = 1,
        XCurrClerk = 2,
        XTime = 3,
        XDepart = 4,
        XGroup = 5,
        /// <summary>
        /// Each Z mode is six above its X counterpart, e.g. ZPlu 7 = XPlu 1 + 6.
        /// </summary>
        ZDaily = 6,
        ZPlu = 7,
        ZCurrClerk = 8,
        ZTime = 9,
        ZDepart = 10,
        ZGroup = 11
    }

    public enum ResultType
    {
        String,
        Byte
    }

    public enum ResultCookieType
    {
        String,
        CookieCollection
    }

    public enum PostDataType
    {
        String,
        Byte,
        FilePath
    }

}
