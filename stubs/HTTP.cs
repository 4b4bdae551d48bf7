// Stand-in for the HTTP library of the handheld runtime: requests and responses over
// System.Net, so the http_proxy setting reaches the stand-in server (server.py).
using System;
using System.Net;
using System.Threading;
namespace HTTP
{
	public class WebRequest
	{
		private HttpWebRequest request;
		private SynchronizationContext context;
		public WebRequest(string url)
		{
			request = (HttpWebRequest)System.Net.WebRequest.Create(url);
		}
		public object AsyncResponse;
		public event EventHandler Response;
		public object GetResponse()
		{
			return request.GetResponse();
		}
		/// <summary>
		/// Asks on a worker thread; the Response event comes on the thread that asked. A failed
		/// request raises nothing.
		/// </summary>
		public void GetAsyncResponse()
		{
			context = SynchronizationContext.Current ?? new SynchronizationContext();
			request.BeginGetResponse(delegate(IAsyncResult result) {
				try {
					AsyncResponse = request.EndGetResponse(result);
				} catch (System.Net.WebException) {
					return;
				}
				context.Post(delegate { if (Response != null) Response(new object[]{this, "Response"}, null); }, null);
			}, null);
		}
	}
	public class WebResponse
	{
		private System.Net.WebResponse response;
		public object Value {get{return response;} set{response = (System.Net.WebResponse)value;}}
		public long ContentLength {get{return response.ContentLength;}}
		public event EventHandler Stream;
		public System.IO.Stream GetStream()
		{
			return response.GetResponseStream();
		}
		public void Close()
		{
			response.Close();
		}
		/// <summary>
		/// Writes the body to the file on a worker thread, then raises Stream on the thread that asked.
		/// A failed transfer raises nothing.
		/// </summary>
		public void GetAsyncStream(string file)
		{
			SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
			Thread worker = new Thread(delegate() {
				try {
					using (System.IO.Stream body = response.GetResponseStream())
					using (System.IO.FileStream output = System.IO.File.Create(file))
						body.CopyTo(output);
				} catch (System.IO.IOException) {
					return;
				}
				context.Post(delegate { if (Stream != null) Stream(new object[]{this, "Stream"}, null); }, null);
			});
			worker.IsBackground = true;
			worker.Start();
		}
	}
}
