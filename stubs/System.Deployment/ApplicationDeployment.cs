// Stand-in for ClickOnce (System.Deployment.Application), which Mono does not have.
// It holds only what the option board CPS reads: the program is never ClickOnce-deployed here.
namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        public static bool IsNetworkDeployed
        {
            get { return false; }
        }
    }
}
