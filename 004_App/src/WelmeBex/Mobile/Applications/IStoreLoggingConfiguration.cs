namespace WelmeBex.Mobile.Applications
{
    /// <summary>Saves the logging configuration a picker changed, then calls the handler.</summary>
    internal interface IStoreLoggingConfiguration
    {
        void SaveConfiguration(System.Action saveCompletedHandler);
    }
}
