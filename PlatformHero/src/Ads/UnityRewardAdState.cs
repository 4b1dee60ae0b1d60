namespace Ads
{
    /// <summary>
    /// Where the Unity rewarded video stands; None until the first event arrives.
    /// </summary>
    public enum UnityRewardAdState
    {
        None,
        VideoReady,
        VideoDone,
        SkippedPlayback,
        HasError
    }
}
