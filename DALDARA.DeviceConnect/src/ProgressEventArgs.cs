using System;

namespace DALDARA.DeviceConnect
{
	/// <summary>
	/// Event data for updated file load progress
	/// </summary>
	/// <typeparam name="T">The type of the value that have been loaded</typeparam>
	public class ProgressEventArgs<T>
	{
		/// <summary>
		/// Zero based index of the item loaded
		/// </summary>
		public int Index { get; }

		/// <summary>
		/// The value that was loaded
		/// </summary>
		public T Data { get; }

		/// <summary>
		/// Total number of items to be loaded
		/// </summary>
		public int? TotalItems { get; }

		/// <summary>
		/// The progress in the file loading process as a value between 0 and 1 inclusive, where 0 is not started and 1 is completed.
		/// </summary>
		public double? Progress { get; }

		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="textLineIndex">Zero based index of the line of text that has been loaded</param>
		/// <param name="textLine">The value that has been loaded</param>
		/// <param name="totalLines">The total count of the number of lines that are expected to be read, or null if the count of lines is unknown</param>
		public ProgressEventArgs(int textLineIndex, T textLine, int? totalLines = null)
		{
			Index = textLineIndex;
			Data = textLine;
			TotalItems = totalLines;
			// Progress is Index plus one over the total, so the last item reports 1; e.g. index 4
			// of 10 gives 0.5. A zero total yields infinity, not an exception.
			if (TotalItems.HasValue)
				Progress = ((double) (Index + 1))/ TotalItems.Value;
		}
	}
}
