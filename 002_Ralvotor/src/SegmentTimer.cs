/*
 * Times named code segments with a Stopwatch and appends a start banner and a stop line with the
 * elapsed milliseconds to a fixed text file.
 */
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Ralvotor
{
	/// <summary>
	/// Summary description for SegmentTimer.
	/// </summary>
	public class SegmentTimer
	{
		#region Members, Setters and Getters

		private Stopwatch stopWatch = new Stopwatch();


		private string segmentName = "";

		private string outPath = @"c:\1_3_6 output.txt";

		public bool IsRunning{ get{ return stopWatch.IsRunning;} }


		public long ElapsedMilliseconds{ get{ return stopWatch.ElapsedMilliseconds; } }


		#endregion

		#region Constructors
		public SegmentTimer()
		{
		}
		#endregion

		#region Methods

		public void Start( string segName )
		{
			// Start with a name resets first, so the stop line counts from zero; calling Start()
			// alone resumes and adds to the previous total.
			segmentName = segName;
			Reset();
			Start();
		}

		public void Start()
		{
			// Start the stopwatch.
			stopWatch.Start();
		
			StringBuilder sb = new StringBuilder();

			sb.Append( "***************************************" );
			sb.Append( "\r\n" );

			sb.Append( segmentName );
			sb.Append( " started." );
			sb.Append( "\r\n" );

			writeTextToFile( sb.ToString() );
		}

		public void Stop()
		{
			stopWatch.Stop();

			StringBuilder sb = new StringBuilder();
			sb.Append( segmentName );
			sb.Append( " stopped after " );
			sb.Append( stopWatch.ElapsedMilliseconds.ToString() );
			sb.Append( " ms." );

			sb.Append( "\r\n" );
			sb.Append( "***************************************" );
			sb.Append( "\r\n\r\n" );

			writeTextToFile( sb.ToString() );
		}

		public void Reset()
		{
			stopWatch.Reset();
		}

		#endregion

		#region Utilities

		private void writeTextToFile( string text )
		{
			// The file is opened in append mode and closed on every write, so each line reaches
			// the file at once and text from earlier runs is kept.
			TextWriter writer = new StreamWriter( outPath, true );
			writer.Write( text );
			writer.Close();
		}

		#endregion
	}
}
