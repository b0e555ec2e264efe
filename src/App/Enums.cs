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

    /// <summary>
    /// Which sums the corner view's badges show.
    /// </summary>
    public enum MeasurementMode
    {
        Sides,
        Diagonals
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
