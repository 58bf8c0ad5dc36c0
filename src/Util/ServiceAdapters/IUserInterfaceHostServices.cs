using System.Collections.Generic;

namespace Talrotro.Util.ServiceAdapters
{
    /// <summary>
    /// The SmartClientHost services, handed to an add-in as its opaque cookie.
    /// </summary>
    public interface IUserInterfaceHostServices
    {
        /// <summary>
        /// The adapter calls this once, from its constructor, passing itself.
        /// </summary>
        void RegisterMessageServiceEventSink(IMessageServiceEventSink messageServiceEventSink);

        /// <summary>
        /// The correlator ties the response to its request.
        /// </summary>
        void SendResponseMessage(object requestCorrelator, IDictionary<string, string> responseMessage);
    }
}
