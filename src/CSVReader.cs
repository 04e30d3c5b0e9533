/*
 * Splits csvFile into grid on Awake and publishes itself as CSVR. Carriage returns are dropped and
 * cells split on every comma; grid is as wide as the widest row, so shorter rows keep null cells
 * at their end.
 */
using UnityEngine;

/// <summary>
/// Reads a comma separated TextAsset into grid[row, column].
/// </summary>
public class CSVReader : MonoBehaviour {

	public static CSVReader CSVR;

	public TextAsset csvFile;
	public string[,] grid;

	void Awake()
	{
		CSVR = this;

		string[] lines = csvFile.text.Replace("\r", string.Empty).Split('\n');
		int columns = 0;

		foreach (string line in lines)
			columns = Mathf.Max(columns, line.Split(',').Length);

		grid = new string[lines.Length, columns];

		for (int row = 0; row < lines.Length; row++)
		{
			string[] cells = lines[row].Split(',');

			for (int column = 0; column < cells.Length; column++)
				grid[row, column] = cells[column];
		}
	}
}
