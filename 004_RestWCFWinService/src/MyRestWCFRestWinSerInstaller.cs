/*
 * Registers the service with the Windows install utility, which finds this class through
 * RunInstaller(true). A process installer runs the service under LocalSystem, and a service
 * installer sets its name, description and delayed automatic start; both are added to Installers
 * so they are applied together.
 */
using System;
using System.Configuration.Install;
using System.ServiceProcess;

namespace RestWCFWinService
{
    /// <summary>
    /// http://stackoverflow.com/questions/1195478/how-to-make-a-net-windows-service-start-right-after-the-installation
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
    public class MyRestWCFRestWinSerInstaller : System.Configuration.Install.Installer
    {
        private ServiceProcessInstaller process;
        private ServiceInstaller service;

        private String apiversion = "2.5.7";
        public MyRestWCFRestWinSerInstaller()
        {
            process = new ServiceProcessInstaller();
            process.Account = ServiceAccount.LocalSystem;
            service = new ServiceInstaller();
            service.ServiceName = "ELNOTIX Rest Api";
            // The version string is built into the description when installing, so changing
            // apiversion affects only new installs.
            service.Description = "ELNOTIX Technologies REST API Hosting on Windows Service v." + apiversion;
            service.StartType = ServiceStartMode.Automatic;
            service.DelayedAutoStart = true;
            Installers.Add(process);
            Installers.Add(service);
        }
    }
}
