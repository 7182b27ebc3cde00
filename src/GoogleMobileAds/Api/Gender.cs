namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the genderIDs that can be used to target an ad request.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}
