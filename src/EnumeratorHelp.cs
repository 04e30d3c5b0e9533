using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// Turns enum names into display names and back.
/// </summary>
public class EnumeratorHelp : MonoBehaviour {

	public static EnumeratorHelp EH;

	void Awake()
	{
		EH = this;
	}

	// Splits the enum name into words: "BackToTheFuture" gives "Back To The Future", "DCComics"
	// gives "DC Comics".
	public string GetSeriesStringName(Series series)
	{
		return Regex.Replace(series.ToString(), "(?<=[a-z])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
	}

	public string GetSeriesStringName(string series)
	{
		return GetSeriesStringName(GetSeriesEnum(series));
	}

	public Series GetSeriesEnum(string series)
	{
		return (Series)System.Enum.Parse(typeof(Series), series.Replace(" ", string.Empty), true);
	}

	public Country GetCountryEnum(string country)
	{
		return (Country)System.Enum.Parse(typeof(Country), country.Replace(" ", string.Empty), true);
	}
}
