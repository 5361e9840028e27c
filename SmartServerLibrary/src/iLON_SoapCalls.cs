/*
 * Keeps one static WCF client for a SmartServer's SOAP interface. BindClientToSmartServer builds
 * it for a given IP address over basic HTTP with Basic user-name credentials. Every call in
 * between goes through _iLON, and CloseBindingToSmartServer shuts the client and sets the field
 * back to null.
 */
using System.ServiceModel;

namespace SmartServer_Library
{
    public class iLON_SoapCalls
    {
        public static string _iLonEndpointIpAddress = "192.168.1.26";

        public static ServiceReferenceLNS.LnsProxyServiceClient _iLON = null;

        public static void BindClientToSmartServer(string ip)
        {
            _iLonEndpointIpAddress = ip;
            BasicHttpBinding binding = new BasicHttpBinding() { Namespace = "http://wsdl.echelon.com/web_services_ns/ilon100/v4.0/message/" };
            EndpointAddress endpointAddress = new EndpointAddress(@"http://" + _iLonEndpointIpAddress + @"/WSDL/iLON100.wsdl");
            // Allows responses of up to 65,535,000 bytes, far above the binding's default limit of
            // 65,536.
            binding.MaxReceivedMessageSize = 65535000;
            _iLON = new ServiceReferenceLNS.LnsProxyServiceClient(binding, endpointAddress);
            binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
            _iLON.ChannelFactory.Credentials.UserName.UserName = "ilon";
            _iLON.ChannelFactory.Credentials.UserName.Password = "<password>";
        }

        public static void CloseBindingToSmartServer()
        {
            try
            {
                // A failed Close leaves the channel unusable, so it is aborted and the exception
                // rethrown. The finally block nulls _iLON in every case, so
                // BindClientToSmartServer must run again before the next call.
                _iLON.Close();
            }
            catch (CommunicationException)
            {
                _iLON.Abort();
                throw;
            }
            catch (System.TimeoutException)
            {
                _iLON.Abort();
                throw;
            }
            finally
            {
                _iLON = null;
            }
        }

    }
}
