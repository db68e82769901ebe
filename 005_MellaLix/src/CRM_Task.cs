using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace MellaLix
{
    /// <summary>
    /// The CRM_SARCINI task editor (ObneTra.CRM_Contract) opened from a call line, with the
    /// caller's customer preset as the task's client and the dialog placed beside the line.
    /// </summary>
    public class CRM_Task : CRM_Contract
    {
        VFUtils vfu;

        public CRM_Task(FbConnection vfdbcon, VFUtils vfu, int crmid) : base(vfdbcon, vfu, crmid)
        {
            this.vfu = vfu;
        }

        static FieldInfo Field(string name) => typeof(CRM_Contract).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);

        /// <summary>The task's client (CRM_Contract's client choice and its name box).</summary>
        public int customerID
        {
            get { return (int)Field("sel_client_id").GetValue(this); }
            set
            {
                Field("sel_client_id").SetValue(this, value);
                ((TextBox)Field("box_client").GetValue(this)).Text = vfu.GetNumeDistribuitor(value);
            }
        }

        public void SetLocation(Point p)
        {
            StartPosition = FormStartPosition.Manual;
            Location = new Point(p.X < 0 ? 0 : p.X, p.Y);
        }
    }
}
