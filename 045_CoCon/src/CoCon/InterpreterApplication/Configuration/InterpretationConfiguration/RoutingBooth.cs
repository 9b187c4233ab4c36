/*
 * An interpretation booth that can be selected in a multi-selection list. Booths compare equal by
 * BoothNumber alone, and that equality is what lets separate instances of the same booth be
 * matched. Data gives the display label, and ToString gives the two-digit number used in
 * summaries.
 */
using Caliburn.Micro;

namespace CoCon.InterpreterApplication.Configuration.InterpretationConfiguration
{
    public class RoutingBooth : PropertyChangedBase, ISelectable
    {
        public bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                NotifyOfPropertyChange<bool>(() => IsSelected);
            }
        }

        private int _boothNumber;
        public int BoothNumber
        {
            get { return _boothNumber; }
            set
            {
                _boothNumber = value;
                NotifyOfPropertyChange<int>(() => BoothNumber);
            }
        }

        public object Data
        {
            // The number is padded to two digits, so booth 7 reads "Booth 07".
            get { return string.Format("Booth {0:D2}", BoothNumber); }
        }

        public RoutingBooth(int boothNumber, bool isSelected)
        {
            IsSelected = isSelected;
            BoothNumber = boothNumber;
        }

        public RoutingBooth(int boothNumber) : this(boothNumber, false) { }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Anything that is not a RoutingBooth, including null, is never equal; otherwise only the
        /// booth number is compared, and selection state is ignored.
        /// </summary>
        public override bool Equals(object obj)
        {
            RoutingBooth other = obj as RoutingBooth;
            if (other == null) { return false; }

            return other.BoothNumber == this.BoothNumber;
        }

        public override string ToString()
        {
            // Booth 5 gives "05"; numbers of three or more digits are printed in full.
            return this.BoothNumber.ToString("D2");
        }
    }
}
