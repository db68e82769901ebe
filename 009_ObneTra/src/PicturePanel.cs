/*
 * Scrollable, double-buffered panel that centers its background image and allows transparent back
 * colors; its background image property simply passes values through to the base panel.
 */
using System.Drawing;
using System.Windows.Forms;
namespace ObneTra {
internal class PicturePanel : Panel
{
    public PicturePanel()
    {

        this.DoubleBuffered = true;
        this.AutoScroll = true;
        this.BackgroundImageLayout = ImageLayout.Center;
        this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
    }


    public override Image BackgroundImage
    {
        get
        {
            return base.BackgroundImage;
        }
        set
        {
            base.BackgroundImage = value;
        }
    }

}
}
