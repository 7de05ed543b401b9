// Stand-in for Windows.ApplicationModel.DataTransfer: there is one view, so one manager; ShowShareUI
// raises DataRequested and the share pane takes the package once the handler's deferral completes.
using System.Collections.Generic;
using Windows.Foundation;
using Windows.Storage;

namespace Windows.ApplicationModel.DataTransfer
{
    public sealed class DataPackagePropertySet
    {
        public string Title { get; set; }
        public string Description { get; set; }
    }

    public sealed class DataPackage
    {
        public DataPackagePropertySet Properties { get; } = new DataPackagePropertySet();

        /// <summary>What SetText put in the package.</summary>
        public string Text { get; private set; }

        /// <summary>What SetStorageItems put in the package.</summary>
        public IReadOnlyList<IStorageItem> StorageItems { get; private set; }

        /// <summary>
        /// The value is kept in Text, a property the real DataPackage does not have; the real
        /// package is read back through GetView().
        /// </summary>
        public void SetText(string value)
        {
            Text = value;
        }

        public void SetStorageItems(IEnumerable<IStorageItem> value)
        {
            StorageItems = new List<IStorageItem>(value);
        }
    }

    public sealed class DataRequestDeferral
    {
        private readonly DataTransferManager manager;
        private readonly DataPackage data;

        internal DataRequestDeferral(DataTransferManager manager, DataPackage data)
        {
            this.manager = manager;
            this.data = data;
        }

        public void Complete()
        {
            manager.SharedData = data;
        }
    }

    public sealed class DataRequest
    {
        private readonly DataTransferManager manager;
        internal bool deferred;

        internal DataRequest(DataTransferManager manager)
        {
            this.manager = manager;
        }

        public DataPackage Data { get; } = new DataPackage();

        public DataRequestDeferral GetDeferral()
        {
            deferred = true;
            return new DataRequestDeferral(manager, Data);
        }
    }

    public sealed class DataRequestedEventArgs
    {
        internal DataRequestedEventArgs(DataRequest request)
        {
            Request = request;
        }

        public DataRequest Request { get; }
    }

    public sealed class DataTransferManager
    {
        private static readonly DataTransferManager view = new DataTransferManager();

        public event TypedEventHandler<DataTransferManager, DataRequestedEventArgs> DataRequested;

        /// <summary>The package the share pane received last: set when the handler returns, or when its deferral completes.</summary>
        public DataPackage SharedData { get; internal set; }

        public static DataTransferManager GetForCurrentView()
        {
            return view;
        }

        public static void ShowShareUI()
        {
            var request = new DataRequest(view);
            // DataRequested is raised synchronously here, and no pane is shown; the real
            // ShowShareUI only opens the system share pane, which raises the event afterwards.
            view.DataRequested?.Invoke(view, new DataRequestedEventArgs(request));
            if (!request.deferred)
                view.SharedData = request.Data;
        }
    }
}
