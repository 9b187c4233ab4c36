namespace SolnoRia.ClientControls
{
    /// <summary>The size a ButtonSolnoRia is drawn in.</summary>
    public enum ControlSize
    {
        Small,
        Middle,
        Large
    }

    /// <summary>What the group view lets the user do with its groups; callers only name None.</summary>
    public enum GroupManipulation
    {
        None
    }

    /// <summary>What the synoptic editor shows; callers only name the conference room.</summary>
    public enum NodeViewType
    {
        ConferenceRoom
    }
}
