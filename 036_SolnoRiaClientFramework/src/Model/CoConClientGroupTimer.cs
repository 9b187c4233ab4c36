/*
 * Extends the speech timer with two group options, IncludeChairmen and CountForEverySpeaker, each
 * raising a change notification only when its value actually changes.
 */
namespace SolnoRia.ClientFramework.Model {
	public class CoConClientGroupTimer: CoConClientTimer {
		private bool _includeChairmen;
		private bool _countForEverySpeaker;
		public bool IncludeChairmen {
			get { return _includeChairmen; }
			set {
				if( _includeChairmen.Equals( value ) ) return;
				_includeChairmen = value;
				RaisePropertyChanged( "IncludeChairmen" );
			}
		}

		public bool CountForEverySpeaker {
			get { return _countForEverySpeaker; }
			set {
				if( _countForEverySpeaker.Equals( value ) ) return;
				_countForEverySpeaker = value;
				RaisePropertyChanged( "CountForEverySpeaker" );
			}
		}
	}
}
