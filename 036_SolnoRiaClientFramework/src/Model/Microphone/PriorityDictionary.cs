using System.ComponentModel;


namespace SolnoRia.ClientFramework.Model.Microphone
{
	/// <summary>
	/// Pairs a numeric speaker priority with the name shown for it; both properties raise change
	/// notifications so bound views update.
	/// </summary>
	public class PriorityDictionary : INotifyPropertyChanged
	{
		private int _prio;
		/// <summary>
		/// Contains the priority (identical to prio in service)
		/// </summary>
		public int prio
		{
			get { return _prio; }
			set
			{
				if (_prio == value)
					return;
				_prio = value;
				RaisePropertyChanged("prio");
			}
		}


		private string _prioName;
		/// <summary>
		/// Contains the name of the priority as a string.
		/// Use this to display 
		/// </summary>
		public string prioName
		{
			get { return this._prioName; }
			set
			{
				// A null current name never counts as equal, so the first assignment always
				// notifies, even when the new value is also null.
				if (this._prioName != null && _prioName.Equals(value))
					return;
				this._prioName = value;
				RaisePropertyChanged("prioName");
			}
		}
		public PriorityDictionary(int id, string name)
		{
			this.prio = id;
			this.prioName = name;
		}
		#region INotifyPropertyChanged
		public event PropertyChangedEventHandler PropertyChanged;
		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion  
	}
}
