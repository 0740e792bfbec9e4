namespace eDocPluginBarcodeSplit
{
    /// <summary>
    /// What the SaveProfile dialog names a profile for.
    /// </summary>
    public enum profileAction
    {
        newProfile,
        copyProfile,
        renameProfile
    }
}
