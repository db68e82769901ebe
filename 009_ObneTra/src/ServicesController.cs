/*
 * Declares two enums: whether a bitmap write adds an image or clears all previous images, and a
 * choice between CodeA and CodeB.
 */
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Net.Sockets;
using System.Runtime.InteropServices.ComTypes;
using System.ServiceProcess;
using System.Windows.Forms;
using LansaNex;

namespace ObneTra
{
    public enum ECR_WriteBitmapMode
    {
        [Description("Add image")]
        ADD_IMAGE = 0,
        [Description("Clear all previous images")]
        RESET_IMAGES = 1
    }

    public enum CodeSet
    {
        CodeA,
        CodeB
    }
}
