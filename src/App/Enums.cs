namespace App
{
    /// <summary>
    /// Kind of tile for TileMenu.AddTile.
    /// </summary>
    public enum TileKind
    {
        Button,
        Spacer,
        Image,
        Label
    }

    public enum ItemState
    {
        Normal,
        Selected
    }

    public enum DisplayMode
    {
        Standard,
        Reduced
    }

    public enum MeasurementMode
    {
    }

    public enum ToolbarKind
    {
        Weighing
    }

    /// <summary>
    /// State of the serial adapter configuration.
    /// </summary>
    public enum ConfigState
    {
        RequestSent,
        Configured,
        Failed,
        PortError,
        Error
    }
}
