namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// A nameplate layout as it is created or replaced (057_BelroVikNameplates). The sides are
    /// kept as the JSON the service sent, so a layout read is written back unchanged.
    /// </summary>
    public class NameplateLayoutData
    {
        /// <summary>
        /// The service's NameplateLayoutType; DELEGATE and MeetingUserLayout are the names the
        /// processor uses for a delegate's own copy of a layout.
        /// </summary>
        public enum TypeEnum
        {
            Template,
            Room,
            Meeting,
            Delegate,
            DELEGATE = Delegate,
            MeetingUserLayout = Delegate
        }

        public NameplateLayoutData()
        {
        }

        public NameplateLayoutData(string name, TypeEnum? type, object frontSide, object backSide)
        {
            Name = name;
            Type = type;
            FrontSide = frontSide;
            BackSide = backSide;
        }

        public string Name { get; set; }

        public TypeEnum? Type { get; set; }

        public object FrontSide { get; set; }

        public object BackSide { get; set; }
    }
}
