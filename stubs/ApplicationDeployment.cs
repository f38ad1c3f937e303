// Stand-in for System.Deployment's ApplicationDeployment, which Mono does not have: this program
// is never network (ClickOnce) deployed here, so it always answers "not network deployed".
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
