/*
 * Keeps one shared copy of Name and Color for every DataStore instance, held by a static storage
 * object. Each DataStore constructor loads its markup resource if it exists and then registers
 * itself by weak reference. Name and Color on a DataStore only read and write the shared copy. A
 * real change in the shared copy raises PropertyChanged on each registered DataStore that is still
 * alive. The constructor's order matters: Loading is set before LoadComponent, cleared after it,
 * and only then is the instance registered.
 */
namespace Expression.Blend.DataStore.DataStore
{
    using System;
    using System.ComponentModel;
    using System.Windows;

    public class DataStoreGlobalStorage
    {
        /// <summary>
        /// Created once by the static constructor and used by every DataStore for its Name and
        /// Color.
        /// </summary>
        public static DataStoreGlobalStorage Singleton;
        /// <summary>
        /// Weak references let registered instances be collected. Dead entries stay in the list and
        /// are skipped when events are raised.
        /// </summary>
        private System.Collections.Generic.List<System.WeakReference> registrar;
        /// <summary>
        /// True only while a DataStore constructor is running LoadComponent.
        /// </summary>
        private bool _Loading;

        public bool Loading
        {
            get
            {
                return this._Loading;
            }
            set
            {
                this._Loading = value;
            }
        }
        #region Declarations
        private string _Name = string.Empty;
        private string _Color = string.Empty;
        #endregion


        public DataStoreGlobalStorage()
        {
            this.registrar = new System.Collections.Generic.List<System.WeakReference>();
        }

        static DataStoreGlobalStorage()
        {
            Singleton = new DataStoreGlobalStorage();
        }

        public void Register(DataStore dataStore)
        {
            this.registrar.Add(new System.WeakReference(dataStore));
        }

        /// <summary>
        /// Raises the property's change event on every registered DataStore whose weak reference is
        /// still alive.
        /// </summary>
        public void OnPropertyChanged(string property)
        {
            foreach (System.WeakReference reference in this.registrar)
            {
                DataStore dataStore = (DataStore)reference.Target;
                if (dataStore != null)
                {
                    dataStore.FirePropertyChanged(property);
                }
            }
        }

        /// <summary>
        /// False only while loading and with at least one instance registered. The first DataStore
        /// loads with a count of 0, so its markup values apply. A later one loads with a count of
        /// 1, so its values are ignored.
        /// </summary>
        public bool AssignementAllowed
        {
            get
            {
                if ((this.Loading == true) && (this.registrar.Count > 0))
                {
                    return false;
                }
                return true;
            }
        }


        #region Properties

        #region Name
        public string Name
        {
            get { return this._Name; }
            set
            {
                // A blocked assignment is dropped without notice.
                if (AssignementAllowed == false)
                    return;
                // An event is raised only when the value really changes, so setting an equal
                // string is silent.
                if (this._Name != value)
                {
                    this._Name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }
        #endregion
        #region Color
        public string Color
        {
            get { return this._Color; }
            set
            {
                // Same rule as Name: the value is dropped while loading after a registration, and
                // an event fires only on a change.
                if (AssignementAllowed == false)
                    return;
                if (this._Color != value)
                {
                    this._Color = value;
                    this.OnPropertyChanged("Color");
                }
            }
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Per-instance view over the shared storage, so several bound copies show and edit the same
    /// values.
    /// </summary>
    public class DataStore : INotifyPropertyChanged
    {
        private PropertyChangedEventHandler _PropertyChanged;
    
        /// <summary>
        /// The compare-exchange loops retry whenever another thread replaced the handler between
        /// the read and the swap, so concurrent subscriptions are not lost.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add {
                PropertyChangedEventHandler originalHandler = _PropertyChanged;
                PropertyChangedEventHandler comparand;
                do {
                    comparand = originalHandler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(comparand, value);
                    originalHandler = System.Threading.Interlocked.CompareExchange(ref _PropertyChanged, newHandler, comparand);
                }
                while (originalHandler != comparand);
            }
            remove {
                PropertyChangedEventHandler originalHandler = _PropertyChanged;
                PropertyChangedEventHandler comparand;
                do {
                    comparand = originalHandler;
                    PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(comparand, value);
                    originalHandler = System.Threading.Interlocked.CompareExchange(ref _PropertyChanged, newHandler, comparand);
                }
                while (originalHandler != comparand);
            }
        }
    
        /// <summary>
        /// Public entry point that lets DataStoreGlobalStorage raise the protected
        /// OnPropertyChanged.
        /// </summary>
        public void FirePropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(propertyName);
        }
    
        /// <summary>
        /// The sender is this instance, and with no subscribers nothing happens.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (_PropertyChanged != null)
                _PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #region Declarations
        private string _Name = string.Empty;
        private string _Color = string.Empty;
        #endregion


        public DataStore()
        {
            try
            {
                Uri resourcelocator = new Uri("/KioskSketch.Screens;component/DataStore/DataStore/DataStore.xaml", System.UriKind.Relative);
                // If the resource is missing, the instance is neither loaded nor registered. Its
                // properties still reach the shared values, but it gets no change events.
                if( Application.GetResourceStream(resourcelocator) != null)
                {
                    DataStoreGlobalStorage.Singleton.Loading = true;
                    Application.LoadComponent(this, resourcelocator);
                    DataStoreGlobalStorage.Singleton.Loading = false;
                    // Registering only after loading keeps this instance's own load from counting
                    // toward the assignment block.
                    DataStoreGlobalStorage.Singleton.Register(this);
                }
            } catch (System.Exception)
            {
                // Clears the flag so a failed load does not keep blocking shared assignments. The
                // failed instance stays unregistered.
                DataStoreGlobalStorage.Singleton.Loading = false;
            }
        }
        
        #region Properties

        #region Name
        public string Name
        {
            get { return DataStoreGlobalStorage.Singleton.Name; }
            // Writing through any instance changes the value for all instances and notifies each
            // registered one.
            set { DataStoreGlobalStorage.Singleton.Name = value; }
        }
        #endregion
        #region Color
        public string Color
        {
            get { return DataStoreGlobalStorage.Singleton.Color; }
            set { DataStoreGlobalStorage.Singleton.Color = value; }
        }
        #endregion
        #endregion
    }
}
