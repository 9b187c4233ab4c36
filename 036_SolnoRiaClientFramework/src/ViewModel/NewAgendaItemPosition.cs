namespace SolnoRia.ClientFramework.ViewModel {
    /// <summary>
    /// SameLevel is zero and therefore the default placement for a new item.
    /// </summary>
    public enum NewAgendaItemPosition {
        SameLevel, 
        Child

    }
}
