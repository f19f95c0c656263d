/*
 * Times stages of work and writes them to a tab-separated sheet with formulas in a Reports folder.
 * All state is static, so one report is open at a time, and calls go Init, AddFile, AddMessage
 * repeatedly, then CloseFile. Each duration is the time since the previous message or the file
 * start, divided by TICK.
 */
namespace Velvario.ZENBETRO.util {
	
	using System;
	using System.IO;
	
	using Path = System.IO.Path;
	
	public class Performance {
		
		/// <summary>
		/// Defaults to one second per unit; Init replaces it with the measured time of an empty
		/// loop.
		/// </summary>
		public static double TICK = TimeSpan.TicksPerSecond;
		private static string RepPath;
		private static StreamWriter SW;
		private static DateTime PreviousTime;
		private static int Outline1;
		private static int Outline2;
		private static int Outline3;
		private static int StartRow;
		private static int CurrentRow;
		private static string Ver;
		public static void  Init(string AppPath)
		{
			/*
			* Get NanoTime cost
			*/
			int MaxNum = 10000;
			
			DateTime T1 = DateTime.Now;
			for (int k = 0; k < MaxNum; k++)
			{
				for (int j = 0; j < MaxNum; j++)
				{
					}
			}
			// From here on, durations are multiples of this loop time rather than seconds.
			TICK = System.DateTime.Now.Subtract(T1).Ticks;
			
			RepPath = AppPath + "\\Reports";
			if (!Directory.Exists(RepPath))
			{
				Directory.CreateDirectory(RepPath);
			}
			
			System.Version nVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			// Digits are joined without separators, so version 1.2.3 gives "123".
			Ver = nVersion.Major.ToString() + nVersion.Minor.ToString() + nVersion.Build.ToString();
		}
		
		public static void  AddFile(System.String FileName)
		{
			try
			{
				// Takes the part after the last backslash and turns dots into underscores, so
				// a.mpp becomes a_mpp.
				String TheName = FileName.Substring(FileName.LastIndexOf("\\") + 1).Replace(".", "_");
				String Name = RepPath + "\\" + Ver + "_" + DateTime.Today.ToString("yyyyMMdd") + "_" + TheName + ".xls";
				SW = new StreamWriter(Name);
				
				Outline1 = Outline2 = Outline3 = 0;
				StartRow = CurrentRow = 1;
				//write heading text
				double tick1 = Performance.TICK / TimeSpan.TicksPerSecond;
				// H1 totals column C, and the last cell multiplies that total by TICK in seconds
				// to give real time.
				System.String text = "" + '\t' + "Description" + '\t' + "Duration" + '\t' + "Subtotal" + '\t' + "%" + '\t' + "" + '\t' + "File total" + '\t' + "=sum(C:C)" + '\t' + "=sum(C:C)*" + tick1.ToString("0.00");
				SW.Write(text);
				UpdateTime();
			}
			catch
			{
			}
		}
		
		public static void  CloseFile()
		{
			// If no file is open, the null writer throws and the catch discards the error.
			try
			{
				//Close Subtotal
				String Message = "\t" + "=sum(C" + StartRow + ":C" + CurrentRow + ")" + "\t" + "=D" + CurrentRow + "/H1" + "*100";
				SW.WriteLine(Message);
				SW.Close();
				SW.Dispose();
				SW = null;
			}
			catch
			{
			}
		}
		
		public static void  AddMessage(int Level, System.String Message)
		{
			if (SW == null)
				return ;
			//Close Subtotal
			if (Level < 3 && CurrentRow > 1)
			{
				// Before a level 1 or 2 row, the previous row gets columns D and E: its group's
				// subtotal and percent of H1. After rows 2 and 3, this writes =sum(C1:C3) on row
				// 3, and the next group starts at row 4.
				String message = "\t" + "=sum(C" + StartRow + ":C" + CurrentRow + ")" + "\t" + "=D" + CurrentRow + "/H1" + "*100";
				SW.Write(message);
				StartRow = CurrentRow + 1;
			}
			CurrentRow++;
			SW.Write("\n");
			double dTime = System.DateTime.Now.Subtract(PreviousTime).Ticks / Performance.TICK;
			String tmpString = UpdateOutline(Level) + "\t";
			tmpString = tmpString + Message + "\t";
			tmpString = tmpString + dTime.ToString("0.00");
			SW.Write(tmpString);
			SW.Flush();
			UpdateTime();
		}
		
		public static void  UpdateTime()
		{
			PreviousTime = System.DateTime.Now;
		}
		
		private static System.String UpdateOutline(int Level)
		{
			System.String Tmp;
			switch (Level)
			{
				
				case 1: 
					// A level 1 message turns 1.2.3 into 2.0.0; levels other than 1 to 3 leave the
					// numbering unchanged.
					Outline1++;
					Outline2 = 0;
					Outline3 = 0;
					break;
				
				case 2: 
					Outline2++;
					Outline3 = 0;
					break;
				
				case 3: 
					Outline3++;
					break;
			}
			
			Tmp = "" + Outline1 + "." + Outline2 + "." + Outline3;
			
			return Tmp;
		}
	}
}
