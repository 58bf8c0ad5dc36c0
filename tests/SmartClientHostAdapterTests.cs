/*
 * Checks that a request makes a full round trip through SmartClientHostAdapter. The test class
 * plays three roles: the host that records the registered adapter and the response correlator, the
 * synchronization context that counts posts, and the sink that answers each request through the
 * adapter.
 */
using System.Collections.Generic;
using System.Threading;
using Talrotro.Util.ServiceAdapters;
using Xunit;

public class SmartClientHostAdapterTests : SynchronizationContext, IUserInterfaceHostServices, IMessageServiceEventSink
{
    private IMessageServiceEventSink _registered;
    private int _posts;
    private object _respondedCorrelator;

    [Fact]
    public void RequestAndResponsePassThroughTheAdapter()
    {
        new SmartClientHostAdapter(this, this, null, null, this);

        // Correlator 7 goes from the host to the adapter, is posted once, reaches the sink and
        // returns through SendResponseMessage, so the post count ends at 1 and the recorded
        // correlator at 7.
        this._registered.OnRequestMessageReceived(7, new Dictionary<string, string>());

        Assert.Equal(1, this._posts);
        Assert.Equal(7, this._respondedCorrelator);
    }

    public override void Post(SendOrPostCallback callback, object state)
    {
        this._posts++;
        // Running the callback inline keeps the test synchronous, so the asserts already see its
        // effects.
        callback(state);
    }

    void IUserInterfaceHostServices.RegisterMessageServiceEventSink(IMessageServiceEventSink sink)
    {
        this._registered = sink;
    }

    void IUserInterfaceHostServices.SendResponseMessage(object correlator, IDictionary<string, string> message)
    {
        this._respondedCorrelator = correlator;
    }

    void IMessageServiceEventSink.OnOnewayMessageReceived(IDictionary<string, string> message)
    {
    }

    void IMessageServiceEventSink.OnRequestMessageReceived(object correlator, IDictionary<string, string> message)
    {
        ((SmartClientHostAdapter)this._registered).SendResponseMessage(correlator, message);
    }
}
