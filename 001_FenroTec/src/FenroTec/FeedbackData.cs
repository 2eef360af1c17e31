/*
 * Tracks progress through a batch of file operations. It keeps the planned totals, which are set
 * at construction and can grow later. It keeps counts of finished files and bytes, which the
 * caller advances. It keeps two clocks: one runs from construction, the other from the last
 * ResetUltimoFeedback. GetPorcentagem gives bytes two-thirds of the weight and finished files
 * one-third, and GetRemainingTime scales the elapsed time by that percentage.
 */
using System;
using System.Windows.Forms;

namespace FenroTec
{
	public class FeedbackData
	{
		private long TotalFiles, TotalSize,CurrentTotalFiles,CurrentTotalSize;
		public  long CurrentFileSize;
		private DateTime timeInicio, ultimoFeedBack;

		public  string Task = "";
		public  string CurrentFileName = "";
		public  string CurrentFolderName = "";

		//----------------------------------------
		public FeedbackData( long TotalArquivos, long TamanhoTotal)
		{
			timeInicio = DateTime.Now;
			ultimoFeedBack = timeInicio;
			TotalFiles = TotalArquivos;
			TotalSize  = TamanhoTotal;
			CurrentTotalFiles = 0;
			CurrentTotalSize  = 0;
		}

		//----------------------------------------
		internal double GetTotalSize()
		{
			return TotalSize;
		}

		//----------------------------------------
		internal object GetTotalFiles()
		{
			return TotalFiles;
		}

		//----------------------------------------
		internal TimeSpan GetUltimoFeedback()
		{
			return DateTime.Now- ultimoFeedBack;
		}

		//----------------------------------------
		internal TimeSpan GetTimeInicio( bool round)
		{
			TimeSpan res = DateTime.Now - timeInicio;
			if(!round) return res;
			return Round( res);
		}
		//----------------------------------------
		internal TimeSpan GetRemainingTime( long ArquivoAtualPosição)
		{
			double p = GetPorcentagem(ArquivoAtualPosição);
			// Remaining time is extrapolated linearly as elapsed × (100/p − 1). Example: 60 s
			// elapsed at p = 25 gives 60 × 3 = 180 s.
			int sec = (int)(GetTimeInicio(false).TotalSeconds*((100.0/p)-1.0));
			return TimeSpan.FromSeconds( sec);
		}

		public static TimeSpan Round( TimeSpan ts)
		{
			try
			{
				// Truncates to whole seconds, so 59.9 s becomes 59 s.
				return TimeSpan.FromSeconds( (int)(ts.TotalSeconds));
			}
			catch( Exception e)
			{
				Util.TrataErro("17-UT:"+e.ToString());
				return new TimeSpan(0);
			}
		}

		//----------------------------------------
		internal double GetPorcentagem( long ArquivoAtualPosição)
		{
			double pr;
			// Bytes, including the position inside the current file, count two-thirds and finished
			// files one-third; the file term uses integer division. Example: TotalSize 1000 with
			// 300 done plus position 200, and 5 of 10 files, gives (100 + 50) / 3 = 50. A zero
			// total reports 1.
			if( TotalSize == 0 || TotalFiles == 0)
				pr = 1.0;
			else
				pr = ((200*(CurrentTotalSize+ArquivoAtualPosição)) / (double)TotalSize + (100*CurrentTotalFiles)/TotalFiles) / 3.0;

			if( pr > 100.0 || pr < 0.0)
				pr = 100.0;
			return pr;
		}

		//----------------------------------------
		internal void ResetUltimoFeedback()
		{
			ultimoFeedBack = DateTime.Now;
		}

		//----------------------------------------
		internal void IncTotalArquivos()
		{
			TotalFiles++;
		}

		//----------------------------------------
		internal void IncTamanhoTotal(long size)
		{
			TotalSize += size;
		}

		//----------------------------------------
		internal void IncCurrentTotalFiles()
		{
			CurrentTotalFiles++;
		}

		//----------------------------------------
		internal void IncCurrentTotalSize(long size)
		{
			CurrentTotalSize += size;
		}

		//----------------------------------------
		internal long GetCurrentTotalSize()
		{
			return CurrentTotalSize;
		}

		//----------------------------------------
		internal object GetCurrentTotalFiles()
		{
			return CurrentTotalFiles;
		}
	}
}
