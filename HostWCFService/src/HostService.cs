/*
 * Forwards WCF Start and GetReport calls to an out-of-process COM object created from a fixed
 * CLSID. CreateServiceChannel returns an unopened ServiceHost for HostService at the given URL, so
 * the caller must open it.
 */
using System;
using System.ServiceModel;
using r = System.Runtime.InteropServices;

namespace HostWCFService
{
    public class HostService : IHostService
    {
        private OutProcHostLib.ISnifferHost host = null;
        /// <summary>
        /// Each service instance activates its own COM object, so a failed activation throws from
        /// this constructor.
        /// </summary>
        public HostService()
        {
            host = (OutProcHostLib.ISnifferHost)
                Activator.CreateInstance(Type.GetTypeFromCLSID(
                new Guid("89CF6513-3412-431F-84AA-4612C59E4E3D")));
        }
        public void Start(long interval)
        {
            // An interval outside int's range throws OverflowException and never reaches the host.
            host.Start(checked((int)interval));
        }
        public string[] GetReport()
        {
            // The cast yields null when the returned Array is not a string array, such as an
            // object array.
            string[] sa = host.GetReport() as string[];
            return sa;
        }
        public static ServiceHost CreateServiceChannel(string url)
        {
            // The second argument turns off reliable sessions.
            var wh = new WSHttpBinding(SecurityMode.Message,false);
            var u = new Uri(url);
            ServiceHost sh = new ServiceHost(typeof(HostService),u);
            sh.AddServiceEndpoint(typeof(IHostService),wh,u);
            return sh;
        }
    }
    [ServiceContract]
    public interface IHostService
    {
        [OperationContract]
        void Start(long interval);
        [OperationContract]
        string[] GetReport();
    }

}
namespace OutProcHostLib
{
    /// <summary>
    /// With TypeIdentifier, this interface is matched to the COM type through its Guid.
    /// </summary>
    [r::ComImport]
    [r::TypeIdentifier]
    [r::Guid("D47036B5-E390-48D3-95F1-3A1112F52198")]
    public interface ISnifferHost
    {
        [r::DispId(1)]
        void Start([r::In] int Interval);

        [r::DispId(2)]
        Array GetReport();
    }
}
