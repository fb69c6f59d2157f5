namespace NetworkManager.Tiles
{
    /// <summary>
    /// The states a tile is drawn in, each with its own appearance.
    /// </summary>
    public enum TileState
    {
        Normal,
        Hover,
        Selected,
    }
}
