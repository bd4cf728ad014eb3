namespace belneVik.SDK;

public static class Constant
{
    public const string VersionDefault = "1.0.0";

    /// <summary>
    /// Module file extensions, in lower case.
    /// </summary>
    public const string ExtensionDLL = ".dll";
    public const string ExtensionEXE = ".exe";
}
