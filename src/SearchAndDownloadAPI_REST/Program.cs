/*
 * Hosts Service at the ServiceUrl app setting, then sleeps the main thread without end so the host
 * stays open until the process is stopped.
 */
using System;
using System.Configuration;
using System.ServiceModel.Web;
using System.Threading;

namespace SearchAndDownloadAPI_REST
{
    class Program
    {
        static void Main()
        {
            using (WebServiceHost host = new WebServiceHost(typeof(Service), new Uri(ConfigurationManager.AppSettings["ServiceUrl"])))
            {
                host.Open();
                Console.WriteLine("Listening on " + ConfigurationManager.AppSettings["ServiceUrl"]);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
