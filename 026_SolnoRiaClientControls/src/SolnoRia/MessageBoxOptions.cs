namespace SolnoRia
{
    /// <summary>The buttons of a CoCosMessageBox; the other names are the ones some callers use.</summary>
    public enum MessageButtonOption
    {
        OK,
        OKCancel,
        YesNo,
        YesNoCancel,
        Ok = OK,
        OkCancel = OKCancel
    }

    /// <summary>The kind of a CoCosMessageBox's message; the other names are the ones some callers use.</summary>
    public enum MessageType
    {
        Info,
        Warning,
        Error,
        Question,
        Information = Info,
        Warn = Warning,
        Stop = Error,
        Ask = Question
    }
}
