/*
 * Holds process-wide print limits read from the application settings, plus a count of print jobs
 * running at once. StartPrintJob and EndPrintJob update that count under a lock and are meant to
 * be called in pairs; a refused start should not be ended. When PrintOptimization is not "yes",
 * the page and job limits return int.MaxValue.
 */
using System;
using System.Configuration;

namespace Velvario.Web
{
	public class PrintThrottle
	{
		/// <summary>
		/// The body is empty, but calling it runs the static constructor, so missing settings fail
		/// at this call.
		/// </summary>
		public static void Start()
		{
		}

		public static int PhysicalMemory = 0;
		public static int ProcessorSpeed = 0;
		public static int PrintJobs = 0;
		private static readonly object PrintJobsLock = new object();

		private static float Factor_PhysicalMemory = 0.6f;
		private static float Factor_ProcessorSpeed = 1f;

		private static int Default_PhysicalMemory = 1024;
		private static int Default_ProcessorSpeed = 2000;
		private static int MaxPrintJobs = 5;
		private static bool EngineEnabled = true;
		private static int DefaultPrintPages = 25;

		/// <summary>
		/// All three settings must be present and valid. A missing or non-numeric value throws on
		/// first use of PrintThrottle, as a TypeInitializationException.
		/// </summary>
		static PrintThrottle ()
		{
			EngineEnabled = ConfigurationSettings.AppSettings["PrintOptimization"].ToLower() == "yes";
			MaxPrintJobs = int.Parse(ConfigurationSettings.AppSettings["MaxPrintJobs"]);
			DefaultPrintPages = int.Parse(ConfigurationSettings.AppSettings["DefaultPrintPages"]);
		}

		public static int ConvertToPDF()
		{
			if (!EngineEnabled) return int.MaxValue;
			return DefaultPrintPages;
		}

		/// <summary>
		/// Takes ProcessorSpeed / 100, capped at 0.6 times PhysicalMemory, so 2000 and 1024 give
		/// 20. Both fields start at 0 and nothing here sets them, in which case the result is 0.
		/// </summary>
		public static int ConvertToPDFForMachine()
		{
			int Result = ProcessorSpeed/100;

			if (Result > PhysicalMemory * Factor_PhysicalMemory)
			{
				Result = (int)(PhysicalMemory * Factor_PhysicalMemory);
			}
			return Result;
		}

		public static int Print()
		{
			if (!EngineEnabled) return int.MaxValue;
			return DefaultPrintPages;
		}

		/// <summary>
		/// Works the same way with ProcessorSpeed / 25 and a cap ten times larger. 2000 and 1024
		/// give 80, since the cap of about 6140 is higher.
		/// </summary>
		public static int PrintForMachine()
		{
			int Result = ProcessorSpeed/25;
			if (Result > (PhysicalMemory * Factor_PhysicalMemory * 10))
			{
				Result = ((int)(PhysicalMemory * Factor_PhysicalMemory)) * 10;
			}
			return Result;
		}

		private static int GetMaxPrintJobs()
		{
            if (!EngineEnabled) return int.MaxValue;
			return MaxPrintJobs;
		}

		public static bool StartPrintJob()
		{
			bool Result = false;
			lock (PrintJobsLock)
			{
				if (PrintJobs < GetMaxPrintJobs())
				{
					PrintJobs++;
					Result = true;
				}
			}
			return Result;
		}

		public static void EndPrintJob()
		{
			lock (PrintJobsLock)
			{
				if (PrintJobs > 0)
				{
					PrintJobs--;
				}
			}
		}
	}
}
