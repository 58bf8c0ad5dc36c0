// Stand-in for the SmartClientHost, the maker's own program, which can't be had: it loads the add-in,
// passes it one request a line from standard input, a JSON object of strings, and prints each response.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Talrotro.OfficeTools.SmartTagJsonReader;
using Talrotro.Util.ServiceAdapters;

internal class Program : IUserInterfaceHostServices
{
    private IMessageServiceEventSink _messageServiceEventSink;

    [STAThread]
    public static void Main()
    {
        Program host = new Program();
        SmartTagJsonReaderMainWindow.CreateRootElement(host);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            host._messageServiceEventSink.OnRequestMessageReceived(new object(), JsonConvert.DeserializeObject<Dictionary<string, string>>(line));
        }
    }

    public void RegisterMessageServiceEventSink(IMessageServiceEventSink messageServiceEventSink)
    {
        this._messageServiceEventSink = messageServiceEventSink;
    }

    public void SendResponseMessage(object requestCorrelator, IDictionary<string, string> responseMessage)
    {
        Console.WriteLine(JsonConvert.SerializeObject(responseMessage));
    }
}
