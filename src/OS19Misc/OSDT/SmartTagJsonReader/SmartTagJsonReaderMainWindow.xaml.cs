/*
 * A hidden WPF control that a smart-client host creates through CreateRootElement and that answers
 * the host's request messages about a smart tag menu in JSON. The constructor builds a
 * SmartClientHostAdapter with this control as the event sink, so host messages arrive at
 * OnRequestMessageReceived and OnOnewayMessageReceived. A write request parses the JSON payload
 * into a SmartTagMenu and passes it to SmartTagMenuWebServiceSerializer. A read request returns
 * three menus, each as a JSON string. A handled request ends with a response carrying a "success"
 * entry, sent back with the request's correlator.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Runtime.CompilerServices;
using System.Threading;
using Talrotro.Util.ServiceAdapters;
using Newtonsoft.Json;
using Talrotro.OfficeTools.DataModel;

namespace Talrotro.OfficeTools.SmartTagJsonReader
{
    /// <summary>
    /// Interaction logic for SmartTagJsonReader.xaml
    /// </summary>
    public partial class SmartTagJsonReaderMainWindow : UserControl, IMessageServiceEventSink
    {
        /// <summary>
        /// The smart client host adapter for communicating with the SmartClientHost services.
        /// </summary>
        private readonly SmartClientHostAdapter _smartClientHostAdapter = null;

        /// <summary>
        /// Constructs a new hidden reader control with the specified cookie.
        /// </summary>
        /// <param name="sc_cookie">The opaque cookie.</param>
        public SmartTagJsonReaderMainWindow(object sc_cookie)
        {
            // The adapter is created before InitializeComponent. It captures
            // SynchronizationContext.Current from the constructing thread, which is null if that
            // thread has no context.
            this._smartClientHostAdapter = new SmartClientHostAdapter(sc_cookie, SynchronizationContext.Current, null, null, this);

            InitializeComponent();

            // The control has no visible role; it exists only as a message endpoint.
            this.Visibility = System.Windows.Visibility.Hidden;
        }

        /// <summary>
        /// Implements the CreateRootElement method required to instantiate an addin for hosting (must be the name 'CreateRootElement').
        /// </summary>
        /// <param name="cookie">The cookie to be passed onto the IUserInterfaceHostServices object for use in retrieving the SmartClient host object.</param>
        public static System.Windows.UIElement CreateRootElement(object cookie)
        {
            // Each call returns a new control with its own adapter.
            return new SmartTagJsonReaderMainWindow(cookie);
        }

        /// <summary>
        /// One-way messages are ignored and no response is sent.
        /// </summary>
        public void OnOnewayMessageReceived(IDictionary<string, string> onewayMessage)
        {
            //Not Implemented.
        }

        public void OnRequestMessageReceived(object requestCorrelator, IDictionary<string, string> requestMessage)
        {
            IDictionary<string, string> responseMessage = new Dictionary<string, string>();
            string webServiceJson;
            // The flag is kept as a string because the response dictionary maps strings to
            // strings. It starts as "false", so any path that does not set it reports failure,
            // including requests with neither key.
            string success = "false";

            // The write key is checked first, so a request holding both keys is treated only as a
            // write.
            if (requestMessage.TryGetValue(UserInterfaceHostMessages.ReservedKeySmartTagWriteJson, out webServiceJson))
            {
                // A null or empty payload leaves success as "false" and adds no "error" entry.
                if (!string.IsNullOrEmpty(webServiceJson))
                {
                    SmartTagMenu menu = null;
                    try
                    {
                        // Besides throwing JsonException, Newtonsoft returns null for the JSON
                        // text "null". Both cases reach the same error below.
                        menu = JsonConvert.DeserializeObject<SmartTagMenu>(webServiceJson);
                    }
                    catch (JsonException)
                    {
                        menu = null;
                    }

                    if (menu != null)
                    {
                        try
                        {
                            // Success is set only if this call returns without throwing. Any
                            // exception it throws is reported with the same text as a parse
                            // failure.
                            SmartTagMenuWebServiceSerializer.SerializedSmartTagMenu(menu);
                            success = "true";
                        }
                        catch (Exception e)
                        {
                            responseMessage["error"] = "Malformed JSON serialized menu could not be deserialized.";
                        }
                    }
                    else
                    {
                        responseMessage["error"] = "Malformed JSON serialized menu could not be deserialized.";
                    }
                }
            }
            else if (requestMessage.TryGetValue(UserInterfaceHostMessages.ReservedKeySmartTagReadJson, out webServiceJson))
            {
                // Only the presence of the read key matters; its value is not used.
                SmartTagMenu userMenu = SmartTagMenuWebServiceSerializer.DeserilializeSmartTagMenu();
                SmartTagMenu defaultMenu = SmartTagMenuSerializer.DefaultMenu;
                SmartTagMenu recommendedFunctions = SmartTagMenuSerializer.RecommendedFunctions;

                // A missing menu is sent as an empty string rather than serialized, so a null
                // userMenu yields "userMenu" = "".
                if (userMenu == null)
                {
                    responseMessage["userMenu"] = "";
                }
                else
                {
                    responseMessage["userMenu"] = JsonConvert.SerializeObject(userMenu);
                }

                if (defaultMenu == null)
                {
                    responseMessage["defaultMenu"] = "";
                }
                else
                {
                    responseMessage["defaultMenu"] = JsonConvert.SerializeObject(defaultMenu);
                }

                if (recommendedFunctions == null)
                {
                    responseMessage["recommendedFunctions"] = "";
                }
                else
                {
                    responseMessage["recommendedFunctions"] = JsonConvert.SerializeObject(recommendedFunctions);
                }

                // A read reports success even when all three menus are empty strings.
                success = "true";
            }

            // This is written last, so every response sent from here has the entry, whichever
            // branch ran.
            responseMessage["success"] = success;
            this._smartClientHostAdapter.SendResponseMessage(requestCorrelator, responseMessage);
        }

    }
}
