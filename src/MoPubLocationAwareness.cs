/// <summary>
/// Used to determine the level of location-awareness requested by the app.
/// </summary>
public enum MoPubLocationAwareness
{
    /// <summary>
    /// Provide the MoPub SDK with latitude / longitude information, truncated to 6 decimal places.
    /// </summary>
    TRUNCATED = 0,

    /// <summary>
    /// Do not provide the MoPub SDK with any location information.
    /// </summary>
    DISABLED = 1,

    /// <summary>
    /// Provide the MoPub SDK with the full precision of the latitude / longitude information available.
    /// </summary>
    NORMAL = 2,
}
