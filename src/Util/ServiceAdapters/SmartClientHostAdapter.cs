/*
 * Forwards the host's messages to an add-in's sink and sends the add-in's responses back to the
 * host. The adapter registers itself with the host, not the sink, so every incoming message passes
 * through Dispatch. Responses skip the synchronization context and go straight to the host,
 * together with the correlator that came with the request.
 */
using System.Collections.Generic;
using System.Threading;

namespace Talrotro.Util.ServiceAdapters
{
    /// <summary>
    /// Connects an add-in to the SmartClientHost services that its cookie holds.
    /// </summary>
    public class SmartClientHostAdapter : IMessageServiceEventSink
    {
        private readonly IUserInterfaceHostServices _hostServices;

        private readonly SynchronizationContext _synchronizationContext;

        private readonly IMessageServiceEventSink _messageServiceEventSink;

        /// <summary>
        /// Registers with the host in the cookie; its messages go to the sink, through the context if given.
        /// </summary>
        public SmartClientHostAdapter(object cookie, SynchronizationContext synchronizationContext, object reserved1, object reserved2, IMessageServiceEventSink messageServiceEventSink)
        {
            this._hostServices = (IUserInterfaceHostServices)cookie;
            this._synchronizationContext = synchronizationContext;
            this._messageServiceEventSink = messageServiceEventSink;
            // Registration comes last so that all fields are already set if the host delivers a
            // message during this call.
            this._hostServices.RegisterMessageServiceEventSink(this);
        }

        public void OnOnewayMessageReceived(IDictionary<string, string> onewayMessage)
        {
            this.Dispatch(state => this._messageServiceEventSink.OnOnewayMessageReceived(onewayMessage));
        }

        public void OnRequestMessageReceived(object requestCorrelator, IDictionary<string, string> requestMessage)
        {
            this.Dispatch(state => this._messageServiceEventSink.OnRequestMessageReceived(requestCorrelator, requestMessage));
        }

        public void SendResponseMessage(object requestCorrelator, IDictionary<string, string> responseMessage)
        {
            this._hostServices.SendResponseMessage(requestCorrelator, responseMessage);
        }

        /// <summary>
        /// Without a context, the sink runs synchronously before the message call returns. With a
        /// context, Post queues the callback and the call returns at once, so the sink may run
        /// later on the context's thread.
        /// </summary>
        private void Dispatch(SendOrPostCallback callback)
        {
            if (this._synchronizationContext == null)
            {
                callback(null);
            }
            else
            {
                this._synchronizationContext.Post(callback, null);
            }
        }
    }
}
