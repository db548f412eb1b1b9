namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Presenter.Data
{
    /// <summary>
    /// Kinds of a ScreenPosition
    /// </summary>
    public enum ScreenPositionTypes
    {
        /// <summary>
        /// The scroll position of the diagram view
        /// </summary>
        ScrollPosition
    }
}
