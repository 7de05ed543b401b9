// Stand-in for Windows.Networking.BackgroundTransfer and the asynchronous operation it starts: a
// download is a real HTTP GET; a success status writes the body into the result file, and the status
// code is kept whatever it is.
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage;

namespace Windows.Foundation
{
    /// <summary>
    /// Only Cancel is declared; the real interface also has Progress, Completed, Status and
    /// GetResults, so no progress is ever reported here.
    /// </summary>
    public interface IAsyncOperationWithProgress<TResult, TProgress>
    {
        void Cancel();
    }

    /// <summary>Started when made; Cancel cancels the token it was started with.</summary>
    internal sealed class AsyncOperationWithProgress<TResult, TProgress> : IAsyncOperationWithProgress<TResult, TProgress>
    {
        private readonly CancellationTokenSource cts = new CancellationTokenSource();

        internal AsyncOperationWithProgress(Func<CancellationToken, Task<TResult>> start)
        {
            Task = start(cts.Token);
        }

        internal Task<TResult> Task { get; }

        public void Cancel()
        {
            cts.Cancel();
        }
    }
}

namespace Windows.Networking.BackgroundTransfer
{
    public sealed class BackgroundDownloader
    {
        public DownloadOperation CreateDownload(Uri uri, IStorageFile resultFile)
        {
            return new DownloadOperation(uri, resultFile);
        }
    }

    public sealed class ResponseInformation
    {
        internal ResponseInformation(uint statusCode)
        {
            StatusCode = statusCode;
        }

        public uint StatusCode { get; }
    }

    public sealed class DownloadOperation
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly Uri uri;
        private ResponseInformation response;

        internal DownloadOperation(Uri uri, IStorageFile resultFile)
        {
            this.uri = uri;
            ResultFile = resultFile;
        }

        public IStorageFile ResultFile { get; }

        public IAsyncOperationWithProgress<DownloadOperation, DownloadOperation> StartAsync()
        {
            return new AsyncOperationWithProgress<DownloadOperation, DownloadOperation>(Download);
        }

        /// <summary>Null until the server has answered.</summary>
        public ResponseInformation GetResponseInformation()
        {
            return response;
        }

        private async Task<DownloadOperation> Download(CancellationToken token)
        {
            // The request runs in this process and ends with it, unlike a real background
            // transfer, which the system carries on after the app is suspended.
            using (HttpResponseMessage message = await client.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead, token))
            {
                response = new ResponseInformation((uint)message.StatusCode);
                if (message.IsSuccessStatusCode)
                {
                    using (Stream file = File.Create(ResultFile.Path))
                        await message.Content.CopyToAsync(file, token);
                }
            }
            return this;
        }
    }
}
