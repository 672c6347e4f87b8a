/*
 * Reads a fixed text file in 256-byte chunks through chained asynchronous reads while the main
 * thread runs a counting loop, so console output from both interleaves. Run starts the first read,
 * and each completion in OnCompletedRead ends that read, prints the chunk as ASCII and starts the
 * next read into the same buffer. The chain stops when a read returns zero bytes. One buffer is
 * enough because only one read is ever pending.
 */
using System;
using System.IO;
using System.Text;
using System.Timers;

namespace Ralvotor
{
	/// <summary>
	/// AsynchIOTester provides a tester for implmenting asynchronous i/o for
	/// Ralvotor operations.  The intital testing is with the Keylok protection
	/// to help reduce CPU loading.
	/// </summary>
	public class AsynchIOTester
	{
		const int BufferSize = 256; // 256 byte read buffer for files
		Stream inputStream;  // base stream
		AsyncCallback myCallBack;  // asynch call back
		byte[] buffer;

		#region Constructor
        /// <summary>
        /// Opens the test input file and prepares the read buffer
        /// </summary>
        private AsynchIOTester()
		{
			inputStream = File.OpenRead(@"C:\test\source\SampleInput.txt");
			buffer = new byte[BufferSize];  // init container
			myCallBack = new AsyncCallback(OnCompletedRead);
		}
		#endregion

		#region Static Main
        /// <summary>
        /// Static Main method
        /// </summary>
        public static void Main()
		{
			AsynchIOTester aiot = new AsynchIOTester();
			aiot.Run();
		}
		#endregion
		
		#region Run
        /// <summary>
        /// turns an instance on
        /// </summary>
        private void Run()
		{
			// Only the first read is started here; every later read is started from
			// OnCompletedRead.
			inputStream.BeginRead(buffer, 0, buffer.Length, myCallBack, null);

			for (long i=0; i < 500000; i++)
			{
				if (i % 1000 == 0)
				{
					Console.WriteLine("i: {0}", i);
				}
			}
		}
		#endregion
		
		#region OnCompletedRead
        /// <summary>
        /// Asynchronous callback method
        /// </summary>
        /// <param name="asyncResult">Asynchronous results for the output buffer</param>
        private void OnCompletedRead(IAsyncResult asyncResult)
		{
			// EndRead must run before the buffer is used; it returns 0 at end of file, which ends
			// the chain.
			int bytesRead = inputStream.EndRead(asyncResult);
			if (bytesRead > 0)
			{
				String contents = Encoding.ASCII.GetString(buffer, 0, bytesRead);
				Console.WriteLine(contents);
				inputStream.BeginRead(buffer, 0, buffer.Length, myCallBack, null);
			}
		}
		#endregion

    }
}
