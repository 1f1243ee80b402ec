namespace IxteNor.CodeBuilder
{
    /// <summary>
    /// Builder-side settings holder created with each iSConverter; the conversion settings
    /// themselves live in the converter's Settings.
    /// </summary>
    public class iSSettings
    {
    }
}
