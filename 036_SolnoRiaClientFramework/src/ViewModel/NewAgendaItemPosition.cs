namespace SolnoRia.ClientFramework.ViewModel {
    /// <summary>
    /// SameLevel is zero and therefore the default placement for a new item.
    /// </summary>
    public enum NewAgendaItemPosition {
        SameLevel, 
        Child,
        // The names the tools give the positions: after the related item (at the end without one), or as its last child.
        Before = SameLevel,
        BelowCurrent = SameLevel,
        Top = SameLevel,
        AfterItem = SameLevel,
        Around = SameLevel,
        Last = SameLevel,
        After = SameLevel,
        Inside = Child,
        AfterChild = Child

    }
}
