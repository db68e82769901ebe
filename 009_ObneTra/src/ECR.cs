using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace ObneTra
{
    /// <summary>
    /// Success is 0 and every error is negative, so callers can test for a result below zero. The
    /// codes have gaps (-5002, -5004 and others are not listed), so casting an unlisted code gives
    /// an unnamed enum value.
    /// </summary>
    public enum ECR_ReturnCode
    {
        /// <summary>
        /// No errors
        /// </summary>
        [Description("No errors")]
        ECR_SUCCESS = 0x00000000,
        /// <summary>
        /// ECR device not connected
        /// </summary>
        [Description("ECR device not connected")]
        ECR_ERR_NO_DEVICE_FOUND = -5001,
        /// <summary>
        /// Error on write/read operation
        /// </summary>
        [Description("Error on write/read operation")]
        ECR_ERR_COMMUNICATION_ERROR = -5003,
        /// <summary>
        /// Internal error
        /// </summary>
        [Description("Internal error")]
        ECR_ERR_INTERNAL_ERROR = -5005,
        /// <summary>
        /// API parameter not valid
        /// </summary>
        [Description("API parameter not valid")]
        ECR_ERR_INVALID_PARAMETER = -5006,
        /// <summary>
        /// File content not valid
        /// </summary>
        [Description("File content not valid")]
        ECR_ERR_FILE_NOT_VALID = -5008,
        /// <summary>
        /// File not found or not accessible
        /// </summary>
        [Description("File not found or not accessible")]
        ECR_ERR_FILE_NO_EXIST = -5009,
        /// <summary>
        /// Invalid session handle value
        /// </summary>
        [Description("Invalid session handle value")]
        ECR_ERR_INVALID_HANDLE = -5010,
        /// <summary>
        /// Device is already in use by another app
        /// </summary>
        [Description("Device is already in use by another app")]
        ECR_ERR_DEVICE_BUSY = -5013,
        /// <summary>
        /// These two carry only a Description attribute, with no XML summary like the entries
        /// above.
        /// </summary>
        [Description("Error writing data")]
        ECR_ERR_WRITE = -5015,
        [Description("Error reading data")]
        ECR_ERR_READ = -5016
    }

    /// <summary>
    /// Written as seconds times 1000, so the default is 10000 and the Z report is 30000. The Z
    /// report gets the longer wait.
    /// </summary>
    public enum ECR_ReadTimeout
    {
        [Description("Default Read Timeout")]
        DEFAULT_READ_TIMEOUT = 10 * 1000,
        [Description("ZReport Read Timeout")]
        ZREPORT_READ_TIMEOUT = 30 * 1000
    }

    /// <summary>
    /// No explicit values, so NONE is 0, COM 1, USB 2 and SOCKET 3. Inserting a member shifts every
    /// later value.
    /// </summary>
    public enum ECR_PortType
    {
        PORT_TYPE_NONE,
        PORT_TYPE_COM,
        PORT_TYPE_USB,
        PORT_TYPE_SOCKET
    }

    /// <summary>
    /// 0 leaves command data untouched, and 1 converts it from UTF8 to CP1252 before sending.
    /// </summary>
    public enum ECR_Mode
    {
        /// <summary>
        /// Do not convert command data
        /// </summary>
        [Description("Do not convert command data")]
        NO_DATA_CONVERSION = 0x00,
        /// <summary>
        /// Convert command data from UTF8 to Windows CP1252
        /// </summary>
        [Description("Convert command data from UTF8 to Windows CP1252")]
        CONVERT_UTF8_TO_CP1252 = 0x01,
    }

    /// <summary>
    /// The values are 0 and 2; there is no member with value 1.
    /// </summary>
    public enum ECR_Flag
    {
        /// <summary>
        /// Parse data
        /// </summary>
        [Description("Parse data")]
        FLAG_NONE = 0x00,
        /// <summary>
        /// Do not parse data, returns ELA raw data
        /// </summary>
        [Description("Do not parse data, returns ELA raw data")]
        FLAG_RAW_DATA_ANSWER = 0x02,
    }
}
