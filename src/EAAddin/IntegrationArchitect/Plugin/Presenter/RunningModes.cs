namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter
{
    /// <summary>
    /// Modes of the Presenter tab; the order matters, since buttons compare them.
    /// </summary>
    public enum RunningModes
    {
        None,
        Recording,
        Playing
    }
}
