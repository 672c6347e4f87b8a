using System;
using System.IO;
using System.Reflection;
using System.Diagnostics;

namespace Ralvotor
{
	/// <summary>
	/// A utility to log errors to the event log or to a text file.
	/// </summary>
	public class ErrLg
	{
		/// <summary>
		/// Only static members do work, so creating an instance just prints a notice.
		/// </summary>
		public ErrLg()
		{
			Console.WriteLine("Error Log is now running.");
		}
        /// <summary>
        /// Event Logger
        /// </summary>
        /// <param name="source">Source</param>
        public static void RemoveEventSource(string source)
        {
            // Deleting a source that does not exist throws, and the exception is not caught here.
            EventLog.DeleteEventSource(source);
        }

        /// <summary>
        /// Event Logger
        /// </summary>
        /// <param name="EvtContent">Content</param>
        /// <param name="EvtSource">Source</param>
        /// <param name="EvtLog">Log to Write To</param>
        public static void Write(string EvtContent,string EvtSource,string EvtLog)
		{
			try
			{
				// A newly created source may not be usable until later, so the first entry can
				// fail and go only to the console.
				if(!EventLog.SourceExists(EvtSource))
					EventLog.CreateEventSource(EvtSource,EvtLog);
				
				EventLog.WriteEntry(EvtSource,EvtContent,EventLogEntryType.Information);
			}
			catch (Exception e)
			{
				Console.WriteLine("ErrLg.Write: "+e.ToString());
			}
		}

        /// <summary>
        /// Same as the Information overload, but the caller chooses the entry type.
        /// </summary>
        public static void Write(string EvtContent, string EvtSource, string EvtLog, EventLogEntryType evtType)
        {
            try
            {
                if (!EventLog.SourceExists(EvtSource))
                    EventLog.CreateEventSource(EvtSource, EvtLog);

                EventLog.WriteEntry(EvtSource, EvtContent, evtType);
            }
            catch (Exception e)
            {
                Console.WriteLine("ErrLg.Write: " + e.ToString());
            }
        }

		/// <summary>
        /// Write to regular text file
        /// </summary>
        /// <param name="error">Error message</param>
		public static void Write(string error)
		{
			
			try
			{

                // The log goes to Data\Logs under the folder that holds the executing assembly.
                // GetAppPath already ends it with a backslash.
                string path = GetAppPath() + "Data\\Logs\\";

                CreatePath(path); 

				//Full path name of the file
                string FilePath = path + "ErrorLog.txt";

				//Open the Log file for append
				TextWriter Tex = new StreamWriter(FilePath,true);
				
				//Write to the file
				Tex.WriteLine("**********************************");
				Tex.WriteLine("An Exception occurred at: " + DateTime.Now.ToString());
				Tex.WriteLine(error);
				Tex.WriteLine("**********************************");
				
				//Close the file
				Tex.Close();
			}
			catch(Exception e)
			{
				Console.WriteLine("ErrLg.Write: "+e.ToString());
			}
		}
        /// <summary>
        /// Write to regular text file
        /// </summary>
        /// <param name="error">Error message</param>
        /// 	<param name="ar">Bytes</param>
        public static void Write(string error, byte[] ar, string filename)
        {
            try
            {
                string path = GetAppPath() + "Data\\Logs\\";

                CreatePath(path); 

                //Full path name of the file
                string FilePath = path + filename;

                //Open the Log file for append
                TextWriter Tex = new StreamWriter(FilePath, true);

                //Write to the file
                Tex.WriteLine("**********************************");
                Tex.WriteLine(System.DateTime.Now.ToString());
                Tex.WriteLine(error);
                foreach (byte b in ar)
                {
                    Tex.Write(b.ToString() + " ");
                }
                Tex.WriteLine(" ");
                //Close the file
                Tex.Close();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Matches the file that Write(string) appends to.
        /// </summary>
        public static string GetFullLogPath()
        {
            return GetAppPath() + "Data\\Logs\\ErrorLog.txt";
        }

        private static void CreatePath(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// Returns the assembly's folder with a trailing backslash. The check skips adding one to
        /// an empty path.
        /// </summary>
        public static string GetAppPath()
        {
            //Get the path of the executing assembly i.e. 
            //the app
            Module[] m = Assembly.GetExecutingAssembly().GetModules();
            string filePath = Path.GetDirectoryName(m[0].FullyQualifiedName);
            if (filePath != "" && filePath[filePath.Length - 1] != '\\')
                filePath += '\\';

            return filePath;
        }

	}
}
