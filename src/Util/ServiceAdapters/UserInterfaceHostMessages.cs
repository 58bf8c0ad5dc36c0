namespace Talrotro.Util.ServiceAdapters
{
    /// <summary>
    /// The reserved keys of the SmartClientHost messages.
    /// </summary>
    public static class UserInterfaceHostMessages
    {
        /// <summary>
        /// These exact strings are the message keys; changing one breaks matching with the host.
        /// </summary>
        public const string ReservedKeySmartTagWriteJson = "smartTagWriteJson";

        public const string ReservedKeySmartTagReadJson = "smartTagReadJson";
    }
}
