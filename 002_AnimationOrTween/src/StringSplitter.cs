using System.Collections.Generic;

/// <summary>
/// Splits a string into the pieces between separators. The piece list is kept and reused, sized
/// by the capacity given (the expected number of pieces); Results holds exactly the pieces of the
/// last Split, so Results.Length is their count.
/// </summary>
public class StringSplitter
{
    private List<string> _pieces;

    public string[] Results;

    public StringSplitter(int capacity)
    {
        _pieces = new List<string>(capacity);
        Results = new string[0];
    }

    public void Split(string text, char separator)
    {
        Split(text, separator.ToString());
    }

    /// <summary>
    /// As string.Split: "a,,b" gives "a", "", "b" and an empty text gives one empty piece.
    /// </summary>
    public void Split(string text, string separator)
    {
        _pieces.Clear();

        int start = 0;
        int found = text.IndexOf(separator, start, System.StringComparison.Ordinal);
        while (found >= 0)
        {
            _pieces.Add(text.Substring(start, found - start));
            start = found + separator.Length;
            found = text.IndexOf(separator, start, System.StringComparison.Ordinal);
        }
        _pieces.Add(text.Substring(start));

        Results = _pieces.ToArray();
    }
}
