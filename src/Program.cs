#region Using

using System;
using System.ServiceModel;

#endregion

namespace CommonFramework
{
    public class Program
    {
        public static string DefaultAddress = "net.tcp://localhost:8523/VSBingService";

        /// <summary>
        /// Starts the back end at the address given as the first argument, else at DefaultAddress,
        /// and runs until Enter is pressed.
        /// </summary>
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : DefaultAddress;
            ServiceHost host = OpenHost(address);
            Console.WriteLine("Listening on " + address);
            Console.WriteLine("Press Enter to stop.");
            Console.ReadLine();
            host.Close();
        }

        /// <summary>
        /// Opens a ServiceHost for VSBingService with one IVSBingContract endpoint over the default
        /// net.tcp binding.
        /// </summary>
        public static ServiceHost OpenHost(string address)
        {
            ServiceHost host = new ServiceHost(typeof(VSBingService));
            host.AddServiceEndpoint(typeof(IVSBingContract), Utility.GetDefaultNetTcpBindingWCF(), address);
            host.Open();
            return host;
        }
    }
}
