namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The position where an AdView will be placed on screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Members get implicit values 0 to 5, so reordering or inserting one changes the numbers.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
