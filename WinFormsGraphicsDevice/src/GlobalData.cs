/*
 * Keeps the selected blast and project row indexes in shared static state, which the two Update
 * methods refresh from a grid's current selection.
 */
using System.Windows.Forms;

public static class GlobalData
{
	public static class Cloud
	{
		public static int SelectedBlastIndex { get; set; }
		public static int SelectedProjectIndex { get; set; }

		public static void UpdateBlastIndex(DataGridView dataGridViewAllBlasts)
		{
			// A null grid or an empty selection sets the index to 0, the same value that a
			// selected first row gives.
			if (dataGridViewAllBlasts != null && dataGridViewAllBlasts.SelectedRows.Count > 0)
			{
				SelectedBlastIndex = dataGridViewAllBlasts.SelectedRows[0].Index;
			}
			else
				SelectedBlastIndex = 0; 
		}

		public static void UpdateProjectIndex(DataGridView dataGridViewAllProjects)
		{
			if (dataGridViewAllProjects != null && dataGridViewAllProjects.SelectedRows.Count > 0)
			{
				SelectedProjectIndex = dataGridViewAllProjects.SelectedRows[0].Index;
			}
			else
				SelectedProjectIndex = 0; 
		}
	}
}
