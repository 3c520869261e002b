/// @brief   An enum specifying the position of the banner on the screen

public enum IronSourceBannerPosition
{
    /// <summary>
    /// Values start at 1; keep them in step with the native side if adding positions.
    /// </summary>
    TOP = 1,
    BOTTOM = 2
}
