/// <summary>
/// Gives the text shown to the user for an English source text. The program ships no translations,
/// so every text is shown as written.
/// </summary>
public static class StringTranslator
{
    public static string Translate(string text)
    {
        return text;
    }
}
