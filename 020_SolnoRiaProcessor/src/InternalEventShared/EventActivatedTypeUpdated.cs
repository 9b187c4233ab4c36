/*
 * An immutable message wrapping one ActivatedType value. The private setter means the value is
 * fixed by the constructor and cannot change afterwards.
 */
namespace SolnoRia.Processor.InternalEventShared
{
    public class EventActivatedTypeUpdated
    {
        #region Properties

        public ActivatedType ActivatedType { get; private set; }

        #endregion Properties

        public EventActivatedTypeUpdated(ActivatedType ActivateType)
        {
            ActivatedType = ActivateType;
        }
    }
}
