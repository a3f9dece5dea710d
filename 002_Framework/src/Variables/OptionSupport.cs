/*
 * Keeps an ArrayVar of options in sync with a source list for controls that show options. A bridge
 * observer rebuilds the ArrayVar from the source using a create strategy. The bridge is built when
 * the first control is attached, and it is rebuilt on later SetOptions calls once it exists.
 */
using System.Collections;
using Framework.Collections;
using Framework.UI;

namespace Framework.Variables
{
	class OptionSupport: VarWithOptions
	{

		/// <summary>
		/// Adapter for a plain enumerable: it enumerates the source but ignores observers, so such
		/// options are only read during a rebuild and never update on their own.
		/// </summary>
		private class enumerableBridgeToListChangePublisher : Framework.Collections.ListChangePublisher, System.Collections.IEnumerable
		{
			System.Collections.IEnumerable _source;
			public enumerableBridgeToListChangePublisher(System.Collections.IEnumerable source)
			{
				_source=source;
			}
			public void AddListChangeObserver (Framework.Collections.ListChangeObserver observer) {}
			public void RemoveListChangeObserver (Framework.Collections.ListChangeObserver observer) {}
			public System.Collections.IEnumerator GetEnumerator()
			{
				return _source.GetEnumerator();
			}

		}

		private CreateStrategy _createStrategy ;
		private ListChangeObserverBridge _changeObserver ;
		private ArrayVar _options ;
		private ListChangePublisher _originalOptions ;

		public OptionSupport  (CreateStrategy createStrategy)
		{
			_createStrategy = createStrategy ;
		}
		public OptionSupport ()
		{
			_createStrategy = new CreateStrategyDefaultClass() ;
		}

		/// <summary>
		/// A source that already publishes changes is used directly; any other enumerable is
		/// wrapped.
		/// </summary>
		public void SetOptions (IEnumerable options)
		{
			ListChangePublisher originalOptions = options as ListChangePublisher ;
			if (originalOptions != null)
				SetOptions (originalOptions) ;
			else
				SetOptions (new enumerableBridgeToListChangePublisher (options)) ;
		}

		public void SetOptions (ListChangePublisher options)
		{
			if(_options == null)
				_options = ArrayVar.Create();
			
			// Detaches the current observer from the old source before switching, so the old list
			// stops feeding the options.
			if (_originalOptions != null)
				_originalOptions.RemoveListChangeObserver (_changeObserver) ;

			_originalOptions = options ;
			if (_changeObserver != null)
				ResetChangeObserver() ;
		}

		public void SetControl(ControlWithOptions c)
		{
			if(_changeObserver == null)
				ResetChangeObserver() ;

			c.SetOptionList (_options) ;
		}

		private void ResetChangeObserver()
		{
			// The bridge copies from the source into _options using the strategy; ReBuild fills it
			// before the bridge starts listening for changes.
			_changeObserver = ListChangeObserverClass.CreateBridgeToArrayVar (_options, _originalOptions) ;
			_changeObserver.SetCreateStrategy (_createStrategy) ;
			_changeObserver.ReBuild() ;
			_originalOptions.AddListChangeObserver (_changeObserver) ;
		}
 
		 


 

		public IEnumerator GetEnumerator()
		{
			return _options.GetEnumerator();
		}

	}
}
