using System.Drawing;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// The customer display of DisplayForm laid out for a screen in portrait position: the same
    /// advertising pictures, till lines and promo text.
    /// </summary>
    public class DisplayFormVert : DisplayForm
    {
        public DisplayFormVert(FbConnection vfdbcon, VFUtils vfu) : base(vfdbcon, vfu)
        {
            ClientSize = new Size(600, 1024);
            Text = "Display client (vertical)";
        }
    }
}
