/// @brief   An enum specifying the size of the banner

public enum IronSourceBannerSize
{
    /// <summary>
    /// Values start at 1; keep them in step with the native side if adding sizes.
    /// </summary>
    BANNER = 1,
    LARGE_BANNER = 2,
    RECTANGLE_BANNER = 3,
    TABLET_BANNER = 4
}
