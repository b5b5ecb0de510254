using System;

namespace Garbebex.Shared.Common
{
    // ------------------------------------------------------------------------------
    /// <summary>
    /// Database version enumerator.
    /// </summary>
    // ------------------------------------------------------------------------------
    public enum DatabaseVersion
    {
        /// <summary>
        /// MSSQL2000 Version.
        /// </summary>
        MSSQL2000, //8.x.x

        /// <summary>
        /// MSSQL2005 Version
        /// </summary>
        MSSQL2005, //9.x.x

        /// <summary>
        /// MSSQL2008 Version
        /// </summary>
        MSSQL2008, //10.0.x

        /// <summary>
        /// MSSQL2008 R2 Version
        /// </summary>
        MSSQL2008R2, //10.50.x

        /// <summary>
        /// This version can be MSSQLExpress, MSSQLCompact or another version
        /// </summary>
        OTHER
    }

    // ------------------------------------------------------------------------------
    /// <summary>
    /// LogType enumarator
    /// </summary>
    // ------------------------------------------------------------------------------
    public enum LogLevel
    {
        /// <summary>
        /// Debug level of logging
        /// </summary>
        DEBUG,
        /// <summary>
        /// Information level of logging
        /// </summary>
        INFO,
        /// <summary>
        /// Warning level of logging
        /// </summary>
        WARNING,
        /// <summary>
        /// Error level of logging
        /// </summary>
        ERROR,
        /// <summary>
        /// Fatal level of logging
        /// </summary>
        FATAL
    }

    // ------------------------------------------------------------------------------
    /// <summary>
    /// Enum for the OS Version.
    /// </summary>
    // ------------------------------------------------------------------------------
    public enum OSVersion
    {
        /// <summary>
        /// Zero is the default value of the enum, so an unassigned OSVersion field reads as
        /// UNKNOWN.
        /// </summary>
        UNKNOWN = 0,
        NT351 = 1,
        NT40 = 2,
        WIN2000 = 3,
        WINXP = 4,
        SERVER2003 = 5,
        /// <summary>
        /// One member stands for both releases, so this value alone cannot tell them apart.
        /// </summary>
        VISTA_SERVER2008 = 6,
        /// <summary>
        /// Values are fixed explicitly so ints cast to this enum map the same way; an int above 7
        /// still casts without error but matches no named member.
        /// </summary>
        WIN7_SERVER2008R2 = 7
    }

    /// <summary>
    /// Represents which Platform target will be used at runtime.
    /// </summary>
    public enum TargetPlatform
    {
        /// <summary>
        /// 32-bit X86 platform.
        /// </summary>
        X86,

        /// <summary>
        /// 64-bit X64 platform.
        /// </summary>
        X64
    };
}
