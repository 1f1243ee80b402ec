namespace IxteNor.CodeBuilder
{
    /// <summary>
    /// A player skin entry of iSConverter.PlayersSkins.
    /// </summary>
    public class PlayerSkin
    {
    }
}
