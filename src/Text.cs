/*
 * Holds one string in six languages. English and Russian must be given. Ukrainian, French, German
 * or Spanish text that is left empty or omitted takes the English text instead.
 */
using UnityEngine;

public class Text {
	public string EN;
	public string RU;
	public string UA;
	public string FR;
	public string DE;
	public string SP;
	
	public Text(string _enText, string _ruText, string _uaText = "", string _frText = "", string _deText = "", string _spText = "")
	{
		EN = _enText;
		RU = _ruText;
		if (_uaText == string.Empty)
			UA = _enText;
		else
			UA = _uaText;

		if (_frText == string.Empty)
			FR = _enText;
		else
			FR = _frText;

		if (_deText == string.Empty)
			DE = _enText;
		else
			DE = _deText;

		if (_spText == string.Empty)
			SP = _enText;
		else
			SP = _spText;
	}
}
