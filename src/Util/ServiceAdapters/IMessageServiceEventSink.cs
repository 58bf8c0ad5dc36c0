using System.Collections.Generic;

namespace Talrotro.Util.ServiceAdapters
{
    /// <summary>
    /// Receives the messages that the SmartClientHost passes to an add-in.
    /// </summary>
    public interface IMessageServiceEventSink
    {
        /// <summary>
        /// Carries no correlator, so it cannot be answered.
        /// </summary>
        void OnOnewayMessageReceived(IDictionary<string, string> onewayMessage);

        /// <summary>
        /// The correlator goes back unchanged to SendResponseMessage to answer this request.
        /// </summary>
        void OnRequestMessageReceived(object requestCorrelator, IDictionary<string, string> requestMessage);
    }
}
