namespace PRIROVEX
{
    /// <summary>
    /// The platform VendorServices finds itself running on.
    /// </summary>
    public enum DevicePlatform
    {
        NOT_SET,
        ANDROID
    }
}
