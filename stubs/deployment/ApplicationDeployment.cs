// System.Deployment.dll stand-in for Mono: Mono's own System.Deployment.dll is empty, so a method that names
// ClickOnce's ApplicationDeployment cannot even be compiled by Mono's JIT (TypeLoadException). ArrangePad names it
// to find its data folder when deployed by ClickOnce; here the program is never network deployed, as on Windows
// when it is started from its folder. Built by deployment.targets with version 4.0.0.0 and copied beside
// ArrangePad.dll, where Mono loads it in place of the framework's.
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Deployment.Application
{
    public sealed class ApplicationDeployment
    {
        ApplicationDeployment() { }

        public static bool IsNetworkDeployed { get { return false; } }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidDeploymentException("Application identity is not set."); }
        }

        public string DataDirectory { get { return null; } }
    }

    public class InvalidDeploymentException : SystemException
    {
        public InvalidDeploymentException(string message) : base(message) { }
    }
}
