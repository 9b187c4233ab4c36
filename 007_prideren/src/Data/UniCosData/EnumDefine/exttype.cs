namespace prideren.src.Data.UniCosData.EnumDefine
{
    /// <summary>
    /// Extension types of a unit's audio inputs as the central unit numbers them; the code names only the
    /// microphone input (0x100, the configuration channel's MICROPHONE_INPUT_EXTENSION_TYPE).
    /// </summary>
    public enum exttype
    {
        RADIO_MICROPHONE = 0x100
    }
}
