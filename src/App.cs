/*
 * Holds the product being built and its AdMob unit IDs, one row per product and one column per
 * AdId, plus the current UTC time in seconds since the Unix epoch.
 */
using System;

public static class App
{
    public enum ProductID { Android_Animal_World_Animal }

    public static ProductID This_Product_Index = ProductID.Android_Animal_World_Animal;

    /// <summary>
    /// One row a product, one column an AdId.
    /// </summary>
    public static readonly string[,] strProductAdmobUnitID = {
        { "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_ID", "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_ID_01", "ca-app-pub-XXXXXXXXXXXXXXXX/INTER_ID", "ca-app-pub-XXXXXXXXXXXXXXXX/REWARD_ID" },
    };

    public static double GetAbsoluteTimeInterval1970() => (DateTime.UtcNow - DateTime.UnixEpoch).TotalSeconds;
}
