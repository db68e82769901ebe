using System;
using System.IO;

namespace ObneTra
{
    /// <summary>
    /// Licence state. No licence format or key ships with this tree, so every copy starts
    /// unregistered (demo): RegisteredVersion and TrialVersion stay false and every
    /// ThisVersionCan_* flag keeps its default false. Nothing here grants a licence.
    /// </summary>
    public partial class VFUtils
    {
        /// <summary>Expiry of a trial licence; none is ever loaded, so it stays at its minimum.</summary>
        public DateTime TrialExpira = DateTime.MinValue;

        /// <summary>
        /// Sets the licence state for this start: unregistered (demo). The company name comes from
        /// MYFIRMA_DATA, or NumeFirmaDemo when none is entered.
        /// </summary>
        public void CheckRegistered()
        {
            RegisteredVersion = false;
            TrialVersion = false;
            BF_casa_sn_lic = "";
            string firma = DbString("CheckRegistered", "", "SELECT FIRST 1 NUMEFIRMA FROM MYFIRMA_DATA ORDER BY ID").Trim();
            NumeFirma = firma != "" ? firma : NumeFirmaDemo;
        }

        /// <summary>
        /// Days left on a trial licence (0 or less = expired). A copy without a trial licence
        /// (demo or final) has nothing that expires and gets 99999, the callers' "no count" value.
        /// </summary>
        public int CheckSerialExpire()
        {
            if (!TrialVersion) return 99999;
            return (int)Math.Floor((TrialExpira.Date - DateTime.Today).TotalDays);
        }

        /// <summary>
        /// The licensed-company check. There is no licensed company name to compare with, so it
        /// never reports a mismatch (the caller would otherwise overwrite every password).
        /// </summary>
        public bool HackFirma()
        {
            return false;
        }

        /// <summary>Writes this process's id, program, version, POS number and start time to log/process_info.txt.</summary>
        public void WriteProcessInfo()
        {
            try
            {
                string dir = root_path + "/log";
                if (!Directory.Exists(dir)) Directory.CreateDirectory(dir);
                System.Diagnostics.Process p = System.Diagnostics.Process.GetCurrentProcess();
                File.WriteAllText(dir + "/process_info.txt",
                    "PID=" + p.Id + Environment.NewLine +
                    "PROCESS=" + p.ProcessName + Environment.NewLine +
                    "SOFT=" + SoftName + " " + VersionNumber + "/" + BetaVersionNumber + Environment.NewLine +
                    "POSNR=" + posnr + Environment.NewLine +
                    "REGISTERED=" + RegisteredVersion + Environment.NewLine +
                    "START=" + DateTime.Now.ToString(dblongdateformat) + Environment.NewLine);
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::WriteProcessInfo" + e.ToString());
            }
        }

        /// <summary>Pharmacy mode from the FARMACIE setting.</summary>
        public void CheckIfFarmacie()
        {
            ModFarmacie = SET_FARMACIE();
        }

        /// <summary>Lot tracking mode from the LOTURI setting.</summary>
        public void CheckIfModLoturi()
        {
            ModLoturi = SET_LOTURI();
        }
    }
}
